using System;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.Utils.Drawing;
using System.Reflection;
using DevExpress.XtraTreeList.Scrolling;
using DevExpress.XtraEditors;

namespace MineSched.UI.Gantt
{
    /// <summary>
    /// Specialized tree list that displays gantt bars corresponding to the tree list items.
    /// </summary>
    public class GanttTreeList : TreeList
    {
        #region events

        /// <summary>
        /// Is raised when the grid is scrolled.
        /// </summary>
        public event EventHandler Scrolled;

        #endregion

        #region properties

        /// <summary>
        /// Provides access to the gantt task and bar view.
        /// </summary>
        public GanttTaskAndBarView GanttView
        {
            get;
            set;
        }

        internal VScrollBar VScroll
        {
            get
            {
                // The scroll info is not public, so it is read through reflection; if the property
                // is absent, null is returned and scroll sync is skipped.
                PropertyInfo info = this.GetType().GetProperty("ScrollInfo", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
                if (info != null)
                {
                    ScrollInfo scroll = info.GetValue(this, null) as ScrollInfo;
                    if (scroll != null)
                    {
                        return scroll.VScroll;
                    }
                }
                return null;
            }
        }

        #endregion

        #region behavior

        protected override void OnLoaded()
        {
            base.OnLoaded();

            // Subscription happens only once the control is loaded and the scroll bar is
            // reachable; without a scroll bar Scrolled is never raised.
            if (this.VScroll != null)
            {
                // Each call to OnLoaded adds another handler, so Scrolled would fire once per
                // subscription.
                this.VScroll.ValueChanged += new EventHandler(VScroll_ValueChanged);
            }
        }

        private void VScroll_ValueChanged(object sender, EventArgs e)
        {
            this.OnScrolled();
        }

        private void OnScrolled()
        {
            if (this.Scrolled != null)
            {
                this.Scrolled(this, EventArgs.Empty);
            }
        }

        #endregion

        #region TreeList members

        /// <summary>
        /// Overrides the creation of the custom tree list painter.
        /// </summary>
        protected override TreeListPainter CreatePainter()
        {
            // The custom painter is what keeps the chart's first visible row aligned with the tree
            // after each draw.
            return new GanttTreeListPainter(this);
        }

        #endregion
    }
}
