using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace MineSched.UI.DX
{
    /// <summary>
    /// Describes one step of a tab drag: the page being dragged and the page whose place it takes.
    /// Handlers of TabPageDragging may cancel the step.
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
    /// Lets the user reorder the pages of a tab control by dragging their headers: while the left
    /// button is held on a header, moving over another header puts the dragged page in its place.
    /// </summary>
    public class XtraTabControlTabDraggingModifier
    {
        private readonly XtraTabControl tabControl;
        private XtraTabPage draggedPage;

        /// <summary>Raised before a page is moved; set Cancel to keep the order.</summary>
        public event EventHandler<TabPageDraggedEventArgs> TabPageDragging;

        /// <summary>Raised after a page has been moved.</summary>
        public event EventHandler<TabPageDraggedEventArgs> TabPageDragged;

        public XtraTabControlTabDraggingModifier(XtraTabControl tabControl)
        {
            this.tabControl = tabControl;
            tabControl.MouseDown += TabControl_MouseDown;
            tabControl.MouseMove += TabControl_MouseMove;
            tabControl.MouseUp += TabControl_MouseUp;
        }

        private XtraTabPage PageAt(Point point)
        {
            var hitInfo = tabControl.CalcHitInfo(point);
            return hitInfo != null ? hitInfo.Page : null;
        }

        private void TabControl_MouseDown(object sender, MouseEventArgs e)
        {
            draggedPage = e.Button == MouseButtons.Left ? PageAt(e.Location) : null;
        }

        private void TabControl_MouseUp(object sender, MouseEventArgs e)
        {
            draggedPage = null;
        }

        private void TabControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (draggedPage == null || e.Button != MouseButtons.Left)
            {
                return;
            }

            var displacedPage = PageAt(e.Location);
            if (displacedPage == null || ReferenceEquals(displacedPage, draggedPage))
            {
                return;
            }

            var args = new TabPageDraggedEventArgs(draggedPage, displacedPage);
            if (TabPageDragging != null)
            {
                TabPageDragging(this, args);
            }
            if (args.Cancel)
            {
                return;
            }

            // The dragged page takes the displaced page's index; the pages between shift by one.
            int newIndex = tabControl.TabPages.IndexOf(displacedPage);
            tabControl.TabPages.Remove(draggedPage);
            tabControl.TabPages.Insert(newIndex, draggedPage);
            tabControl.SelectedTabPage = draggedPage;

            if (TabPageDragged != null)
            {
                TabPageDragged(this, args);
            }
        }
    }
}
