// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars): the bar manager. It holds the items, bars and
// dock controls of a form and, once initialised, turns each bar into a WinForms tool strip (the main menu into a
// MenuStrip) inside the dock control of its dock style; it also shows popup menus and tracks the active editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private Control form;
        private Bar mainMenu;
        private int initCount;
        private int updateCount;
        private bool buildPending;
        private BarItemLink highlightedLink;
        private object images;
        private ShortcutFilter shortcutFilter;

        public BarManager()
        {
            Items = new BarItems(this);
            Bars = new Bars(this);
            DockControls = new BarDockControls(this);
            RepositoryItems = new RepositoryItemCollection();
            Categories = new BarManagerCategoryCollection();
            AllowCustomization = true;
            AllowQuickCustomization = true;
            AllowMoveBarOnToolbar = true;
            AllowShowToolbarsPopup = true;
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemPress;

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public BarItems Items { get; private set; }

        public Bars Bars { get; private set; }

        public BarDockControls DockControls { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public BarManagerCategoryCollection Categories { get; private set; }

        public int MaxItemId { get; set; }

        public bool AllowCustomization { get; set; }

        public bool AllowQuickCustomization { get; set; }

        public bool AllowMoveBarOnToolbar { get; set; }

        public bool AllowShowToolbarsPopup { get; set; }

        public bool ShowFullMenus { get; set; }

        public bool TransparentEditors { get; set; }

        /// <summary>The image list (an ImageList) that items without a glyph take their ImageIndex image from.</summary>
        public object Images
        {
            get { return images; }
            set
            {
                images = value;
                foreach (BarItem item in Items)
                    item.Refresh();
            }
        }

        public DockManager DockManager { get; set; }

        public BarAndDockingController Controller { get; set; }

        /// <summary>The editor of an edit item that has the focus.</summary>
        public BaseEdit ActiveEditor { get; internal set; }

        public BarEditItemLink ActiveEditItemLink { get; internal set; }

        internal BarItem LastClicked { get; private set; }

        /// <summary>The form (or user control) whose dock controls show the bars.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (value != null && shortcutFilter == null)
                    Application.AddMessageFilter(shortcutFilter = new ShortcutFilter(this));
                RequestBuild();
            }
        }

        public Bar MainMenu
        {
            get { return mainMenu; }
            set
            {
                mainMenu = value;
                if (value != null && !Bars.Contains(value))
                    Bars.Add(value);
                RequestBuild();
            }
        }

        public BarAndDockingController GetController()
        {
            return Controller ?? BarAndDockingController.Default;
        }

        internal bool IsLoading { get { return initCount > 0 || updateCount > 0; } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                RequestBuild();
        }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RequestBuild();
        }

        public void ForceInitialize()
        {
            Build();
        }

        /// <summary>Builds the bars again (only the one given, if any) unless the manager is loading.</summary>
        internal void RequestBuild(Bar bar = null)
        {
            if (IsLoading)
            {
                buildPending = true;
                return;
            }
            if (bar == null || buildPending || form == null)
            {
                Build();
                return;
            }
            bar.Build();
            foreach (BarDockControl dock in DockControls)
                dock.LayoutBars();
        }

        /// <summary>Gives the four plain dock controls their sides and puts each visible bar into its dock control.</summary>
        private void Build()
        {
            buildPending = false;
            if (form == null)
                return;
            DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            int side = 0;
            foreach (BarDockControl dock in DockControls.Where(d => !(d is StandaloneBarDockControl)))
            {
                if (dock.Dock == DockStyle.None && side < sides.Length)
                    dock.Dock = sides[side];
                side++;
            }
            foreach (Bar bar in Bars.ToArray())
                bar.Build();
            foreach (BarDockControl dock in DockControls)
                dock.LayoutBars();
        }

        /// <summary>The dock control that shows bars docked at a side; made on the form when the designer gave none.</summary>
        internal BarDockControl GetDockControl(BarDockStyle style)
        {
            DockStyle dockStyle = style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right
                : style == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
            BarDockControl dock = DockControls.FirstOrDefault(d => !(d is StandaloneBarDockControl) && d.Dock == dockStyle);
            if (dock == null && form != null)
            {
                dock = new BarDockControl { Dock = dockStyle, CausesValidation = false };
                DockControls.Add(dock);
                form.Controls.Add(dock);
            }
            return dock;
        }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            LastClicked = e.Item;
            ItemClick?.Invoke(this, e);
        }

        internal void RaiseItemPress(ItemClickEventArgs e)
        {
            ItemPress?.Invoke(this, e);
        }

        internal void SetHighlightedLink(BarItemLink link)
        {
            if (highlightedLink == link)
                return;
            BarItemLink prev = highlightedLink;
            highlightedLink = link;
            HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(link, prev));
        }

        /// <summary>Closes every open menu of this manager's bars and popups.</summary>
        public void CloseMenus()
        {
            foreach (Bar bar in Bars)
            {
                if (bar.Strip == null)
                    continue;
                foreach (ToolStripDropDownItem item in bar.Strip.Items.OfType<ToolStripDropDownItem>())
                    item.HideDropDown();
            }
            foreach (PopupMenu menu in PopupMenu.OpenMenus.Where(m => m.Manager == this).ToArray())
                menu.HidePopup();
        }

        /// <summary>Shows the popup menu when the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null)
                return;
            if (popupContextMenus.ContainsKey(control))
            {
                popupContextMenus[control] = menu;
                return;
            }
            popupContextMenus.Add(control, menu);
            control.MouseUp += (s, e) =>
            {
                PopupMenu current;
                if (e.Button == MouseButtons.Right && popupContextMenus.TryGetValue(control, out current) && current != null)
                    current.ShowPopup(control.PointToScreen(e.Location));
            };
            control.Disposed += (s, e) => popupContextMenus.Remove(control);
        }

        private readonly Dictionary<Control, PopupMenu> popupContextMenus = new Dictionary<Control, PopupMenu>();

        void IDXMenuManager.ShowPopupMenu(DXPopupMenu menu, Control control, Point pos)
        {
            menu.Show(null, control, pos);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Bar bar in Bars.ToArray())
                    bar.DisposeStrip();
                if (shortcutFilter != null)
                    Application.RemoveMessageFilter(shortcutFilter);
            }
            base.Dispose(disposing);
        }

        /// <summary>An item's shortcut pressed while no control has the keyboard (Mono leaves none focused once a modal
        /// dialog closes, while the view the user worked in still shows as focused) goes to the manager's form, as the
        /// bar manager takes its shortcuts anywhere in its form.</summary>
        private class ShortcutFilter : IMessageFilter
        {
            private readonly BarManager manager;

            public ShortcutFilter(BarManager manager)
            {
                this.manager = manager;
            }

            public bool PreFilterMessage(ref Message m)
            {
                const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
                if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || Control.FromHandle(m.HWnd) != null)
                    return false;
                Keys key = (Keys)m.WParam.ToInt32() | Control.ModifierKeys;
                Form owner = manager.form?.FindForm();
                if (owner == null || !owner.Visible || !owner.Enabled || !manager.Items.Any(i => i.ItemShortcut.Key == key))
                    return false;
                m.HWnd = owner.Handle;
                return owner.PreProcessMessage(ref m);
            }
        }
    }

    public class BarItems : IEnumerable<BarItem>
    {
        private readonly BarManager manager;
        private readonly List<BarItem> items = new List<BarItem>();

        internal BarItems(BarManager manager)
        {
            this.manager = manager;
        }

        public int Count { get { return items.Count; } }

        public BarItem this[int index] { get { return items[index]; } }

        public BarItem this[string name] { get { return items.FirstOrDefault(i => i.Name == name); } }

        public int Add(BarItem item)
        {
            if (!items.Contains(item))
            {
                items.Add(item);
                item.Manager = manager;
                if (item.Id == 0 && manager.MaxItemId > 0)
                    item.Id = manager.MaxItemId;
                manager.MaxItemId = Math.Max(manager.MaxItemId, item.Id + 1);
            }
            return items.IndexOf(item);
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
                Add(item);
        }

        public void Remove(BarItem item)
        {
            if (items.Remove(item))
            {
                foreach (BarItemLink link in item.Links.ToArray())
                    link.Owner?.Remove(link);
            }
        }

        public bool Contains(BarItem item) { return items.Contains(item); }

        public int IndexOf(BarItem item) { return items.IndexOf(item); }

        public IEnumerator<BarItem> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Bars : Collection<Bar>
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public Bar this[string barName] { get { return this.FirstOrDefault(b => b.BarName == barName); } }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
                Add(bar);
        }

        protected override void InsertItem(int index, Bar bar)
        {
            base.InsertItem(index, bar);
            bar.Manager = manager;
            manager.RequestBuild();
        }

        protected override void RemoveItem(int index)
        {
            Bar bar = this[index];
            base.RemoveItem(index);
            bar.DisposeStrip();
            bar.Manager = null;
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        private readonly BarManager manager;

        internal BarDockControls(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(BarDockControl[] controls)
        {
            foreach (BarDockControl control in controls)
                Add(control);
        }

        protected override void InsertItem(int index, BarDockControl control)
        {
            base.InsertItem(index, control);
            control.Manager = manager;
        }
    }

    public class BarManagerCategory
    {
        public BarManagerCategory() : this(string.Empty, Guid.NewGuid()) { }

        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
            Visible = true;
        }

        public BarManagerCategory(string name, Guid guid, bool visible) : this(name, guid)
        {
            Visible = visible;
        }

        public string Name { get; set; }

        public Guid Guid { get; private set; }

        public bool Visible { get; set; }
    }

    public class BarManagerCategoryCollection : Collection<BarManagerCategory>
    {
        public BarManagerCategory this[string name] { get { return this.FirstOrDefault(c => c.Name == name); } }

        public void AddRange(BarManagerCategory[] categories)
        {
            foreach (BarManagerCategory category in categories)
                Add(category);
        }
    }

    /// <summary>Shared look of the bars: the items' font and glyph sizes.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        private static BarAndDockingController defaultController;

        public BarAndDockingController()
        {
            AppearancesBar = new BarAppearances();
            PropertiesBar = new BarManagerProperties();
            LookAndFeel = new UserLookAndFeel(this);
        }

        public BarAndDockingController(IContainer container) : this()
        {
            container.Add(this);
        }

        internal static BarAndDockingController Default
        {
            get { return defaultController ?? (defaultController = new BarAndDockingController()); }
        }

        public BarAppearances AppearancesBar { get; private set; }

        public BarManagerProperties PropertiesBar { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class BarAppearances
    {
        public BarAppearances()
        {
            Dock = new AppearanceObject();
            MainMenuAppearance = new BarItemAppearances();
            ItemsFont = Control.DefaultFont;
        }

        /// <summary>The font of every bar item: the default font until set (callers derive fonts from it).</summary>
        public Font ItemsFont { get; set; }

        public AppearanceObject Dock { get; private set; }

        public BarItemAppearances MainMenuAppearance { get; private set; }
    }

    public class BarManagerProperties
    {
        public BarManagerProperties()
        {
            AllowLinkLighting = true;
            DefaultGlyphSize = new Size(16, 16);
            DefaultLargeGlyphSize = new Size(32, 32);
        }

        public bool AllowLinkLighting { get; set; }

        public int BarItemHorzIndent { get; set; }

        public Size DefaultGlyphSize { get; set; }

        public Size DefaultLargeGlyphSize { get; set; }
    }

    /// <summary>Sets the controller that every bar manager without its own uses.</summary>
    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController() { }

        public DefaultBarAndDockingController(IContainer container) : this()
        {
            container.Add(this);
        }

        public BarAndDockingController Controller { get { return BarAndDockingController.Default; } }
    }
}
