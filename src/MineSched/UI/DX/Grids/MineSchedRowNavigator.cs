/*
 * Adds keyboard handling to grid views. Escape clears the row selection when no cell editor is
 * open. Tab on the last cell of the last row appends a row: AddAndFocusOriginalRow adds it while
 * keeping focus where it was, then a posted call moves focus onto the new last row.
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
    /// Extra key-handling for grid views.
    /// </summary>
    internal static class MineSchedRowNavigator
    {
        internal static void HandleKeyDown(GridView view, KeyEventArgs e)
        {
            if (view != null)
            {
                if ((e.KeyCode == Keys.Escape) && (view.ActiveEditor == null))
                {
                    view.ClearSelection();
                }
                // Tab appends a row only when adding rows is not switched off, no columns are
                // grouped and no filter criteria are active.
                if ((Keys.Tab == e.KeyCode)
                    && (e.Modifiers == Keys.None)
                    && (view.OptionsBehavior.AllowAddRows != DefaultBoolean.False)
                    && (view.GroupCount == 0)
                    &&
                    ((view.ActiveFilter == null)
                     || (view.ActiveFilter.Count == 0)
                     || ReferenceEquals(view.ActiveFilter.Criteria, null)))
                {
                    // For example, with 5 visible columns and 10 rows, focus must be on column
                    // index 4 and on visible row 9.
                    if ((view.FocusedColumn.VisibleIndex + 1 == view.VisibleColumns.Count)
                        && ((view.GetVisibleIndex(view.FocusedRowHandle) + 1) == view.RowCount))
                    {
                        AddAndFocusOriginalRow(view);
                        DelayedFocusLastRowAndFirstColumn(view);
                    }
                }
            }
        }


        private static void AddAndFocusOriginalRow(GridView view)
        {
            if (view.OptionsBehavior.AllowAddRows != DefaultBoolean.False)
            {
                var oldIndex = view.FocusedRowHandle;
                view.CloseEditor();

                // Views that supply a data row factory get the new row added straight to the
                // factory's binding list; others use the grid's own new-row mechanism.
                ICustomDataRowFactory factory = (view as IMineSchedGridView)?.DataRowFactory;

                if (factory != null)
                {
                    factory.BindingList.Add(factory.CreateDataRow());
                }
                else
                {
                view.AddNewRow();
                }

                view.FocusedRowHandle = oldIndex;
            }
        }


        private static void DelayedFocusLastRowAndFirstColumn(GridView view)
        {
            // BeginInvoke queues the focus move, so it runs after the current key event has been
            // handled.
            view.GridControl.BeginInvoke((MethodInvoker)delegate
                {
                    FocusLastRowAndFirstColumn(view);
                });
        }


        private static void FocusLastRowAndFirstColumn(GridView view)
        {
            view.FocusedRowHandle = view.GetVisibleRowHandle(view.RowCount - 1);
            // The column stays null if no visible column allows editing.
            var column = view.VisibleColumns.OfType<GridColumn>().FirstOrDefault(c => c.OptionsColumn.AllowEdit);
            view.FocusedColumn = column;
        }
    }
}
