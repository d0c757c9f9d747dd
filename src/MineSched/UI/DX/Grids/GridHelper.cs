using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraVerticalGrid;
using System.Drawing;
using DevExpress.XtraVerticalGrid.Rows;
using System.Reflection;
using DevExpress.Utils.Menu;
using DevExpress.Printing;
using MineSched.UI.Core;

namespace MineSched.UI.DX.Grids
{
    /// <summary>
    /// Extension helpers for DevExpress grid views. Most take a view or grid that may be null and
    /// then do nothing; the ones that don't check will throw on null.
    /// </summary>
    public static class GridHelper
    {
        /// <summary>
        /// The preset and its ApplyAction must both be non-null, because the action is invoked
        /// directly on the view.
        /// </summary>
        public static void ApplyPreset(this GridView grid, GridPreset preset)
        {
            preset.ApplyAction(grid);
        }

        public static IList GetRowList(this GridView view)
        {
            // Returns null when the view is null or its DataSource doesn't implement IList.
            // Callers use that null to mean "no list to index into".
            return view?.DataSource as IList;
        }

        /// <summary>
        /// Find a column by its name, where the view is undefined.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static GridColumn FindColumn(this GridControl grid, string columnName)
        {
            // Views are searched in collection order and the first match wins. Within each view
            // the column Name is tried before the FieldName, so a field match in an earlier view
            // beats a name match in a later one.
            foreach (var view in grid.ViewCollection.OfType<ColumnView>())
            {
                var column = view.Columns.ColumnByName(columnName) ?? view.Columns.ColumnByFieldName(columnName);
                if (column != null) return column;
            }
            return null;
        }

        /// <summary>
        /// Get the row indexes of the rows selected by the user in the base list of a <see cref="GridView"/>.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static int[] GetSelectedListIndexes(this GridView view)
        {
            var rowHandles = view.GetSelectedRows();

            // If no rows are selected, handle the case where the user has not enabled multiselect in the UI
            if (rowHandles.Length == 0 && view.FocusedRowHandle >= 0)
            {
                rowHandles = new int[] { view.FocusedRowHandle };
            }

            for (int ix = 0; ix < rowHandles.Length; ++ix)
            {
                // Row handles are rewritten in place as data source indexes. Sorting them gives
                // list order rather than display order; for example, displayed handles mapping to
                // list rows 7, 2, 5 become [2, 5, 7].
                rowHandles[ix] = view.GetDataSourceRowIndex(rowHandles[ix]);
            }

            Array.Sort(rowHandles);
            return rowHandles;
        }

        /// <summary>
        /// Set the rows selected by index in the list.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="rows"></param>
        public static void SetSelectedListIndexes(this GridView view, IEnumerable<int> rows)
        {
            // The sequence is enumerated more than once, so pass a materialized collection rather
            // than a one-shot query.
            if (!rows.Any())
            {
                // An empty set moves focus off every row instead of leaving the previous selection
                // in place.
                view.FocusedRowHandle = -1;
                return;
            }

            if (view.OptionsSelection.MultiSelect)
            {
                // The selection is cleared first so that it ends up equal to the given indexes,
                // not a union with the old one.
                view.ClearSelection();
                foreach(var ix in rows)
                {
                    view.SelectRow(view.GetRowHandle(ix));
                }
            } else
            {
                // Without multiselect only the first index is used; the rest are ignored.
                view.FocusedRowHandle = view.GetRowHandle(rows.First());
            }
        }

        /// <summary>
        /// Get the list items selected in the grid. Usually all elements have the same type, but
        /// in a grid which supports cross-type group delete, this can be different per row.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static IEnumerable<T> GetSelectedListObjects<T>(this GridView view)
        {
            var firstIdxAfterDelete = -1;
            return GetSelectedListObjects<T>(view, ref firstIdxAfterDelete);
        }

