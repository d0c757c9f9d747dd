// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars): bars, the dock controls that show them,
// popup menus and popup control containers. A bar is a WinForms ToolStrip (the main menu a MenuStrip) placed
// by its dock row and column inside the dock control of its side; Merge adds another bar's links to it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool AllowRename { get; set; }

        public bool DisableClose { get; set; }

        public bool DisableCustomization { get; set; }

        public bool DrawDragBorder { get; set; } = true;

        public bool MultiLine { get; set; }

        public bool RotateWhenVertical { get; set; } = true;

        public bool UseWholeRow { get; set; }
    }

    /// <summary>A tool bar or menu bar of a bar manager.</summary>
    public class Bar
    {
        private readonly BarItemLinkCollection itemLinks;
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private bool visible = true;
        private string text = string.Empty;
        private StandaloneBarDockControl standaloneDock;
        private Bar mergedBar;
        private readonly List<BarItemLink> mergedLinks = new List<BarItemLink>();
        private readonly List<BarItemLink> removedByMerge = new List<BarItemLink>();

        public Bar()
        {
            itemLinks = new BarItemLinkCollection(this);
            itemLinks.Changed += (s, e) => Manager?.RequestBuild(this);
            LinksPersistInfo = new LinksInfo(itemLinks);
            OptionsBar = new OptionsBar();
            CanDockStyle = BarCanDockStyle.All;
        }

        public BarManager Manager { get; internal set; }

        public string BarName { get; set; }

        public string Text { get { return text; } set { text = value ?? string.Empty; if (Strip != null) Strip.Text = text; } }

        public int DockRow { get; set; }

        public int DockCol { get; set; }

        public int Offset { get; set; }

        public Point FloatLocation { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public int BarItemHorzIndent { get; set; }

        public int BarItemVertIndent { get; set; }

        public OptionsBar OptionsBar { get; private set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public BarDockStyle DockStyle { get { return dockStyle; } set { dockStyle = value; Manager?.RequestBuild(this); } }

        public StandaloneBarDockControl StandaloneBarDockControl
        {
            get { return standaloneDock; }
            set { standaloneDock = value; Manager?.RequestBuild(this); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Manager?.RequestBuild(this);
            }
        }

        public bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }

        internal ToolStrip Strip { get; private set; }

        internal BarDockControl DockControl { get; private set; }

        public BarItemLink AddItem(BarItem item)
        {
            return itemLinks.Add(item);
        }

        public void ClearLinks()
        {
            itemLinks.Clear();
        }

        /// <summary>Puts the bar at its DockRow and DockCol again.</summary>
        public void ApplyDockRowCol()
        {
            DockControl?.LayoutBars();
        }

        /// <summary>Adds the links of another bar: a sub item set to MergeItems adds its links to the sub item of
        /// the same caption, Remove hides that sub item, Replace shows itself in its place, others are added;
        /// each new link goes after the links of lower or equal MergeOrder. UnMerge takes them out again.</summary>
        public void Merge(Bar bar)
        {
            if (bar == null || bar == this)
                return;
            UnMerge();
            mergedBar = bar;
            foreach (BarItemLink link in bar.ItemLinks.ToArray())
            {
                var sub = link.Item as BarCustomContainerItem;
                BarItemLink match = itemLinks.FirstOrDefault(l => l.Item is BarCustomContainerItem && l.Item.Caption == link.Item.Caption);
                BarMenuMerge mergeType = sub != null ? sub.MergeType : BarMenuMerge.Add;
                if (match != null && mergeType == BarMenuMerge.MergeItems)
                {
                    var target = (BarCustomContainerItem)match.Item;
                    foreach (BarItemLink inner in sub.ItemLinks.ToArray())
                        mergedLinks.Add(InsertByMergeOrder(target.ItemLinks, inner));
                    continue;
                }
                if (match != null && (mergeType == BarMenuMerge.Remove || mergeType == BarMenuMerge.Replace))
                {
                    removedByMerge.Add(match);
                    match.Visible = false;
                    if (mergeType == BarMenuMerge.Remove)
                        continue;
                }
                mergedLinks.Add(InsertByMergeOrder(itemLinks, link));
            }
            Manager?.RequestBuild(this);
        }

        private static BarItemLink InsertByMergeOrder(BarItemLinkCollection links, BarItemLink source)
        {
            int index = 0;
            while (index < links.Count && links[index].Item.MergeOrder <= source.Item.MergeOrder)
                index++;
            BarItemLink link = links.Insert(index, source.Item);
            link.BeginGroup = source.BeginGroup;
            link.Visible = source.Visible;
            link.Width = source.Width;
            return link;
        }

        public void UnMerge()
        {
            if (mergedBar == null)
                return;
            foreach (BarItemLink link in mergedLinks)
                link.Owner?.Remove(link);
            foreach (BarItemLink link in removedByMerge)
                link.Visible = true;
            mergedLinks.Clear();
            removedByMerge.Clear();
            mergedBar = null;
            Manager?.RequestBuild(this);
        }

        internal IEnumerable<BarItemLink> GetVisibleLinks()
        {
            return itemLinks;
        }

        /// <summary>Makes or refills the strip and moves it into the dock control of the bar's dock style.</summary>
        internal void Build()
        {
            BarDockControl target = null;
            if (Manager != null && visible)
                target = dockStyle == BarDockStyle.Standalone ? standaloneDock : Manager.GetDockControl(dockStyle);
            if (target == null)
            {
                if (Strip != null)
                    Strip.Visible = false;
                return;
            }
            bool mainMenu = IsMainMenu;
            if (Strip == null || (Strip is MenuStrip) != mainMenu)
            {
                DisposeStrip();
                Strip = mainMenu ? new BarMenuStrip() : (ToolStrip)new BarToolStrip();
                Strip.GripStyle = ToolStripGripStyle.Hidden;
                Strip.AutoSize = false;
                Strip.Dock = System.Windows.Forms.DockStyle.None;
                Strip.CanOverflow = !mainMenu;
                Strip.ShowItemToolTips = mainMenu;
                Strip.Tag = this;
                Strip.Text = text;
                if (!mainMenu)
                    ShowHintsBeside(Strip);
            }
            bool vertical = target.IsVerticalDock && !(target is StandaloneBarDockControl && !((StandaloneBarDockControl)target).IsVertical);
            Strip.LayoutStyle = mainMenu && OptionsBar.MultiLine ? ToolStripLayoutStyle.Flow
                : vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            Font font = Manager.GetController().AppearancesBar.ItemsFont;
            if (font != null)
                Strip.Font = font;
            Strip.SuspendLayout();
            BarItemLinkCollection.Fill(Strip.Items, GetVisibleLinks(), mainMenu);
            foreach (ToolStripItem view in Strip.Items)
            {
                if (mainMenu && view is ToolStripMenuItem)
                    view.Image = null;
                if (vertical)
                {
                    view.TextImageRelation = TextImageRelation.ImageAboveText;
                    // A caption starts at the bar's edge, in sight where the bar is wider than a narrow dock control.
                    if (!(view is ToolStripLabel))
                        view.TextAlign = ContentAlignment.MiddleLeft;
                }
            }
            Strip.ResumeLayout();
            if (DockControl != target)
            {
                DockControl?.Controls.Remove(Strip);
                target.Controls.Add(Strip);
                DockControl = target;
            }
            Strip.Visible = true;
            if (mainMenu)
            {
                var form = Manager.Form as Form;
                if (form != null)
                    form.MainMenuStrip = (MenuStrip)Strip;
            }
        }

        /// <summary>Shows an item's hint beside the visible part of a vertical bar or under a horizontal one, out of
        /// the pointer's way. Mono's own item tooltip opens 20 px under the pointer, over the next tool, and while the
        /// pointer is on it the bar gets no mouse events: it took the click meant for that tool.</summary>
        private static void ShowHintsBeside(ToolStrip strip)
        {
            var tip = new ToolTip();
            ToolStripItem shown = null;
            strip.MouseMove += (s, e) =>
            {
                ToolStripItem item = strip.GetItemAt(e.Location);
                if (item == shown)
                    return;
                shown = item;
                string hint = item == null ? null : item.AutoToolTip && string.IsNullOrEmpty(item.ToolTipText) ? item.Text : item.ToolTipText;
                if (string.IsNullOrEmpty(hint))
                    tip.Hide(strip);
                else if (strip.Orientation == Orientation.Vertical)
                    tip.Show(hint, strip, new Point(Math.Min(strip.Width, strip.Parent.ClientSize.Width - strip.Left) + 2, item.Bounds.Top), 5000);
                else
                    tip.Show(hint, strip, new Point(item.Bounds.Left, strip.Height + 2), 5000);
            };
            strip.MouseLeave += (s, e) => { shown = null; tip.Hide(strip); };
            strip.MouseDown += (s, e) => tip.Hide(strip);
            strip.Disposed += (s, e) => tip.Dispose();
        }

        internal void DisposeStrip()
        {
            if (Strip == null)
                return;
            DockControl?.Controls.Remove(Strip);
            foreach (ToolStripItem view in Strip.Items.Cast<ToolStripItem>().ToArray())
                view.Dispose();
            Strip.Dispose();
            Strip = null;
            DockControl = null;
        }
    }

    /// <summary>A bar's strip, which finds the item under the pointer where the pointer is. As the pointer comes
    /// onto a strip from outside its dock control, Mono's X11 driver sends the strip, after the move at its own point,
    /// a move at the point taken in the dock control's (or the toolbox's) coordinates, so the strip took another item
    /// or none as the one under the pointer, and a click with the pointer held still was lost or went to that item.</summary>
    internal class BarToolStrip : ToolStrip
    {
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(AtPointer(this, e));
        }

        internal static MouseEventArgs AtPointer(Control strip, MouseEventArgs e)
        {
            Point at = strip.PointToClient(MousePosition);
            return new MouseEventArgs(e.Button, e.Clicks, at.X, at.Y, e.Delta);
        }
    }

    internal class BarMenuStrip : MenuStrip
    {
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(BarToolStrip.AtPointer(this, e));
        }
    }

    /// <summary>The strip along one side of a form that holds the bars docked there, row by row.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        public BarManager Manager { get; internal set; }

        internal virtual bool IsVerticalDock { get { return Dock == DockStyle.Left || Dock == DockStyle.Right; } }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutBars();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Manager != null)
                LayoutBars();
        }

        /// <summary>While hidden its strips count as hidden too, so it lays them out only when it is shown. Sized to
        /// nothing while hidden, inside Mono's resize of its window (a splitter moved with another tab showing), it kept
        /// its window's old size, and the size asked for again on showing was taken as the present one: no bar.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && Manager != null)
                LayoutBars();
        }

        private bool layingOut;

        /// <summary>Places the strips by DockRow, then DockCol and Offset; sizes itself across its side to them.</summary>
        internal void LayoutBars()
        {
            if (layingOut || !Visible)
                return;
            layingOut = true;
            try
            {
                bool vertical = IsVerticalDock;
                var bars = Controls.OfType<ToolStrip>().Where(s => s.Visible && s.Tag is Bar).Select(s => (Bar)s.Tag)
                    .OrderBy(b => b.DockRow).ThenBy(b => b.DockCol).ToList();
                int across = 0, longest = 0;
                foreach (var row in bars.GroupBy(b => b.DockRow))
                {
                    int along = 0, rowSize = 0;
                    foreach (Bar bar in row)
                    {
                        ToolStrip strip = bar.Strip;
                        Size preferred = strip.GetPreferredSize(Size.Empty);
                        // Mono's MenuStrip in a stack layout asks its items' present heights, which that layout stretches
                        // to the strip's own: a one-row main menu takes its items' own heights, or it grows at each layout.
                        if (strip is MenuStrip && strip.LayoutStyle == ToolStripLayoutStyle.HorizontalStackWithOverflow)
                            preferred.Height = strip.Items.Cast<ToolStripItem>().Where(i => i.Available)
                                .Select(i => i.GetPreferredSize(Size.Empty).Height + i.Margin.Vertical).DefaultIfEmpty(0).Max() + strip.Padding.Vertical;
                        along = Math.Max(along, bar.Offset);
                        bool whole = bar.OptionsBar.UseWholeRow || bar.IsMainMenu;
                        // A control given no length yet takes the bars at their own lengths.
                        int room = vertical ? Height : Width;
                        if (room <= 1 || LengthIsFree)
                        {
                            room = int.MaxValue / 2;
                            whole = false;
                        }
                        if (vertical)
                        {
                            int height = whole ? Math.Max(0, room - along) : preferred.Height;
                            strip.Bounds = new Rectangle(across, along, preferred.Width, height);
                            along += height;
                            rowSize = Math.Max(rowSize, preferred.Width);
                        }
                        else
                        {
                            int width = whole ? Math.Max(0, room - along) : Math.Min(preferred.Width, Math.Max(0, room - along));
                            if (bar.IsMainMenu && bar.OptionsBar.MultiLine)
                                preferred = strip.GetPreferredSize(new Size(width, 0));
                            strip.Bounds = new Rectangle(along, across, width, preferred.Height);
                            along += width;
                            rowSize = Math.Max(rowSize, preferred.Height);
                        }
                    }
                    across += rowSize;
                    longest = Math.Max(longest, along);
                }
                SizeToBars(vertical, across, longest);
            }
            finally
            {
                layingOut = false;
            }
        }

        /// <summary>Whether the control takes the length its bars want (rather than giving them its own).</summary>
        protected virtual bool LengthIsFree { get { return false; } }

        /// <summary>Sizes the control across its side to the rows of bars (size), given the longest row.</summary>
        protected virtual void SizeToBars(bool vertical, int size, int longest)
        {
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = size;
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = size;
        }
    }

    /// <summary>A dock control placed anywhere by the designer; bars docked Standalone go into it.</summary>
    public class StandaloneBarDockControl : BarDockControl
    {
        public StandaloneBarDockControl() { }

        public bool IsVertical { get; set; }

        internal override bool IsVerticalDock { get { return IsVertical; } }

        private bool sizeGiven;
        private bool sizing;

        protected override bool LengthIsFree { get { return !sizeGiven && Dock == DockStyle.None; } }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!sizing && (specified & BoundsSpecified.Size) != 0)
                sizeGiven = true;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>Keeps the size the designer gave; sizes itself to its bars when docked, auto-sized or given no size.</summary>
        protected override void SizeToBars(bool vertical, int size, int longest)
        {
            if (!AutoSize && Dock == DockStyle.None && sizeGiven)
                return;
            sizing = true;
            try
            {
                if (vertical)
                    Size = new Size(size, sizeGiven || Dock != DockStyle.None ? Height : longest);
                else
                    Size = new Size(sizeGiven || Dock != DockStyle.None ? Width : longest, size);
            }
            finally
            {
                sizing = false;
            }
        }
    }

    /// <summary>A context menu made of bar item links.</summary>
    public class PopupMenu : Component, ISupportInitialize, IDXDropDownControl
    {
        internal static readonly List<PopupMenu> OpenMenus = new List<PopupMenu>();
        private readonly BarItemLinkCollection itemLinks;
        private ContextMenuStrip strip;

        public PopupMenu()
        {
            itemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(itemLinks);
        }

        public PopupMenu(IContainer container) : this()
        {
            container.Add(this);
        }

        public PopupMenu(BarManager manager) : this()
        {
            Manager = manager;
        }

        public event CancelEventHandler BeforePopup;

        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        public string MenuCaption { get; set; }

        public bool AllowRibbonQATMenu { get; set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public BarItemLink AddItem(BarItem item)
        {
            return itemLinks.Add(item);
        }

        public void ClearLinks()
        {
            itemLinks.Clear();
        }

        /// <summary>Shows the links at a screen point, unless a BeforePopup handler cancels.</summary>
        public void ShowPopup(Point screenPoint)
        {
            if (!RaiseBeforePopup())
                return;
            HidePopup();
            strip = new ContextMenuStrip { ShowItemToolTips = true };
            Font font = Manager?.GetController().AppearancesBar.ItemsFont;
            if (font != null)
                strip.Font = font;
            BarItemLinkCollection.Fill(strip.Items, itemLinks, true);
            ContextMenuStrip shown = strip;
            shown.Closed += (s, e) =>
            {
                OpenMenus.Remove(this);
                // As the real menu, its open editor is hidden before CloseUp is raised.
                BarEditItemLink editing = Manager?.ActiveEditItemLink;
                if (editing != null && itemLinks.Contains(editing))
                    editing.HideEditorOnMenuClosed(Manager.ActiveEditor);
                CloseUp?.Invoke(this, EventArgs.Empty);
            };
            OpenMenus.Add(this);
            shown.Show(screenPoint);
        }

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            if (manager != null)
                Manager = manager;
            ShowPopup(screenPoint);
        }

        public void HidePopup()
        {
            if (strip == null)
                return;
            ContextMenuStrip old = strip;
            strip = null;
            old.Close();
            old.Dispose();
        }

        internal bool RaiseBeforePopup()
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            return !e.Cancel;
        }

        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos)
        {
            ShowPopup(control != null ? control.PointToScreen(pos) : pos);
        }

        /// <summary>Fills the drop down of a button with the links of a popup menu.</summary>
        internal static void FillDropDown(ToolStripDropDownItem view, PopupMenu menu)
        {
            if (menu == null || !menu.RaiseBeforePopup())
                return;
            BarItemLinkCollection.Fill(view.DropDownItems, menu.ItemLinks, true);
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                HidePopup();
            base.Dispose(disposing);
        }
    }

    /// <summary>A panel of controls dropped down by a bar button.</summary>
    public class PopupControlContainer : PanelControl, IDXDropDownControl
    {
        private ToolStripDropDown dropDown;

        public PopupControlContainer()
        {
            Visible = false;
        }

        public PopupControlContainer(IContainer container) : this()
        {
            container.Add(this);
        }

        public event EventHandler Popup;

        public BarManager Manager { get; set; }

        internal ToolStripDropDown GetDropDown()
        {
            if (dropDown == null)
            {
                dropDown = new ToolStripDropDown { AutoSize = true, Padding = System.Windows.Forms.Padding.Empty };
                Parent?.Controls.Remove(this);
                Visible = true;
                dropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = System.Windows.Forms.Padding.Empty });
                dropDown.Opened += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
            }
            return dropDown;
        }

        public void HidePopup()
        {
            dropDown?.Close();
        }

        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos)
        {
            GetDropDown().Show(control != null ? control.PointToScreen(pos) : pos);
        }
    }
}

namespace DevExpress.XtraBars.Controls
{
    /// <summary>A control that shows bar item links.</summary>
    public class CustomLinksControl : Control
    {
        public BarManager Manager { get; protected set; }

        /// <summary>The link shown at a point of this control, or null.</summary>
        public virtual BarItemLink GetLinkByPoint(Point point)
        {
            return null;
        }
    }

    public class SubMenuBarControl : CustomLinksControl
    {
        public SubMenuBarControl(BarManager manager)
        {
            Manager = manager;
        }
    }

    public class PopupMenuBarControl : SubMenuBarControl
    {
        public PopupMenuBarControl(PopupMenu menu) : base(menu != null ? menu.Manager : null)
        {
            Menu = menu;
        }

        public PopupMenu Menu { get; private set; }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>Namespace the code imports; nothing from it is used.</summary>
    public static class BarsHelpersPlaceholder { }
}

namespace DevExpress.XtraBars.Localization
{
    /// <summary>Namespace the code imports; nothing from it is used.</summary>
    public static class BarsLocalizationPlaceholder { }
}
