/*
 * Saves and restores a DevExpress grid view's layout as XML: column order, visibility, grouping,
 * sorting, widths and which group rows are collapsed. GetLayoutXML turns the live view into a list
 * of elements, and SetLayoutXML reads such elements back, changing only the parts allowed by its
 * SimpleLayoutOptions flags. Collapsed groups are stored as the grouping values on the path to
 * each collapsed row. On restore they are matched against the rebuilt rows by RowCollapser, which
 * waits until the view has rows and possibly until the control is first shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Xml.Linq;
using MineSched.Util.Localization;
using DevExpress.XtraGrid.Views.Base;
using MineSched.UI.Core.DX.Grids;

namespace MineSched.UI.DX.Grids
{
    public static class GridLayoutHelper
    {
        #region XML serialized version of grid layout

        /// <summary>
        /// GetLayoutXML can add a line similar to this one to the XML column document
        /// <grid groupingorder="PyramidName;" visibleorder="SectorCode;CoalTypeName;Lock..." sortinglist="LockCode:D;SectorCode:A"/>
        /// collapsedRow adds 
        /// <collapsedRow><column field="PitCode">NPT200</column><column field="PyramidName">Coal</column></collapsedRow>
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static IEnumerable<XElement> GetLayoutXML(this GridView grid)
        {
            var result = new List<XElement>();
            // Columns are sorted by VisibleIndex so the visible order string lists fields left to
            // right as shown.
            var gridColumns = grid.Columns.OfType<GridColumn>().OrderBy(c => c.VisibleIndex).ToArray();
            var groupedColumns = gridColumns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToArray();
            var visibleOrder = string.Join(";", gridColumns.Where(c => c.Visible).Select(c => c.FieldName).ToArray());
            var groupingOrder = string.Join(";", groupedColumns.Select(c => c.FieldName).ToArray());
            var sortinglist = grid.SortInfo.OfType<GridColumnSortInfo>().ToArray();
            // Each sort entry is written as FieldName:A or FieldName:D, and any order other than
            // Ascending is written as D; for example "LockCode:D;SectorCode:A".
            var sortlist = string.Join(";", sortinglist.Select(si => si.Column.FieldName + ":" + ((si.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending) ? "A" : "D")).ToArray());
            // The grid element is emitted only when at least one of the three lists is non-empty,
            // so a view with nothing visible, grouped or sorted yields only column and
            // collapsedRow elements.
            if (!string.IsNullOrEmpty(visibleOrder) || !string.IsNullOrEmpty(groupingOrder) || !string.IsNullOrEmpty(sortlist))
            {
                result.Add(new XElement("grid",
                    new XAttribute("groupingorder", groupingOrder),
                    new XAttribute("visibleorder", visibleOrder),
                    new XAttribute("sortinglist", sortlist)));
            }

            // Every column gets a width entry, hidden ones included, so widths survive a
            // visibility change.
            result.AddRange(
                grid.Columns.OfType<GridColumn>().Cast<GridColumn>().Select(c => new XElement("column",
                    new XAttribute("name", c.FieldName),
                    new XAttribute("width", c.Width))).ToArray());

            // The collapsed rows are produced lazily and are read here, while the view still has
            // its current expansion state.
            result.AddRange(GetCollapsedRowsXML(grid, groupedColumns));
            return result;
        }

        private static IEnumerable<XElement> GetCollapsedRowsXML(GridView grid, GridColumn[] groupedColumns)
        {
            for (int index = 0; index < grid.RowCount; index++)
            {
                // The loop index is a visible position, and GetVisibleRowHandle turns it into the
                // handle that the row APIs expect.
                int row = grid.GetVisibleRowHandle(index);
                if (!grid.IsGroupRow(row) || grid.GetRowExpanded(row))
                    continue;
                // A group row at level n is keyed by the first n+1 grouping columns; for example,
                // a level 1 row under PitCode then PyramidName stores two values.
                yield return new XElement("collapsedRow", GetColumnValuesXML(grid, groupedColumns, grid.GetRowLevel(row) + 1, row));
            }
        }
        private static XElement[] GetColumnValuesXML(GridView grid, GridColumn[] columns, int columnCount, int rowHandle)
        {
            // The array has one slot per grouping level, filled in grouping order from the text
            // that GridHelper returns for the row.
            var elements = new XElement[columnCount];
            var text = GridHelper.GetCellValuesText(grid, columns, columnCount, rowHandle);
            for (int i = 0; i < text.Length; i++)
            {
                elements[i] = new XElement("column", new XAttribute("field", columns[i].FieldName), text[i]);
            }
            return elements;
        }

        [Flags, NonLocalised]
        public enum SimpleLayoutOptions
        {
            // ReSharper disable UnusedMember.Global
            Visibility = 1,
            Grouping = 2,
            Labels = 4,
            Widths = 8,
            Sorting = 16,
            /// <summary>
            /// All sets the low 16 bits, so it covers every flag above, and removing one flag with
            /// a bitwise AND still leaves the others set.
            /// </summary>
            All = 0xffff
        }

        public static void SetLayoutXML(this GridView grid, XElement x)
        {
            // This evaluates to 0xfffe, so the one-argument overload restores everything except
            // column visibility and order.
            const SimpleLayoutOptions simpleLayoutOptions = SimpleLayoutOptions.All & ~SimpleLayoutOptions.Visibility;
            SetLayoutXML(grid, x, simpleLayoutOptions);
        }


        public static void SetLayoutXML(this GridView grid, XElement x, SimpleLayoutOptions options)
        {
            // This stays true when x is null or has no grid element, and the method then falls
            // back to the default column arrangement.
            bool applyDefaultLayout = true;
            List<GridColumn> visibleColumns = new List<GridColumn>();
            List<GridColumn> groupedColumns = new List<GridColumn>();
            List<GridColumnSortInfo> sortedColumns = new List<GridColumnSortInfo>();
            try
            {
                // BeginUpdate sits inside the try, so the finally block always calls EndUpdate,
                // even if parsing or applying the XML throws.
                grid.BeginUpdate();
                if (x != null)
                {
                    var gridElement = x.Element("grid");
                    if (gridElement != null)
                    {
                        applyDefaultLayout = false;
                        var visibleOrder = (string)gridElement.Attribute("visibleorder");
                        var groupingOrder = (string)gridElement.Attribute("groupingorder");
                        var sortingOrder = (string)gridElement.Attribute("sortinglist");

                        char[] splitChars = new[] { ';' };
                        if (!string.IsNullOrEmpty(visibleOrder))
                        {
                            // Saved field names with no matching column are dropped, so a layout
                            // saved before a column was removed still loads.
                            visibleColumns.AddRange(visibleOrder.Split(splitChars)
                                .Where(e => grid.Columns.ColumnByFieldName(e) != null)
                                .Select(e => grid.Columns.ColumnByFieldName(e)));
                        }
                        if (!string.IsNullOrEmpty(groupingOrder))
                        {
                            groupedColumns.AddRange(groupingOrder.Split(splitChars)
                                .Where(e => grid.Columns.ColumnByFieldName(e) != null)
                                .Select(e => grid.Columns.ColumnByFieldName(e)));
                        }
                        if (!string.IsNullOrEmpty(sortingOrder))
                        {
                            // Each entry is split on the colon into field name and direction, and
                            // entries whose field has no column are filtered out. Only an exact
                            // "A" means ascending; anything else becomes descending.
                            sortedColumns.AddRange(
                                sortingOrder.Split(splitChars).Select(e => new { parts = e.Split(new char[] { ':' }), text = e, }).Select(a => new { orderPart = a, colname = a.parts[0] }).Select(a => new { column = new { orderPart = a, gridColumn = grid.Columns.ColumnByFieldName(a.colname) }, sortdir = a.orderPart.parts[1] }).Where(a => a.column.gridColumn != null)
                                .Select(a => new GridColumnSortInfo(a.column.gridColumn, a.sortdir.Equals("A") ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending)));
                        }
                    }
                    foreach (var ce in x.Elements("column"))
                    {
                        var fieldName = (string)ce.Attribute("name");
                        var col = grid.Columns.ColumnByFieldName(fieldName);
                        // Added check to avoid potential XML errors.
                        if (fieldName != null && col != null && ce.Attribute("width") != null && ((options & SimpleLayoutOptions.Widths) != 0))
                        {
                            col.Width = (int)ce.Attribute("width");
                        }
                    }
                }
                if (applyDefaultLayout)
                {
                    int vi = 0;
                    // In the default layout, grouping is cleared and every column becomes visible
                    // in collection order, numbered 0, 1, 2 and so on.
                    foreach (GridColumn c in grid.Columns.OfType<GridColumn>())
                    {
                        if ((options & SimpleLayoutOptions.Grouping) != 0)
                        {
                            c.GroupIndex = -1;
                        }
                        if ((options & SimpleLayoutOptions.Visibility) != 0)
                        {
                            c.VisibleIndex = vi++;
                        }
                    }
                }
                else
                {
                    // Everything is cleared first, so columns missing from the saved lists end up
                    // ungrouped and hidden (VisibleIndex -1).
                    foreach (GridColumn c in grid.Columns.OfType<GridColumn>())
                    {
                        if ((options & SimpleLayoutOptions.Grouping) != 0)
                        {
                            c.GroupIndex = -1;
                        }
                        if ((options & SimpleLayoutOptions.Visibility) != 0)
                        {
                            c.VisibleIndex = -1;
                        }
                    }
                    if ((options & SimpleLayoutOptions.Visibility) != 0)
                    {
                        int vi = 0;
                        foreach (GridColumn c in visibleColumns)
                        {
                            c.VisibleIndex = vi++;
                        }
                    }
                    if ((options & SimpleLayoutOptions.Grouping) != 0)
                    {
                        int gi = 0;
                        foreach (GridColumn c in groupedColumns)
                        {
                            c.GroupIndex = gi++;
                        }
                    }
                }
                // This test uses the parsed grouping list, even when the Grouping option is off.
                // It can only be true when x was non-null.
                if (groupedColumns.Any())
                {
                    var collapsedRows = x.Elements("collapsedRow").ToArray();
                    var collapser = new RowCollapser() {
                        CollapsedRows = collapsedRows,
                        Grid = grid,

                    };
                    // If rows already exist, collapsing runs at once; otherwise it waits for the
                    // first RowCountChanged event.
                    if (grid.RowCount > 0)
                        collapser.handler(null, EventArgs.Empty);
                    else
                        grid.RowCountChanged += collapser.handler;
                }
                if (sortedColumns.Any())
                {
                    // This snapshot of the current sort entries is taken before any saved entries
                    // are added.
                    GridColumnSortInfo[] exsortinfo = (grid.SortInfo.OfType<GridColumnSortInfo>()).ToArray();

                    foreach (var gridColumnSortInfo in sortedColumns)
                    {
                        // Despite its name, this flag is true when an existing entry for the same
                        // field was found and updated in place. New entries are added only when no
                        // match was found. Sorts that are not in the saved list stay in effect.
                        bool willAddNewSortInfo = false;
                        foreach (GridColumnSortInfo existingSortInfo in exsortinfo)
                        {
                            if (gridColumnSortInfo.Column.FieldName.Equals(existingSortInfo.Column.FieldName))
                            {
                                existingSortInfo.SortOrder = gridColumnSortInfo.SortOrder;
                                willAddNewSortInfo = true;
                                break;
                            }
                        }
                        if (!willAddNewSortInfo)
                        {
                            grid.SortInfo.Add(gridColumnSortInfo);
                        }
                    }
                }
            }
            finally
            {
                grid.EndUpdate();
            }
        }

        /// <summary>
        /// Holds the saved collapsedRow elements until the view has rows to match them against.
        /// </summary>
        private class RowCollapser
        {
            public GridView Grid;
            public XElement[] CollapsedRows;

            public void handler(object sender, EventArgs e)
            {
                // Calls that arrive while the view is still empty are ignored, so the handler
                // remains subscribed until rows appear.
                if (Grid.RowCount > 0)
                {
                    // Unsubscribing first makes the collapse run at most once per restore.
                    Grid.RowCountChanged -= handler;
                    Action collapse = () =>
                    {
                        // All groups are expanded first, so only the saved rows end up collapsed,
                        // whatever state the view was in before.
                        Grid.ExpandAllGroups();
                        CollapseRows(Grid, CollapsedRows);
                    };
                    var grid = Grid as IMineSchedGridView;
                    var control = Grid.GridControl as IMineSchedGridControl;
                    // When the view implements IMineSchedGridView and its control has not been
                    // shown, or is not an IMineSchedGridControl, the collapse is handed to
                    // SetInitAction instead of running now.
                    if (grid != null &&
                        (control == null || !control.HasBeenShown))
                    {
                        grid.SetInitAction(collapse);
                    }
                    else
                    {
                        collapse();
                    }
                }
            }
        }

        private static void CollapseRows(GridView grid, XElement[] collapsedRows)
        {
            var columns = grid.Columns.OfType<GridColumn>().OrderBy(c => c.VisibleIndex).ToArray();
            // Grouped columns are taken from the view's current state, which the restore has
            // already set.
            var groupedColumns = columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToArray();
            // The loop runs bottom-up because collapsing a group removes its child rows from the
            // visible positions. Going downward would shift the indexes of rows not yet visited.
            for (int i = grid.RowCount - 1; i >= 0; i--)
            {
                int row = grid.GetVisibleRowHandle(i);
                bool isGroup = grid.IsGroupRow(row);
                if (!isGroup || !ShouldCollapseRow(grid, row, groupedColumns, collapsedRows)) continue;
                grid.CollapseGroupRow(row);
            }
        }

        private static bool ShouldCollapseRow(GridView grid, int rowHandle, GridColumn[] groupedColumns, XElement[] collapsedRows)
        {
            int rowLevel = grid.GetRowLevel(rowHandle);
            foreach (var rowElement in collapsedRows)
            {
                var values = GetColumnValuesFromXML(rowElement);
                // A saved row matches only at the same depth: a level 0 row needs exactly one
                // stored value, a level 1 row two, and so on.
                if (rowLevel + 1 != values.Count || !RowHasValues(grid, rowHandle, groupedColumns, values)) continue;
                return true;
            }
            return false;
        }

        private static bool RowHasValues(GridView grid, int rowHandle, GridColumn[] groupedColumns, Dictionary<string, string> values)
        {
            // The text for the first values.Count grouped columns is built the same way as when
            // the layout was saved, so plain string equality is used to compare.
            string[] text = GridHelper.GetCellValuesText(grid, groupedColumns, values.Count, rowHandle);
            for (int i = 0; i < values.Count; i++)
            {
                string value;
                // A grouped field with no stored value counts as a mismatch, as does a differing
                // value.
                if (!(values.TryGetValue(groupedColumns[i].FieldName, out value) &&
                  value == text[i])) return false;
            }
            return true;
        }
        private static Dictionary<string, string> GetColumnValuesFromXML(XElement c)
        {
            var dict = new Dictionary<string, string>();
            foreach (var x in c.Elements("column"))
            {
                var field = x.Attribute("field").Value;
                var value = x.Value;
                // If a field appears twice in one collapsedRow, the later value replaces the
                // earlier one.
                dict[field] = value;
            }
            return dict;
        }
        #endregion
    }
}