        /// <summary>
        /// Get the list items selected in the grid. Usually all elements have the same type, but
        /// in a grid which supports cross-type group delete, this can be different per row.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="firstIdxAfterDelete">Gives you the index of the first element in the selection range, or (if it was at the end of list) the first list item before the selection.</param>
        /// <returns></returns>
        public static IEnumerable<T> GetSelectedListObjects<T>(this GridView view, ref int firstIdxAfterDelete)
        {
            var deletedObjects = new List<T>();
            var dataSourceList = GetRowList(view);
            firstIdxAfterDelete = -1;
            if (dataSourceList != null)
            {
                var selectedIndexes = GetSelectedListIndexes(view);
                // Example with a 10-item list: selecting indexes 3..5 gives 3, selecting 7..9
                // gives 6, and selecting 0..9 gives -1. Only the first and last selected indexes
                // count, so gaps in the selection are not considered.
                firstIdxAfterDelete = selectedIndexes.Length > 0 ? selectedIndexes[0] : -1;
                // Ensure that the first selected is the first element directly after the deleted range
                if (selectedIndexes.Length > 0 && selectedIndexes[selectedIndexes.Length - 1] == dataSourceList.Count - 1)
                {
                    // If we deleted at the end, get to the first before that, if possible.
                    firstIdxAfterDelete = firstIdxAfterDelete - 1;
                }
                // Every selected item is cast to T, so a grid holding mixed types needs a common
                // base type as T or the cast throws.
                deletedObjects = selectedIndexes.Select(index => (T)dataSourceList[index]).ToList();
            }

            return deletedObjects;
        }

        /// <summary>
        /// Group row handles are negative and data row handles are zero or above. A non-negative
        /// handle or a null view yields an empty list.
        /// </summary>
        public static IEnumerable<object> GetGroupChildRows(this GridView view, int groupRowHandle)
        {
            var rows = new List<object>();

            if (groupRowHandle < 0 && view != null)
            {
                // Recursive for sub-group support.
                var groupRowCount = view.GetChildRowCount(groupRowHandle);
                for (var ix = 0; ix < groupRowCount; ++ix)
                {
                    var childRow = view.GetChildRowHandle(groupRowHandle, ix);
                    if (childRow < 0)
                    {
                        rows.AddRange(GetGroupChildRows(view, childRow));
                    }
                    else
                    {
                        rows.Add(view.GetRow(childRow));
                    }
                }
            }

            return rows;
        }

        /// <summary>
        /// Get the row indexes for the grid rows that are visible in the current scrolling of the grid.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static int[] GetVisibleRowIndexes(this GridView view)
        {
            var rowIndexes = new List<int>();
            // Only rows currently laid out on screen are returned, as row handles rather than data
            // source indexes. Group rows are skipped.
            var gridViewInfo = view?.GetViewInfo() as GridViewInfo;
            if (gridViewInfo != null)
            {
                foreach (var rowInfo in gridViewInfo.RowsInfo)
                {
                    if (rowInfo.IsGroupRow) continue;
                    rowIndexes.Add(rowInfo.RowHandle);
                }
            }

            return rowIndexes.ToArray();
        }

        /// <summary>
        /// Pairs each row handle with its row. Negative (group) handles and rows that aren't TRow
        /// are skipped, and a null array gives an empty result.
        /// </summary>
        public static KeyValuePair<int, TRow>[] GetRowsOfType<TRow>(this GridView view, int[] rowIndexes)
            where TRow: class
        {
            var rows = new List<KeyValuePair<int, TRow>>();
            
            foreach(var ix in (rowIndexes ?? new int[0]))
            {
                if (ix < 0) continue;
                var row = view.GetRow(ix) as TRow;
                if (row != null)
                {
                    rows.Add(new KeyValuePair<int, TRow>(ix, row));
                }
            }

            return rows.ToArray();
        }

        /// <summary>
        /// Set whether the user should be able to remove columns from the view via a context menu.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="allowColumnRemoval"></param>
        public static void SetColumnRemovalBehaviour(this GridView view, bool allowColumnRemoval)
        {
            // Each disable adds one PopupMenuShowing subscription and each enable removes one, so
            // calls must be balanced for the menu items to reappear.
            if (view != null)
            {
                if (allowColumnRemoval)
                {
                    // AllowQuickHideColumns covers hiding by dragging a header. The menu entries
                    // are hidden separately by the handler.
                    view.OptionsCustomization.AllowQuickHideColumns = true;
                    view.PopupMenuShowing -= GridView_PopupMenuShowingNoColumnRemoval;
                } else
                {
                    view.OptionsCustomization.AllowQuickHideColumns = false;
                    view.PopupMenuShowing += GridView_PopupMenuShowingNoColumnRemoval;
                }
            }
        }

        public static void SetColumnGroupingMenuBehaviour(this GridView view, bool allowGrouping)
        {
            if (view != null)
            {
                if (allowGrouping)
                {
                    view.PopupMenuShowing -= GridView_PopupMenuShowingNoGroupOptions;
                }
                else
                {
                    view.PopupMenuShowing += GridView_PopupMenuShowingNoGroupOptions;
                }
            }
        }

