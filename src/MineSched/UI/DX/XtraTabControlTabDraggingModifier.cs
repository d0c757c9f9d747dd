using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace MineSched.UI.DX
{
    /// <summary>
    /// A tab page dragged over another tab and the page it would take the place of.
    /// Cancel (in TabPageDragging) keeps both where they are.
    /// </summary>
    public class TabPageDraggedEventArgs : CancelEventArgs
    {
        public TabPageDraggedEventArgs(XtraTabPage draggedPage, XtraTabPage displacedPage)
        {
            DraggedPage = draggedPage;
            DisplacedPage = displacedPage;
        }

        public XtraTabPage DraggedPage { get; private set; }

        public XtraTabPage DisplacedPage { get; private set; }
    }

    /// <summary>
    /// Lets the user reorder the pages of a tab control by dragging their headers: a page dragged
    /// over another header takes that page's place.
    /// </summary>
    public class XtraTabControlTabDraggingModifier
    {
        private readonly XtraTabControl tabControl;
        private XtraTabPage draggedPage;

        public event EventHandler<TabPageDraggedEventArgs> TabPageDragging;
        public event EventHandler<TabPageDraggedEventArgs> TabPageDragged;

        public XtraTabControlTabDraggingModifier(XtraTabControl tabControl)
        {
            this.tabControl = tabControl;
            tabControl.MouseDown += TabControl_MouseDown;
            tabControl.MouseMove += TabControl_MouseMove;
            tabControl.MouseUp += TabControl_MouseUp;
        }

        private void TabControl_MouseDown(object sender, MouseEventArgs e)
        {
            XtraTabHitInfo hit = tabControl.CalcHitInfo(e.Location);
            draggedPage = e.Button == MouseButtons.Left && hit.IsValid ? hit.Page : null;
        }

        private void TabControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (draggedPage == null || e.Button != MouseButtons.Left)
                return;
            XtraTabHitInfo hit = tabControl.CalcHitInfo(e.Location);
            if (!hit.IsValid || hit.Page == draggedPage)
                return;

            var args = new TabPageDraggedEventArgs(draggedPage, hit.Page);
            if (TabPageDragging != null)
                TabPageDragging(this, args);
            if (args.Cancel)
                return;

            int index = tabControl.TabPages.IndexOf(hit.Page);
            tabControl.TabPages.Remove(draggedPage);
            tabControl.TabPages.Insert(index, draggedPage);
            tabControl.SelectedTabPage = draggedPage;
            if (TabPageDragged != null)
                TabPageDragged(this, args);
        }

        private void TabControl_MouseUp(object sender, MouseEventArgs e)
        {
            draggedPage = null;
        }
    }
}
