/*
 * Paints the tree list through the base painter and then passes the gantt view the visible index
 * of the top row, so the chart redraws in line with the rows shown.
 */
using System;

using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.Utils.Drawing;

namespace MineSched.UI.Gantt
{
    class GanttTreeListPainter : TreeListPainter
    {
        private GanttTreeList tree;

        public GanttTreeListPainter(GanttTreeList tree)
        {
            // Fails at construction so GanttView never dereferences a null tree.
            if (tree == null) throw new InvalidOperationException("The GanttTreeList must not be null");
            this.tree = tree;
        }

        /// <summary>
        /// Returns the gantt view.
        /// </summary>
        public GanttTaskAndBarView GanttView
        {
            get
            {
                return this.tree.GanttView;
            }
        }

        protected override void DoDraw(TreeListViewInfo viewInfo, DXPaintEventArgs e)
        {
            // Read before the base drawing; it stays 0 when no rows are shown or the first row is
            // null.
            int topIndex = 0;
            if (viewInfo.RowsInfo.Rows.Count > 0)
            {
                RowInfo ri = (RowInfo)viewInfo.RowsInfo.Rows[0];
                if (ri != null) topIndex = ri.VisibleIndex;
            }

            base.DoDraw(viewInfo, e);

            if (this.GanttView != null)
            {
                this.GanttView.FirstVisibleRow = topIndex;
                this.GanttView.InvalidateChart();
            }
        }
     }
}