        /// <summary>
        /// Do an action, but while doing so retain the current layout of the grid (catches changes to grid layout during action).
        /// </summary>
        public static void MaintainLayoutDuringAction(this GridView view, Action action)
        {
            if (view != null && action != null)
            {
                // The layout is snapshotted before the action and reapplied afterwards, so any
                // column, sort or group changes the action makes are reverted.
                var layoutXml = new XElement("grid", GridLayoutHelper.GetLayoutXML(view));
                action();
                GridLayoutHelper.SetLayoutXML(view, layoutXml);
            }
        }

        /// <summary>
        /// The grid's built-in menu items carry their GridStringId in Tag. Returns null when the
        /// menu has no item with that id.
        /// </summary>
        private static DXMenuItem GetGridMenuItemByStringId(DXPopupMenu menu, GridStringId id)
        {
            // Find menu type, make non-visible
            foreach (DXMenuItem ch in ((DXSubMenuItem)menu).Items)
            {
                if (ch.Tag != null && (GridStringId)ch.Tag == id)
                {
                    return ch;
                }
            }

            return null;
        }

        /// <summary>
        /// Only the column header menu is touched. Items are hidden rather than removed, so the
        /// menu keeps its structure.
        /// </summary>
        private static void GridView_PopupMenuShowingNoGroupOptions(this object sender, PopupMenuShowingEventArgs e)
        {
            var view = sender as GridView;
            if (view != null && e.MenuType == GridMenuType.Column)
            {
                var groupItem = GetGridMenuItemByStringId(e.Menu, GridStringId.MenuColumnGroup);
                if (groupItem != null)
                {
                    groupItem.Visible = false;
                }

                groupItem = GetGridMenuItemByStringId(e.Menu, GridStringId.MenuColumnGroupBox);
                if (groupItem != null)
                {
                    groupItem.Visible = false;
                }
            }

        }

        private static void GridView_PopupMenuShowingNoColumnRemoval(this object sender, PopupMenuShowingEventArgs e)
        {
            var view = sender as GridView;
            if (view != null && e.MenuType == GridMenuType.Column)
            {
                var removalItemToRemove = GetGridMenuItemByStringId(e.Menu, GridStringId.MenuColumnRemoveColumn);
                if (removalItemToRemove != null)
                {
                    removalItemToRemove.Visible = false;
                }

                // The column chooser is hidden too, since it would also let the user hide columns.
                removalItemToRemove = GetGridMenuItemByStringId(e.Menu, GridStringId.MenuColumnColumnCustomization);
                if (removalItemToRemove != null)
                {
                    removalItemToRemove.Visible = false;
                }
            }

        }

        public static List<TGridRow> GetGridRowItems<TGridRow>(this GridView view) 
            where TGridRow : class
        {
            var retlist = new List<TGridRow>();
            // Rows that aren't TGridRow are added as null, so the list length always equals
            // RowCount.
            for (var rowHandle = 0; rowHandle < view.RowCount; ++rowHandle)
            {
                retlist.Add(view.GetRow(rowHandle) as TGridRow);
            }

            return retlist;
        }

        /// <summary>
        /// Copies the source cell to every selected row, including the source row itself. Returns
        /// the handles written, or an empty array when the source row isn't selected.
        /// </summary>
        public static int[] CopyCellValueToSelectedRows(GridView view, int sourceRowHandle, GridColumn sourceColumn, bool disableVisualUpdates)
        {
            // If you copy to non-selected rows, this can get really terribly jerky. Avoid copying then.
            if (view.IsRowSelected(sourceRowHandle))
            {
                var value = view.GetRowCellValue(sourceRowHandle, sourceColumn);
                var currentSelectedRows = view.GetSelectedRows();

                // Despite its name, this flag means the column is sorted. Writing to a sorted
                // column could re-sort after each set and move rows out from under the handles
                // captured above.
                bool hasFilter = sourceColumn != null && sourceColumn.SortOrder != ColumnSortOrder.None;

                try
                {
                    if (disableVisualUpdates)
                    {
                        // A data update lock also holds back re-sorting, so BeginSort isn't needed
                        // in that branch.
                        view.BeginDataUpdate();
                    }
                    else if (hasFilter)
                    {
                        view.BeginSort();
                    }

                    object[] values;

                    // We support different value setting for the grid
                    if (view is IMineSchedGridView)
                    {
                        // The returned array must hold one value per selected row, in the same
                        // order as currentSelectedRows.
                        values = ((IMineSchedGridView)view).GetMultipleRowCellValue(value, sourceRowHandle, sourceColumn, currentSelectedRows);
                    }
                    else
                    {
                        values = Enumerable.Repeat(value, currentSelectedRows.Length).ToArray();
                    }
                    for (var ix = 0; ix < currentSelectedRows.Length; ++ix)
                    {
                        view.SetRowCellValue(currentSelectedRows[ix], sourceColumn, values[ix]);
                    }
                }
                finally
                {
                    // Runs even when a setter throws, so every Begin call is matched by its End
                    // call.
                    if (disableVisualUpdates)
                    {
                        view.EndDataUpdate();
                        view.RefreshData(); // Get it to all the rows that our logic doesn't handle.
                    }
                    else if (hasFilter)
                    {
                        view.EndSort();
                    }
                }
                return currentSelectedRows;
            }

            return new int[0];
        }

