// Stand-in for the DevExpress WinForms suite (DevExpress.XtraTab): the tab control on the WinForms TabControl.
// It switches pages and raises SelectedPageChanging (which can cancel) and SelectedPageChanged; pages can be
// hidden (taken out of the headers, put back at their place) or disabled, and the headers can be hidden.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class PageAppearance
    {
        public PageAppearance()
        {
            Header = new AppearanceObject();
            HeaderActive = new AppearanceObject();
            PageClient = new AppearanceObject();
        }

        public AppearanceObject Header { get; private set; }

        public AppearanceObject HeaderActive { get; private set; }

        public AppearanceObject PageClient { get; private set; }
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private bool pageEnabled = true;

        public XtraTabPage()
        {
            Appearance = new PageAppearance();
            Appearance.PageClient.Changed += (s, e) =>
            {
                if (Appearance.PageClient.Options.UseBackColor)
                    BackColor = Appearance.PageClient.BackColor;
            };
            UseVisualStyleBackColor = false;
        }

        public XtraTabPage(string text) : this()
        {
            Text = text;
        }

        public PageAppearance Appearance { get; private set; }

        public Image Image { get; set; }

        /// <summary>The tab control the page belongs to, also while it is hidden.</summary>
        public XtraTabControl TabControl { get { return Parent as XtraTabControl ?? Owner; } }

        internal XtraTabControl Owner { get; set; }

        public bool PageEnabled
        {
            get { return pageEnabled; }
            set
            {
                pageEnabled = value;
                Enabled = value;
            }
        }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value)
                    return;
                pageVisible = value;
                TabControl?.OnPageVisibleChanged(this);
            }
        }
    }

    /// <summary>The pages of an XtraTabControl; Add() and Insert(index) make a new page there and return it.</summary>
    public class XtraTabPageCollection : TabControl.TabPageCollection, IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;

        public XtraTabPageCollection(XtraTabControl owner) : base(owner) { this.owner = owner; }

        IEnumerator<XtraTabPage> IEnumerable<XtraTabPage>.GetEnumerator()
        {
            foreach (object page in (System.Collections.IList)this)
                yield return (XtraTabPage)page;
        }

        public XtraTabPage Add()
        {
            var page = new XtraTabPage();
            Add(page);
            return page;
        }

        public XtraTabPage Insert(int index)
        {
            var page = new XtraTabPage();
            TabPage selected = owner.SelectedTab;
            Insert(index, page);
            // Mono's tab control keeps the selected index; the selection stays on the page it was on.
            if (selected != null && owner.SelectedTab != selected)
            {
                // An insert raises no SelectedPageChanging (a page being selected would be asked again).
                owner.changingVisibility = true;
                owner.SelectedTab = selected;
                owner.changingVisibility = false;
                selected.Visible = true;
                page.Visible = false;
            }
            return page;
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize, ISupportLookAndFeel
    {
        private readonly List<XtraTabPage> allPages = new List<XtraTabPage>();
        private XtraTabPageCollection tabPages;
        private readonly UserLookAndFeel lookAndFeel;
        private XtraTabPage lastSelected;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private TabHeaderLocation headerLocation;
        internal bool changingVisibility;
        private XtraTabPage pendingSelection;

        public XtraTabControl()
        {
            lookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            AppearancePage = new PageAppearance();
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Options.UseBackColor)
                    BackColor = Appearance.BackColor;
                if (Appearance.Options.UseFont)
                    Font = Appearance.Font;
            };
        }

        public event TabPageChangingEventHandler SelectedPageChanging;

        public event TabPageChangedEventHandler SelectedPageChanged;

        public new AppearanceObject Appearance { get; private set; }

        public new XtraTabPageCollection TabPages { get { return tabPages ?? (tabPages = new XtraTabPageCollection(this)); } }

        public PageAppearance AppearancePage { get; private set; }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        bool ISupportLookAndFeel.IgnoreChildren { get { return false; } }

        public BorderStyles BorderStyle { get; set; }

        public BorderStyles BorderStylePage { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                // The designer selects a page before it adds the pages; EndInit selects it then.
                pendingSelection = value;
                if (value != null && TabPages.Contains(value))
                    SelectedTab = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set
            {
                headerLocation = value;
                Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left
                    : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
            }
        }

        /// <summary>False hides the header row: the selected page fills the whole control.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                showTabHeader = value;
                foreach (TabPage page in TabPages)
                    page.Bounds = DisplayRectangle;
                PerformLayout();
                Invalidate();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get { return showTabHeader == DefaultBoolean.False ? ClientRectangle : base.DisplayRectangle; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (showTabHeader == DefaultBoolean.False && SelectedTab != null)
                SelectedTab.Bounds = ClientRectangle;
        }

        public void BeginUpdate() { SuspendLayout(); }

        public void EndUpdate() { ResumeLayout(true); }

        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            if (showTabHeader != DefaultBoolean.False)
            {
                for (int i = 0; i < TabCount; i++)
                    if (GetTabRect(i).Contains(point))
                        return new XtraTabHitInfo(TabPages[i] as XtraTabPage, point);
            }
            return new XtraTabHitInfo(null, point);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var page = e.Control as XtraTabPage;
            if (page == null || changingVisibility)
                return;
            page.Owner = this;
            if (!allPages.Contains(page))
                allPages.Add(page);
            if (!page.PageVisible)
                BeginInvokeOrNow(() => OnPageVisibleChanged(page));
            if (lastSelected == null)
                lastSelected = SelectedTab as XtraTabPage;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            var page = e.Control as XtraTabPage;
            if (page == null || changingVisibility)
                return;
            allPages.Remove(page);
            page.Owner = null;
            // The page that takes a removed selected page's place is selected, with no SelectedPageChanging;
            // Mono moves its index later when an earlier page goes, which is no page change either.
            if (lastSelected == page)
                lastSelected = SelectedIndex < TabCount ? SelectedTab as XtraTabPage : null;
        }

        private void BeginInvokeOrNow(Action action)
        {
            if (IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }

        /// <summary>Takes a hidden page out of the headers, or puts a shown one back at its place among the pages.</summary>
        internal void OnPageVisibleChanged(XtraTabPage page)
        {
            TabPage selected = SelectedTab;
            changingVisibility = true;
            try
            {
                if (!page.PageVisible && TabPages.Contains(page))
                {
                    // Mono lays out and paints with the old selected index while it removes the
                    // selected page, so the selection moves to a neighbour first.
                    int index = TabPages.IndexOf(page);
                    if (selected == page && TabCount > 1)
                        SelectedIndex = index == 0 ? 1 : index - 1;
                    TabPages.Remove(page);
                }
                else if (page.PageVisible && !TabPages.Contains(page))
                {
                    int index = allPages.Where(p => p.PageVisible).ToList().IndexOf(page);
                    TabPages.Insert(Math.Max(0, Math.Min(index, TabPages.Count)), page);
                    // The pages after it moved up one index; the selection stays on the page it was on.
                    if (selected != null && selected != page)
                    {
                        SelectedTab = selected;
                        selected.Visible = true;
                        page.Visible = false;
                    }
                }
            }
            finally
            {
                changingVisibility = false;
            }
        }

        // Mono's TabControl focuses itself between Deselecting and Selecting whenever its page changes; DevExpress's takes
        // no focus when code selects, hides or shows a page, so its focusing flag keeps the focus where it is meanwhile.
        // A click on the headers focuses the control first, as it did.
        private static readonly FieldInfo focusing = typeof(Control).GetField("is_focusing", BindingFlags.NonPublic | BindingFlags.Instance);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        // Mono raises no Selecting or SelectedIndexChanged for a page selected before the handle exists.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            lastSelected = SelectedTab as XtraTabPage;
        }

        protected override void OnDeselecting(TabControlCancelEventArgs e)
        {
            base.OnDeselecting(e);
            if (!e.Cancel && !ContainsFocus)
                focusing?.SetValue(this, true);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            focusing?.SetValue(this, false);
            base.OnSelecting(e);
            var page = e.TabPage as XtraTabPage;
            if (e.Cancel || page == lastSelected || changingVisibility)
                return;
            if (page != null && !page.PageEnabled)
            {
                e.Cancel = true;
                return;
            }
            var args = new TabPageChangingEventArgs(lastSelected, page);
            SelectedPageChanging?.Invoke(this, args);
            // A handler that selects another page and cancels this change keeps that page, where Mono would put the old
            // index back: the change goes on, to the page selected.
            e.Cancel = args.Cancel && lastSelected == args.PrevPage;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTab as XtraTabPage;
            if (page == lastSelected)
                return;
            XtraTabPage prev = lastSelected;
            lastSelected = page;
            if (showTabHeader == DefaultBoolean.False && page != null)
                page.Bounds = ClientRectangle;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            if (pendingSelection != null && TabPages.Contains(pendingSelection))
                SelectedTab = pendingSelection;
            lastSelected = SelectedTab as XtraTabPage;
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabHitInfo
    {
        public XtraTabHitInfo(XtraTabPage page, Point point)
        {
            Page = page;
            HitPoint = point;
        }

        public XtraTabPage Page { get; private set; }

        public Point HitPoint { get; private set; }

        public bool IsValid { get { return Page != null; } }
    }
}
