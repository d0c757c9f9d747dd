// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars): bar items and their links. An item is shown
// through its links, each link as a WinForms ToolStrip item on a tool bar, a menu or a popup menu; clicking it
// raises ItemClick with the item, check items toggle, sub items open their links, and the views follow the
// item's caption, glyph, enabled state and visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph, CaptionInMenu }

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public enum BarMenuMerge { Add, Replace, MergeItems, Remove }

    public enum BarStaticItemSize { None, Content, Spring }

    public enum BarItemLinkAlignment { Default, Left, Right }

    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink)
        {
            Link = link;
            PrevLink = prevLink;
        }

        public BarItemLink Link { get; private set; }

        public BarItemLink PrevLink { get; private set; }
    }

    /// <summary>A key combination that runs an item.</summary>
    public class BarShortcut : KeyShortcut
    {
        public BarShortcut() { }

        public BarShortcut(Keys key) : base(key) { }
    }

    /// <summary>The appearances of an item in its states.</summary>
    public class BarItemAppearances
    {
        public BarItemAppearances()
        {
            Normal = new AppearanceObject();
            Hovered = new AppearanceObject();
            Pressed = new AppearanceObject();
            Disabled = new AppearanceObject();
        }

        public AppearanceObject Normal { get; private set; }

        public AppearanceObject Hovered { get; private set; }

        public AppearanceObject Pressed { get; private set; }

        public AppearanceObject Disabled { get; private set; }
    }

    /// <summary>An item of a bar manager: a command shown through its links.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private string caption = string.Empty;
        private Image glyph, glyphDisabled;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private SuperToolTip superTip;
        private string hint = string.Empty;
        private BarItemPaintStyle paintStyle = BarItemPaintStyle.Standard;
        private BarShortcut itemShortcut = new BarShortcut();
        private int imageIndex = -1;

        public BarItem()
        {
            Appearance = new AppearanceObject();
            ItemAppearance = new BarItemAppearances();
            Appearance.Changed += (s, e) => UpdateViews();
            ItemAppearance.Normal.Changed += (s, e) => UpdateViews();
        }

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemPress;

        public event ItemClickEventHandler ItemDoubleClick;

        public BarManager Manager { get; internal set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public Guid CategoryGuid { get; set; }

        /// <summary>The image of the manager's image list shown when the item has no glyph; -1 for none.</summary>
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; UpdateViews(); } }

        public int MergeOrder { get; set; }

        public BarItemLinkAlignment Alignment { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public BarItemAppearances ItemAppearance { get; private set; }

        public virtual string Caption { get { return caption; } set { caption = value ?? string.Empty; UpdateViews(); } }

        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }

        public Image GlyphDisabled { get { return glyphDisabled; } set { glyphDisabled = value; UpdateViews(); } }

        public virtual bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }

        public virtual BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }

        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; UpdateViews(); } }

        public string Hint { get { return hint; } set { hint = value ?? string.Empty; UpdateViews(); } }

        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; UpdateViews(); } }

        public BarShortcut ItemShortcut { get { return itemShortcut; } set { itemShortcut = value ?? new BarShortcut(); UpdateViews(); } }

        /// <summary>Every link that shows this item.</summary>
        public IList<BarItemLink> Links { get { return links.AsReadOnly(); } }

        internal bool IsVisible { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }

        public void PerformClick()
        {
            OnClick(links.FirstOrDefault());
        }

        public void Refresh()
        {
            UpdateViews();
        }

        protected internal virtual BarItemLink CreateLink(BarItemLinkCollection owner)
        {
            return new BarItemLink(this, owner);
        }

        internal void AddLink(BarItemLink link) { links.Add(link); }

        internal void RemoveLink(BarItemLink link) { links.Remove(link); }

        /// <summary>What a click on one of the links does: press, toggle, then ItemClick.</summary>
        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!enabled)
                return;
            RaiseItemPress(link);
            Toggle(link);
            RaiseItemClick(link);
        }

        protected virtual void Toggle(BarItemLink link) { }

        protected void RaiseItemClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        protected void RaiseItemPress(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            Manager?.RaiseItemPress(e);
        }

        protected void RaiseItemDoubleClick(BarItemLink link)
        {
            ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        #region views

        /// <summary>Makes the ToolStrip item that shows a link on a tool bar (inMenu false) or in a menu.</summary>
        internal ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = CreateToolStripItem(link, inMenu);
            view.Tag = link;
            views.Add(view);
            view.Disposed += (s, e) => views.Remove(view);
            view.MouseEnter += (s, e) => Manager?.SetHighlightedLink(link);
            view.MouseLeave += (s, e) => Manager?.SetHighlightedLink(null);
            UpdateView(view, link, inMenu);
            return view;
        }

        protected virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => OnClick(link);
            view.DoubleClickEnabled = !inMenu;
            view.DoubleClick += (s, e) => RaiseItemDoubleClick(link);
            return view;
        }

        protected internal void UpdateViews()
        {
            foreach (ToolStripItem view in views.ToArray())
            {
                UpdateView(view, (BarItemLink)view.Tag, view.IsOnDropDown || view.Owner is MenuStrip);
                if (view.Owner != null)
                    BarItemLinkCollection.UpdateSeparators(view.Owner.Items);
                // a multiline bar takes the rows its items now want
                if (view.Owner?.LayoutStyle == ToolStripLayoutStyle.Flow)
                    (view.Owner.Parent as BarDockControl)?.LayoutBars();
            }
        }

        protected virtual void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            view.Text = link.Caption;
            view.Enabled = enabled;
            view.Available = IsVisible && link.Visible;
            view.ToolTipText = superTip != null && !superTip.IsEmpty ? superTip.ToString() : hint;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            Image image = enabled || glyphDisabled == null ? ViewGlyph : glyphDisabled;
            view.Image = image;
            bool glyph = ShowsGlyph(image);
            // an item with no caption whose glyph shows nothing shows its tip's first line instead
            if (!glyph && string.IsNullOrEmpty(view.Text) && !string.IsNullOrEmpty(view.ToolTipText))
                view.Text = view.ToolTipText.Split('\r', '\n')[0];
            bool withText = inMenu || !glyph || paintStyle == BarItemPaintStyle.Caption || paintStyle == BarItemPaintStyle.CaptionGlyph;
            bool withImage = glyph && paintStyle != BarItemPaintStyle.Caption;
            view.DisplayStyle = withText && withImage ? ToolStripItemDisplayStyle.ImageAndText
                : withImage ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            AppearanceObject appearance = ItemAppearance.Normal.Options.UseFont ? ItemAppearance.Normal : Appearance;
            if (appearance.Options.UseFont)
                view.Font = appearance.Font;
            if (Appearance.Options.UseForeColor)
                view.ForeColor = Appearance.ForeColor;
            var menuItem = view as ToolStripMenuItem;
            if (menuItem != null && itemShortcut.IsExist)
            {
                menuItem.ShortcutKeys = itemShortcut.Key;
                menuItem.ShowShortcutKeys = true;
            }
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Image, object> blankImages =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Image, object>();

        /// <summary>Whether an image shows something: a glyph none of whose pixels is visible (a blank placeholder)
        /// shows the caption (else its tip's first line) in its place.</summary>
        protected internal static bool ShowsGlyph(Image image)
        {
            var bitmap = image as Bitmap;
            if (bitmap == null)
                return image != null;
            return !(bool)blankImages.GetValue(bitmap, key =>
            {
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        if (bitmap.GetPixel(x, y).A != 0)
                            return false;
                return true;
            });
        }

        protected virtual Image ViewGlyph
        {
            get
            {
                // Only an ImageList is read here, so any other image source on the manager gives
                // no image in this stub. DevExpress also accepts its own image collections.
                var images = Manager?.Images as ImageList;
                if (glyph != null || images == null || imageIndex < 0 || imageIndex >= images.Images.Count)
                    return glyph;
                return images.Images[imageIndex];
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BarItemLink link in links.ToArray())
                    link.Owner?.Remove(link);
                foreach (ToolStripItem view in views.ToArray())
                    view.Dispose();
                Manager?.Items.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A button that can stay down (check style) and can drop down a popup.</summary>
    public class BarBaseButtonItem : BarItem
    {
        private bool down;
        private BarItemLink clickedLink;

        public BarBaseButtonItem() { }

        public event ItemClickEventHandler DownChanged;

        public virtual BarButtonStyle ButtonStyle { get; set; }

        public bool AllowAllUp { get; set; }

        public int GroupIndex { get; set; }

        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value)
                    return;
                down = value;
                if (down && GroupIndex != 0 && Manager != null)
                {
                    foreach (BarBaseButtonItem other in Manager.Items.OfType<BarBaseButtonItem>())
                        if (other != this && other.GroupIndex == GroupIndex)
                            other.Down = false;
                }
                UpdateViews();
                // The link clicked, none where Down is set from code.
                OnDownChanged(new ItemClickEventArgs(this, clickedLink));
            }
        }

        protected virtual bool IsCheckStyle { get { return ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown; } }

        protected virtual void OnDownChanged(ItemClickEventArgs e)
        {
            DownChanged?.Invoke(this, e);
        }

        protected override void Toggle(BarItemLink link)
        {
            if (!IsCheckStyle)
                return;
            if (down && GroupIndex != 0 && !AllowAllUp)
                return;
            clickedLink = link;
            Down = !down;
            clickedLink = null;
        }

        protected override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            base.UpdateView(view, link, inMenu);
            var button = view as ToolStripButton;
            if (button != null)
                button.Checked = down;
            var menuItem = view as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.Checked = down;
        }
    }

    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        /// <summary>A PopupMenu or PopupControlContainer dropped down by the button's arrow.</summary>
        public IDXDropDownControl DropDownControl { get; set; }

        public bool ActAsDropDown { get; set; }

        protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            if (DropDownControl == null || (ButtonStyle != BarButtonStyle.DropDown && ButtonStyle != BarButtonStyle.CheckDropDown))
                return base.CreateToolStripItem(link, inMenu);
            ToolStripDropDownItem view;
            if (inMenu)
                view = new ToolStripMenuItem();
            else if (ActAsDropDown)
                view = new ToolStripDropDownButton();
            else
            {
                var split = new ToolStripSplitButton();
                split.ButtonClick += (s, e) => OnClick(link);
                view = split;
            }
            if (inMenu)
                view.Click += (s, e) => OnClick(link);
            var container = DropDownControl as PopupControlContainer;
            if (container != null)
                view.DropDown = container.GetDropDown();
            else
            {
                view.DropDownItems.Add(new ToolStripSeparator());
                view.DropDownOpening += (s, e) => PopupMenu.FillDropDown(view, DropDownControl as PopupMenu);
            }
            return view;
        }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
        private Image largeGlyph;

        public BarLargeButtonItem() { }

        public BarLargeButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; UpdateViews(); } }

        public bool ShowCaptionOnBar { get; set; } = true;

        /// <summary>
        /// Stored only: this stub just turns on AutoSize and never enforces the size, whereas
        /// DevExpress keeps the item at least MinSize.
        /// </summary>
        public Size MinSize { get; set; }

        protected override Image ViewGlyph { get { return largeGlyph ?? Glyph; } }

        protected override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            base.UpdateView(view, link, inMenu);
            if (inMenu)
            {
                view.Image = Glyph ?? largeGlyph;
                return;
            }
            view.ImageScaling = ToolStripItemImageScaling.None;
            view.TextImageRelation = TextImageRelation.ImageAboveText;
            bool glyph = ShowsGlyph(view.Image);
            view.DisplayStyle = ShowCaptionOnBar && glyph ? ToolStripItemDisplayStyle.ImageAndText
                : glyph ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            if (!MinSize.IsEmpty)
                view.AutoSize = true;
        }
    }

    /// <summary>A menu item with a check mark; a click toggles Checked.</summary>
    public class BarCheckItem : BarBaseButtonItem
    {
        public BarCheckItem() { }

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked { get { return Down; } set { Down = value; } }

        public bool CloseSubMenuOnClick { get; set; } = true;

        protected override bool IsCheckStyle { get { return true; } }

        protected override void OnDownChanged(ItemClickEventArgs e)
        {
            base.OnDownChanged(e);
            CheckedChanged?.Invoke(this, e);
        }
    }

    /// <summary>A text shown on a bar (status texts).</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItem() { }

        public StringAlignment TextAlignment { get; set; }

        /// <summary>
        /// Stored but never drawn in this stub; DevExpress paints the item with this border style.
        /// </summary>
        public BorderStyles Border { get; set; }

        /// <summary>
        /// The stub handles only None with a Width; Spring is treated like Content. DevExpress
        /// stretches a Spring item to fill the rest of the bar.
        /// </summary>
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;

        public int Width { get; set; }

        protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            // No Click handler is attached, so clicking a static item raises no ItemClick in this
            // stub, unlike DevExpress, where it does.
            return new ToolStripLabel();
        }

        protected override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            base.UpdateView(view, link, inMenu);
            view.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter
                : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (AutoSize == BarStaticItemSize.None && Width > 0)
            {
                view.AutoSize = false;
                view.Width = Width;
            }
        }
    }

    /// <summary>An item that holds links of its own: a sub menu or a group of links inlined into its parent.</summary>
    public class BarCustomContainerItem : BarItem
    {
        private readonly BarItemLinkCollection itemLinks;

        public BarCustomContainerItem()
        {
            itemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(itemLinks);
        }

        public event EventHandler GetItemData;

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public LinksInfo LinksPersistInfo { get; private set; }

        public string MenuCaption { get; set; }

        public BarMenuMerge MergeType { get; set; }

        public BarItemLink AddItem(BarItem item)
        {
            return itemLinks.Add(item);
        }

        public void ClearLinks()
        {
            itemLinks.Clear();
        }

        protected internal virtual void OnGetItemData()
        {
            GetItemData?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A sub menu: its links open when it is clicked.</summary>
    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItem() { }

        protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.Click += (s, e) => OnClick(link);
            // Filled now as well, so that the shortcuts of the items inside work before the menu is first opened.
            BarItemLinkCollection.Fill(view.DropDownItems, ItemLinks, true);
            if (view.DropDownItems.Count == 0)
                view.DropDownItems.Add(new ToolStripSeparator());
            view.DropDownOpening += (s, e) =>
            {
                OnGetItemData();
                BarItemLinkCollection.Fill(view.DropDownItems, ItemLinks, true);
            };
            view.DropDown.Closing += (s, e) =>
            {
                var check = Manager?.LastClicked as BarCheckItem;
                if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked && check != null && !check.CloseSubMenuOnClick)
                    e.Cancel = true;
            };
            return view;
        }
    }

    /// <summary>A group of links shown in place of the item in its parent menu.</summary>
    public class BarLinkContainerItem : BarCustomContainerItem
    {
        public BarLinkContainerItem() { }
    }

    /// <summary>A list of strings shown as menu items in place of the item.</summary>
    public class BarListItem : BarLinkContainerItem
    {
        /// <summary>
        /// This stub has no Strings list or ListItemClick event, unlike DevExpress's BarListItem,
        /// so it shows only its ItemLinks.
        /// </summary>
        public BarListItem() { }
    }

    /// <summary>An editor on a bar; the repository item in Edit makes the editor.</summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private int width = 100;

        public BarEditItem() { }

        public event EventHandler EditValueChanged;

        public event ItemClickEventHandler ShownEditor;

        public event ItemClickEventHandler HiddenEditor;

        public RepositoryItem Edit { get { return edit; } set { edit = value; Manager?.RequestBuild(); } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                foreach (BarEditItemLink link in Links.OfType<BarEditItemLink>())
                    link.SetEditorValue(value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int Width { get { return width; } set { width = value; UpdateViews(); } }

        public int EditHeight { get; set; }

        /// <summary>
        /// Stored only: this stub keeps the editor at Width, whereas DevExpress stretches the
        /// editor to fill the bar's free space.
        /// </summary>
        public bool AutoFillWidth { get; set; }

        public bool AutoHideEdit { get; set; } = true;

        protected internal override BarItemLink CreateLink(BarItemLinkCollection owner)
        {
            return new BarEditItemLink(this, owner);
        }

        protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            return ((BarEditItemLink)link).CreateHost(inMenu);
        }

        protected override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            view.Enabled = Enabled;
            view.Available = IsVisible && link.Visible;
            view.ToolTipText = SuperTip != null && !SuperTip.IsEmpty ? SuperTip.ToString() : Hint;
            int linkWidth = link.Width > 0 ? link.Width : width;
            ((BarEditItemLink)link).SetWidth(view, linkWidth);
        }

        internal void RaiseShownEditor(BarItemLink link) { ShownEditor?.Invoke(this, new ItemClickEventArgs(this, link)); }

        internal void RaiseHiddenEditor(BarItemLink link) { HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, link)); }
    }

    /// <summary>One appearance of an item on a bar or in a menu.</summary>
    public class BarItemLink
    {
        private bool beginGroup;
        private bool visible = true;
        private string userCaption;

        protected internal BarItemLink(BarItem item, BarItemLinkCollection owner)
        {
            Item = item;
            Owner = owner;
        }

        public BarItem Item { get; private set; }

        internal BarItemLinkCollection Owner { get; set; }

        public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; Owner?.OnChanged(); } }

        public bool Visible { get { return visible; } set { visible = value; Item.UpdateViews(); } }

        public string Caption
        {
            get { return string.IsNullOrEmpty(userCaption) ? Item.Caption : userCaption; }
            set { userCaption = value; Item.UpdateViews(); }
        }

        public int Width { get; set; }
    }

    /// <summary>The link of an edit item; it hosts the editor made by the item's repository item.</summary>
    public class BarEditItemLink : BarItemLink
    {
        private readonly List<BaseEdit> editors = new List<BaseEdit>();
        private bool settingValue;

        protected internal BarEditItemLink(BarEditItem item, BarItemLinkCollection owner) : base(item, owner) { }

        public new BarEditItem Item { get { return (BarEditItem)base.Item; } }

        /// <summary>The editor currently shown for this link.</summary>
        public BaseEdit ActiveEditor { get { return editors.LastOrDefault(e => !e.IsDisposed); } }

        internal ToolStripItem CreateHost(bool inMenu)
        {
            RepositoryItem repository = Item.Edit;
            BaseEdit editor = repository != null ? repository.CreateEditor() : new TextEdit();
            editor.EditValue = Item.EditValue;
            editor.EditValueChanged += (s, e) =>
            {
                if (!settingValue)
                    Item.EditValue = editor.EditValue;
            };
            editor.Enter += (s, e) => Activate(editor);
            // Mono raises no Enter in a popup menu, nor focuses a control clicked there (no container
            // control follows the focus in it): a click or the focus given by a button press activates.
            editor.GotFocus += (s, e) => Activate(editor);
            editor.MouseDown += (s, e) => Activate(editor);
            editor.Leave += (s, e) => HideEditor(editor);
            editors.Add(editor);
            editor.Disposed += (s, e) => editors.Remove(editor);
            Control hosted = editor;
            if (inMenu && !string.IsNullOrEmpty(Caption))
            {
                var panel = new Panel { Height = editor.Height + 4 };
                var label = new Label { Text = Caption, AutoSize = true, Location = new Point(2, 4) };
                panel.Controls.Add(label);
                editor.Location = new Point(label.Right + 6, 2);
                panel.Controls.Add(editor);
                // The label takes the menu's font once hosted; the editor stays beside it.
                label.SizeChanged += (s, e) =>
                {
                    editor.Left = label.Right + 6;
                    panel.Width = editor.Right + 2;
                };
                hosted = panel;
            }
            if (Item.EditHeight > 0)
                editor.Height = Item.EditHeight;
            var host = new ToolStripControlHost(hosted) { AutoSize = false, Size = hosted.Size };
            // Mono's ToolStripControlHost disposes its control even when finalized, off the UI thread.
            GC.SuppressFinalize(host);
            return host;
        }

        internal void SetWidth(ToolStripItem view, int width)
        {
            var host = (ToolStripControlHost)view;
            BaseEdit editor = host.Control as BaseEdit ?? host.Control.Controls.OfType<BaseEdit>().FirstOrDefault();
            if (editor == null)
                return;
            editor.Width = width;
            if (host.Control != editor)
                host.Control.Width = editor.Right + 2;
            host.Size = host.Control.Size;
        }

        internal void SetEditorValue(object value)
        {
            settingValue = true;
            try
            {
                foreach (BaseEdit editor in editors.ToArray())
                    editor.EditValue = value;
            }
            finally
            {
                settingValue = false;
            }
        }

        /// <summary>
        /// The editor stops being the manager's active one and HiddenEditor is raised, once: when
        /// it loses focus or when the popup menu holding it closes, whichever comes first.
        /// </summary>
        internal void HideEditor(BaseEdit editor)
        {
            BarManager manager = Item.Manager;
            if (manager != null)
            {
                if (manager.ActiveEditor != editor)
                    return;
                manager.ActiveEditor = null;
                manager.ActiveEditItemLink = null;
            }
            Item.RaiseHiddenEditor(this);
        }

        /// <summary>
        /// The popup menu holding the editor closed. Mono closes it at the first click in the
        /// editor's own drop-down, so while that is open the editor is hidden when it closes,
        /// with the value picked there.
        /// </summary>
        internal void HideEditorOnMenuClosed(BaseEdit editor)
        {
            var popupEdit = editor as PopupBaseEdit;
            if (popupEdit == null || !popupEdit.IsPopupOpen)
            {
                HideEditor(editor);
                return;
            }
            ClosedEventHandler closed = null;
            closed = (s, e) => { popupEdit.Properties.Closed -= closed; HideEditor(editor); };
            popupEdit.Properties.Closed += closed;
        }

        /// <summary>Makes the editor the manager's active one (at once, as callers read it right after).</summary>
        private void Activate(BaseEdit editor)
        {
            BarManager manager = Item.Manager;
            if (manager == null || manager.ActiveEditor == editor)
                return;
            manager.ActiveEditor = editor;
            manager.ActiveEditItemLink = this;
            Item.RaiseShownEditor(this);
        }

        public void Focus()
        {
            BaseEdit editor = ActiveEditor;
            if (editor == null)
                return;
            Activate(editor);
            editor.Focus();
        }

        public void ShowEditor()
        {
            BaseEdit editor = ActiveEditor;
            if (editor == null)
                return;
            Activate(editor);
            editor.Focus();
            editor.SelectAll();
        }

        public void CloseEditor()
        {
            BaseEdit editor = ActiveEditor;
            if (editor == null)
                return;
            editor.DoValidate();
            Item.EditValue = editor.EditValue;
            Form form = editor.FindForm();
            if (form != null && editor.ContainsFocus)
                form.ActiveControl = null;
        }
    }

    /// <summary>The links of a bar, sub item or popup menu, in order.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        internal BarItemLinkCollection(object owner)
        {
            Owner = owner;
        }

        internal event EventHandler Changed;

        public object Owner { get; private set; }

        public int Count { get { return links.Count; } }

        public BarItemLink this[int index] { get { return links[index]; } }

        public BarItemLink Add(BarItem item)
        {
            return Insert(links.Count, item);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = Add(item);
            link.BeginGroup = beginGroup;
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = item.CreateLink(this);
            links.Insert(Math.Min(Math.Max(index, 0), links.Count), link);
            item.AddLink(link);
            OnChanged();
            return link;
        }

        public BarItemLink Insert(BarItemLink before, BarItem item)
        {
            int index = links.IndexOf(before);
            return Insert(index < 0 ? links.Count : index, item);
        }

        public void Remove(BarItemLink link)
        {
            if (links.Remove(link))
            {
                link.Item.RemoveLink(link);
                link.Owner = null;
                OnChanged();
            }
        }

        public void RemoveAt(int index)
        {
            Remove(links[index]);
        }

        public void Clear()
        {
            foreach (BarItemLink link in links.ToArray())
            {
                link.Item.RemoveLink(link);
                link.Owner = null;
            }
            links.Clear();
            OnChanged();
        }

        public int IndexOf(BarItemLink link) { return links.IndexOf(link); }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return links.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }

        /// <summary>Replaces the items of a tool strip or menu with views of the links: a separator before each
        /// link that begins a group, the links of link containers in place.</summary>
        internal static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
        {
            foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToArray())
            {
                target.Remove(old);
                old.Dispose();
            }
            bool group = false;
            foreach (BarItemLink link in links.ToArray())
            {
                var container = link.Item as BarLinkContainerItem;
                if (container == null)
                {
                    AddView(target, link, inMenu, group);
                    group = false;
                    continue;
                }
                // A link container shows its links in its place; it is looked at again when its menu reopens.
                if (!container.IsVisible || !link.Visible)
                    continue;
                group |= link.BeginGroup;
                foreach (BarItemLink inner in container.ItemLinks.ToArray())
                {
                    AddView(target, inner, inMenu, group);
                    group = false;
                }
            }
            UpdateSeparators(target);
        }

        private static void AddView(ToolStripItemCollection target, BarItemLink link, bool inMenu, bool group)
        {
            if (group || link.BeginGroup)
                target.Add(new ToolStripSeparator { Tag = link });
            target.Add(link.Item.CreateView(link, inMenu));
        }

        /// <summary>Shows a group's separator only when its link shows and something shows before it.</summary>
        internal static void UpdateSeparators(ToolStripItemCollection items)
        {
            bool anyBefore = false;
            foreach (ToolStripItem item in items)
            {
                var separator = item as ToolStripSeparator;
                if (separator == null)
                {
                    anyBefore |= item.Available;
                    continue;
                }
                var link = separator.Tag as BarItemLink;
                separator.Available = anyBefore && link != null && link.Item.IsVisible && link.Visible;
            }
        }
    }

    /// <summary>How the designer lists the links of a bar or container: each entry becomes a link at once.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
            Visible = true;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
        {
            UserDefine = userDefine;
            Item = item;
            Caption = caption;
            BeginGroup = beginGroup;
            MostRecentlyUsed = mostRecentlyUsed;
            Visible = visible;
            Width = width;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; set; }

        public BarLinkUserDefines UserDefine { get; set; }

        public string Caption { get; set; }

        public bool MostRecentlyUsed { get; set; }

        public bool Visible { get; set; }

        public int Width { get; set; }
    }

    public class LinksInfo : System.Collections.ObjectModel.Collection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
                Add(info);
        }

        protected override void InsertItem(int index, LinkPersistInfo info)
        {
            base.InsertItem(index, info);
            if (info.Item == null)
                return;
            BarItemLink link = links.Add(info.Item);
            link.BeginGroup = info.BeginGroup;
            link.Visible = info.Visible;
            if ((info.UserDefine & BarLinkUserDefines.Caption) != 0)
                link.Caption = info.Caption;
            if ((info.UserDefine & BarLinkUserDefines.Width) != 0)
                link.Width = info.Width;
        }
    }
}