        /// <summary>
        /// Values are written to record objects through reflection on the property named by the
        /// row's FieldName. A name that isn't an exact public property (including a dotted path)
        /// finds nothing, and that record is left unchanged. No conversion happens, so the value
        /// must be assignable to the property type.
        /// </summary>
        internal static void CopyCellValueToSelectedRecords(MultiSelectVGridControl grid, int sourceRecord, BaseRow sourceRow)
        {
            if (grid.IsRecordSelected(sourceRecord))
            {
                var value = grid.GetCellValue(sourceRow, sourceRecord);

                foreach (var rec in grid.SelectedRecords)
                {
                    var recObject = grid.GetRecordObject(rec);
                    if (recObject == null) continue;
                    var prop = recObject.GetType().GetProperty(sourceRow.Properties.FieldName);
                    if (prop != null)
                    {
                        prop.SetValue(recObject, value, null);
                    }
                }

                // The objects were changed directly, so the row is invalidated to repaint the new
                // values.
                grid.InvalidateRow(sourceRow);
            }
        }

        /// <summary>
        /// Handle the grid's MouseDown event to provide a context menu. This is given if the view's ContextMenuProvider
        /// property is set.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="ev"></param>
        /// <returns></returns>
        public static bool HandleMouseDown(GridView view, MouseEventArgs ev)
        {
            // Returns false for non-right clicks, or when the view isn't an IContextMenuProvider,
            // so the caller can fall back to default handling.
            var handled = false;
            if (ev.Button == MouseButtons.Right)
            {
                var contextProvider = view as IContextMenuProvider;
                if (contextProvider != null)
                {
                    handled = contextProvider.ShowContextMenu(view.CalcHitInfo(new Point(ev.X, ev.Y)));
                }
            }

            return handled;
        }

        public static object[] GetCellValues(this GridView grid, GridColumn[] columns, int rowHandle)
        {
            // For a group row, values are read from a data row within that group.
            if (grid.IsGroupRow(rowHandle)) rowHandle = grid.GetDataRowHandleByGroupRowHandle(rowHandle);

            var values = new object[columns.Length];
            for (int ix = 0; ix < columns.Length; ++ix)
            {
                values[ix] = grid.GetRowCellValue(rowHandle, columns[ix]);
            }

            return values;
        }

        /// <summary>
        /// columnCount must not exceed columns.Length. Primitive values use ToString, while others
        /// such as decimal or DateTime use the grid's display text, which applies column
        /// formatting. Null becomes an empty string.
        /// </summary>
        public static string[] GetCellValuesText(this GridView grid, GridColumn[] columns, int columnCount, int rowHandle)
        {
            var values = GetCellValues(grid, columns, rowHandle);
            var cellNames = new string[columnCount];

            // The handle is remapped here too, because GetCellValues only changes its own copy.
            if (grid.IsGroupRow(rowHandle)) rowHandle = grid.GetDataRowHandleByGroupRowHandle(rowHandle);

            for (int ix = 0; ix < columnCount; ++ix)
            {
                string valText = null;
                if (values[ix] != null)
                {
                    valText = values[ix].GetType().IsPrimitive ? values[ix].ToString() : grid.GetRowCellDisplayText(rowHandle, columns[ix]);
                }
                cellNames[ix] = valText ?? string.Empty;
            }

            return cellNames;
        }

        public static BaseView FindView(this GridControl grid, string viewName)
        {
            for (var ix = 0; ix < grid.Views.Count; ++ix)
            {
                // Returns the first view with that Name, or null.
                if (grid.Views[ix].Name == viewName) return grid.Views[ix];
            }

            return null;
        }

        public static DrawElementInfo FindSortGlyphElement(GridColumnInfoArgs info)
        {
            // Returns null when the header has no sort glyph, for example on an unsorted column.
            foreach (DrawElementInfo element in info.InnerElements)
            {
                if (element.ElementInfo is SortedShapeObjectInfoArgs)
                {
                    return element;
                }
            }

            return null;
        }

