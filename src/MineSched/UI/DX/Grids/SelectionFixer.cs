/*
 * Snapshots a grid view's selected rows and opens a selection batch on construction. On disposal
 * it reselects those rows if the focused row was among them, then closes the batch, so it is meant
 * to wrap a block in a using statement.
 */
namespace MineSched.UI.DX.Grids
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Diagnostics.CodeAnalysis;
    using MineSched.Util.Localization;

    /// <summary>
    /// Restores the previous row selection of a grid view when disposed, if the focused row was part of it.
    /// </summary>
    internal class SelectionFixer : IDisposable
    {
        private GridView view;
        private int[] oldSelection;

        public SelectionFixer(GridView view)
        {
            this.view = view;
            oldSelection = view.GetSelectedRows();
            this.view.BeginSelection();
        }

        public void Dispose()
        {
            // Rows are reselected on top of whatever is selected now; none are deselected.
            if (oldSelection.Contains(view.FocusedRowHandle))
            {
                try
                {
                    view.BeginSelection();
                    foreach (int selectedRow in oldSelection)
                    {
                        view.SelectRow(selectedRow);
                    }
                }
                finally
                {
                    view.EndSelection();
                }
            }

            // Closes the batch opened in the constructor; the inner Begin/End pair above is
            // separate from it.
            view.EndSelection();
        }
    }
}