        /// <summary>
        /// Set whether to show a ToolTip header which shows a "select all" icon, and attach mouse click
        /// handler to all the grids in this control to handle this. This grid touches <see cref="ToolTipController.DefaultController"/> so you can probably
        /// only have one grid with a "select all" button open at any one time.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="enabled"></param>
        public static void EnableSelectAll(this GridControl grid, bool enabled)
        {
            if (grid != null)
            {
                if (enabled)
                {
                    // The controller is shared and the handler accepts any GridControl. Once
                    // enabled, the tooltip therefore appears on every grid under the default
                    // controller, and each extra enable adds another subscription.
                    ToolTipController.DefaultController.GetActiveObjectInfo += SelectAllToolTipHandler;
                    grid.MouseDown += SelectAllClickHandler;
                } else
                {
                    ToolTipController.DefaultController.GetActiveObjectInfo -= SelectAllToolTipHandler;
                    grid.MouseDown -= SelectAllClickHandler;
                }
            }
        }

        private static void SelectAllToolTipHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var toolTipController = sender as ToolTipController;
            if (toolTipController != null)
            {
                var grid = toolTipController.ActiveControlClient as GridControl;
                if (grid != null)
                {
                    var hovered = false;
                    var allSelected = false;
                    if (grid.FocusedView is GridView)
                    {
                        var view = (GridView)grid.FocusedView;
                        var p = grid.PointToClient(Control.MousePosition);
                        var hitInfo = view.CalcHitInfo(p);
                        if (hitInfo.HitTest == GridHitTest.ColumnButton)
                        {
                            hovered = true;
                            // The RowCount check stops an empty view, where 0 == 0, from offering
                            // "Deselect all".
                            allSelected = view.RowCount > 0 && view.SelectedRowsCount == view.RowCount;
                        }
                    }
                    else if (grid.FocusedView is LayoutView)
                    {
                        var view = (LayoutView)grid.FocusedView;

                        var p = grid.PointToClient(Control.MousePosition);
                        var hitInfo = view.CalcHitInfo(p);
                        if (hitInfo.HitTest == LayoutViewHitTest.EmptyCellArea)
                        {
                            hovered = true;
                            allSelected = view.RowCount > 0 && view.SelectedRowsCount == view.RowCount;
                        }
                    }

                    if (hovered)
                    {
                        // Every hover over the button uses the same object key, so moving within
                        // it keeps one tooltip instead of re-showing it.
                        var info = allSelected
                            ? new ToolTipControlInfo(GridHitTest.ColumnButton.ToString(), Util.Localization.Localizer.Format(() => Core.Properties.Resources.GridHelper_ToolTipHandler_Deselect_all_rows))
                            : new ToolTipControlInfo(GridHitTest.ColumnButton.ToString(), Util.Localization.Localizer.Format(() => Core.Properties.Resources.GridHelper_ToolTipHandler_Select_all_rows));
                        info.ImmediateToolTip = true;
                        info.ToolTipLocation = ToolTipLocation.BottomLeft;
                        e.Info = info;
                    }

                }
            }
        }

        /// <summary>
        /// The mouse position is read at handling time because the event is taken as plain
        /// EventArgs. Only a GridView responds to the click.
        /// </summary>
        private static void SelectAllClickHandler(object sender, EventArgs e)
        {
            var grid = sender as GridControl;
            if (grid != null)
            {
                var view = grid.FocusedView as GridView;
                if (view == null) return;
                var p = grid.PointToClient(Control.MousePosition);
                var hitInfo = view.CalcHitInfo(p);
                if (hitInfo.HitTest == GridHitTest.ColumnButton)
                {
                    // Inspired by: http://www.devexpress.com/Support/Center/Question/Details/Q266982/how-can-i-select-all-rows-by-double-clicking-on-a-header-s-empty-area
                    // We are not using SelectRow for each because it is slow
                    if (view.SelectedRowsCount == view.RowCount)
                    {
                        view.ClearSelection();
                    }
                    else
                    {
                        view.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Only perform null=null comparison, and do a comparison if both are non-null.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="column"></param>
        public static void OptionalNumericSortCallback(object sender, CustomColumnSortEventArgs e, GridColumn column)
        {
            // Only the given column is sorted here, and a comparison already handled elsewhere is
            // left alone. Values that aren't decimal become null through the as cast.
            if (column == e.Column && !e.Handled)
            {
                e.Result = Util.OptionalNumberComparer.Default.Compare(e.Value1 as decimal?, e.Value2 as decimal?);
                e.Handled = true;
            }
        }
    }
}
