/*
 * Works out and applies display formats for DevExpress report grids from the DataTable behind
 * them, matching grid columns or vertical-grid rows to table columns by FieldName. For a GridView,
 * GetStandardColumnFormats first picks a ColumnFormat for each column from the table column's name
 * and type. ApplyStandardGridReportFormatting then turns each choice into a DisplayFormat, wraps
 * headers, splits captions onto two lines and best-fits. A VGridControl is classified and
 * formatted in a single pass over its rows, and its record width is then set from measured cell
 * text. For double data, the number of decimals comes from the largest value in the column, read
 * through GetColumnValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using System.Drawing;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.UI.Core.DX
{
    using Graphics = System.Drawing.Graphics;

    /// <summary>
    /// A wide set of extension methods to make standard report formatting much simpler.
    /// </summary>
    public static class ReportFormattingHelper
    {
        /// <summary>
        /// Picks which branch of ApplyStandardGridReportFormatting formats a column. None, which
        /// has no case there, leaves DisplayFormat untouched, but the header still wraps and the
        /// caption is still split.
        /// </summary>
        [NonLocalised]
        public enum ColumnFormat
        {
            None,
            Real3DP,
            RealDPFromRange,
            SpecialPeriodNo,
            SpecialPercentMined,
            Integer,
            Real1DP
        }

        /// <summary>
        /// Every GridColumn gets an entry, defaulting to None, and it stays None when the table has
        /// no column for its FieldName. The name checks run before the type check, so a double
        /// column named "Fraction Mined" gets a percentage format and not variable precision.
        /// Real3DP, Integer and Real1DP are never chosen here; they only come from a dictionary a
        /// caller builds for the other overload.
        /// </summary>
        public static IDictionary<GridColumn, ColumnFormat> GetStandardColumnFormats(this GridView view, DataTable dataTable)
        {
            Dictionary<GridColumn, ColumnFormat> result = new Dictionary<GridColumn, ColumnFormat>();

            foreach (GridColumn gridCol in view.Columns.OfType<GridColumn>())
            {
                result[gridCol] = ColumnFormat.None;
                DataColumn c = dataTable.Columns[gridCol.FieldName];
                if (c != null)
                {
                    // is this the period number - if so, a special format is required
                    if (c.ColumnName == "Period Number")
                        result[gridCol] = ColumnFormat.SpecialPeriodNo;
                    else
                        if (c.ColumnName == "Fraction Mined")
                            result[gridCol] = ColumnFormat.SpecialPercentMined;
                        else
                            if (c.DataType == typeof(double))
                                result[gridCol] = ColumnFormat.RealDPFromRange;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the output using a standard look and feel - useful when all you have is a basic grid.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="dataTable"></param>
        public static void ApplyStandardGridReportFormatting(this GridView view, DataTable dataTable)
        {
            // Classifies the columns, then applies the formats in one call.
            view.ApplyStandardGridReportFormatting(dataTable, view.GetStandardColumnFormats(dataTable));
        }

        /// <summary>
        /// Only columns listed in formats are touched, and any of those whose FieldName has no
        /// DataTable column are skipped entirely. A matched column has its header set to wrap and
        /// its caption replaced by the table column name split into at most two lines by
        /// SplitString. Best fit then measures only the first 100 rows.
        /// </summary>
        public static void ApplyStandardGridReportFormatting(this GridView view, DataTable dataTable, IDictionary<GridColumn, ColumnFormat> formats)
        {
            // apply a 'pretty' column header format
            view.ColumnPanelRowHeight = 40;

            foreach (GridColumn gridCol in formats.Keys.OfType<GridColumn>())
            {
                DataColumn c = dataTable.Columns[gridCol.FieldName];
                if (c != null)
                {
                    // Apply column header format
                    gridCol.ApplyStandardColumnHeaderFormat();
                    switch (formats[gridCol])
                    {
                        case ColumnFormat.SpecialPeriodNo:
                            ApplyStandardPeriodNumberColumnFormat(gridCol);
                            break;
                        case ColumnFormat.SpecialPercentMined:
                            gridCol.ApplyPercentageRealDataColumnFormat();
                            break;
                        case ColumnFormat.RealDPFromRange:
                            // transfer over the data, and get the max value
                            IEnumerable<double?> columnValues = GetColumnValues<double?>(dataTable, c);
                            gridCol.ApplyVariablePrecisionRealDataColumnFormat(columnValues);
                            break;
                        case ColumnFormat.Real3DP:
                            gridCol.ApplyRealDataFixedColumnFormat();
                            break;
                        case ColumnFormat.Integer:
                            gridCol.DisplayFormat.FormatType = FormatType.Numeric;
                            gridCol.DisplayFormat.FormatString = "N0";
                            break;
                        case ColumnFormat.Real1DP:
                            gridCol.DisplayFormat.FormatType = FormatType.Numeric;
                            gridCol.DisplayFormat.FormatString = "N1";
                            break;
                    }

                    // split the caption onto two lines
                    gridCol.Caption = string.Join(Environment.NewLine, SplitString(c.ColumnName, 2));
                }
            }

            // restrict best fit to 100 rows only
            view.BestFitMaxRowCount = 100;
            // best fit columns
            view.BestFitColumns();
        }

        /// <summary>
        /// Each row is matched to a table column by FieldName, and unmatched rows are left alone. A
        /// double column named "Period Number" first gets variable precision, which is then
        /// overwritten with f0, and the row is moved to index 0. Afterwards BestFitColumns sets the
        /// record width, and the control's own BestFit runs.
        /// </summary>
        public static void ApplyStandardVertGridReportFormatting(this VGridControl vertGrid, DataTable dataTable)
        {
            for (int r = 0; r < vertGrid.Rows.Count; r++)
            {
                BaseRow row = vertGrid.Rows[r];
                DataColumn col = dataTable.Columns[row.Properties.FieldName];
                if (col != null)
                {
                    // variable precision on real data
                    if (col.DataType == typeof(double))
                    {
                        IEnumerable<double?> rowValues = GetColumnValues<double?>(dataTable, col);
                        ApplyVariablePrecisionRealDataVRowFormat(row, rowValues);
                    }
                    if (col.ColumnName == "Period Number")
                        ApplyStandardPeriodNumberVRowFormat(row);
                }
            }

            // fit columns
            BestFitColumns(vertGrid);
            // fit vertgrid
            vertGrid.BestFit();
        }

        
        public static void ApplyStandardColumnHeaderFormat(this GridColumn gridCol)
        {
            // allow column headers to wrap
            gridCol.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        }

        /// <summary>
        /// Sets the one RecordWidth shared by all records to the widest measured display text, plus
        /// 20 px, across every visible row and every record, with a 30 px floor. For example, a
        /// widest text of 47.6 px gives 20 + 47 = 67. If every text measures under 10 px, the width
        /// stays at 30. The cost grows as rows times records.
        /// </summary>
        public static void BestFitColumns(this VGridControl vertGrid)
        {
            // modified BestFit code:
            // get widest cell text + 20 pixels
            float width = 30;

            int recordCount = vertGrid.RecordCount;
            using (Graphics g = vertGrid.CreateGraphics())
            {
                foreach (BaseRow row in vertGrid.Rows)
                {
                    if (row.Visible)
                    {
                        Font stringFont = row.Appearance.Font;
                        for (int i = 0; i < recordCount; i++)
                        {
                            string text = vertGrid.GetCellDisplayText(row, i);
                            int w = 20 + (int)g.MeasureString(text, stringFont).Width;
                            if (w > width)
                                width = w;
                        }
                    }
                }
            }

            vertGrid.RecordWidth = (int)width;
        }


        /// <summary>
        /// Adds a three-decimal Sum to the column's own summary item and also registers the same
        /// sum as a group summary on the view.
        /// </summary>
        public static void AddSummaryItemForColumn(this GridView grid, GridColumn column)
        {
            column.SummaryItem.FieldName = column.FieldName;
            column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            column.SummaryItem.DisplayFormat = "{0:f3}";
            grid.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, column.FieldName, column, "{0:f3}");
        }

        /// <summary>
        /// "P" multiplies by 100, so a stored fraction of 0.25 shows as 25 percent, using the
        /// culture's default number of decimals.
        /// </summary>
        public static void ApplyPercentageRealDataColumnFormat(this GridColumn col)
        {
            col.DisplayFormat.FormatType = FormatType.Numeric;
            col.DisplayFormat.FormatString = "P";
        }

        public static void ApplyRealDataColumnFormat(this GridColumn column)
        {
            column.DisplayFormat.FormatType = FormatType.Numeric;
            // "N" uses the culture's default number of decimals and group separators.
            column.DisplayFormat.FormatString = "N";
        }

        public static void ApplyRealDataFixedColumnFormat(this GridColumn column)
        {
            column.DisplayFormat.FormatType = FormatType.Numeric;
            // This is a composite format, so values show with exactly three decimals and no group
            // separators.
            column.DisplayFormat.FormatString = "{0:f3}";
        }

        /// <summary>
        /// Only the largest value is used, so negative values never affect the chosen precision.
        /// For example, {-5000, 0.2} is judged by 0.2. If there are no values, or all of them are
        /// null, Max returns null and the existing format is kept. The decimal count comes from
        /// NumberFormatHelper with 3 passed as its second argument.
        /// </summary>
        public static void ApplyVariablePrecisionRealDataColumnFormat(this GridColumn gridCol, IEnumerable<double?> columnValues)
        {
            double? maxVal = columnValues.Max();

            if (maxVal.HasValue)
            {
                gridCol.DisplayFormat.FormatType = FormatType.Numeric;
                gridCol.DisplayFormat.FormatString = "N" + NumberFormatHelper.GetDecimalPlacesForValueScale(maxVal.Value, 3);
            }
        }
        /// <summary>
        /// This is the vertical-grid form of the column method above, and it writes to the row's
        /// Properties.Format.
        /// </summary>
        public static void ApplyVariablePrecisionRealDataVRowFormat(DevExpress.XtraVerticalGrid.Rows.BaseRow row, IEnumerable<double?> rowValues)
        {
            double? maxVal = rowValues.Max();

            if (maxVal.HasValue)
            {
                row.Properties.Format.FormatType = FormatType.Numeric;
                row.Properties.Format.FormatString = "N" + NumberFormatHelper.GetDecimalPlacesForValueScale(maxVal.Value, 3);
            }
        }

        /// <summary>
        /// Returns true for an Int32 column. For a Double column it returns true only when at least
        /// one non-null value exists and every one is whole: {2.0, 3.0, null} gives true, {2.5}
        /// gives false, and all nulls give false. A null table or any other data type gives false.
        /// </summary>
        public static bool ContainsIntDataValues(this DataTable table, string colName)
        {
            bool IntValues = false;
            if (table != null)
            {
                DataColumn col = table.Columns[colName];
                if (col.DataType == typeof(Int32))
                    IntValues = true;
                else
                    if (col.DataType == typeof(Double))
                    {
                        IEnumerable<double?> values = GetColumnValues<double?>(table, col).Distinct().Where(v => v.HasValue);
                        IntValues =
                            values.Any() &&
                            values.All(v => ((int)v.Value) == v.Value);
                    }
            }
            
            return IntValues;
        }

        /// <summary>
        /// Formats the period number column as a whole number, shown first and fixed at the left.
        /// </summary>
        /// <param name="gridCol"></param>
        private static void ApplyStandardPeriodNumberColumnFormat(GridColumn gridCol)
        {
            gridCol.DisplayFormat.FormatType = FormatType.Numeric;
            gridCol.DisplayFormat.FormatString = "f0";
            // Moving the column to the front and fixing it at the left keeps the period visible
            // during horizontal scrolling.
            gridCol.VisibleIndex = 0;
            gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
        }

        private static void ApplyStandardPeriodNumberVRowFormat(BaseRow row)
        {
            row.Properties.Format.FormatType = FormatType.Numeric;
            row.Properties.Format.FormatString = "f0";
            // Index 0 moves the row to the top of the vertical grid.
            row.Index = 0;
        }

        #region Internal methods

        /// <summary>
        /// Returns a filled list, which is empty when the table is null or lacks the column. OfType
        /// drops null entries here, unlike the DataColumn overload, which yields them.
        /// </summary>
        internal static IEnumerable<T> GetColumnValues<T>(DataTable table, string columnName)
        {
            List<T> result = new List<T>();
            if (table != null)
            {
                if (table.Columns.Contains(columnName))
                    result.AddRange(GetColumnValues<T>(table, table.Columns[columnName]).OfType<T>());
            }

            return result;
        }

        /// <summary>
        /// Lazily yields one value per row, including null for DBNull when T is nullable. It yields
        /// nothing when the column belongs to a different table.
        /// </summary>
        internal static IEnumerable<T> GetColumnValues<T>(DataTable table, DataColumn column)
        {
            if (table != null && column != null && column.Table == table)
            {
                foreach (DataRow row in table.Rows)
                    yield return row.Field<T>(column);
            }
        }

        /// <summary>
        /// Splits text at spaces into at most lines pieces of roughly equal length. "Fraction
        /// Mined" (14 chars, 2 lines) gives a target of 8: a space is found at index 8, giving
        /// "Fraction", and the last piece is the rest, "Mined". Text without spaces comes back as
        /// one piece, and an empty string gives an empty array.
        /// </summary>
        internal static string[] SplitString(string text, int lines)
        {
            List<string> result = new List<string>();
            int approxCharWidth = 1 + text.Length / lines;
            for (int i = 0; i < text.Length; )
            {
                // The last allowed piece, or a remainder shorter than the target, takes everything
                // that is left.
                if (result.Count + 1 >= lines || (i + approxCharWidth) >= text.Length)    // if better to stop splitting now
                {
                    result.Add(text.Substring(i));
                    i = text.Length;
                }
                else
                {
                    int lastSpaceLooked = text.LastIndexOf(' ', i + approxCharWidth);
                    // When no space lies after i within the target, the search moves forward to
                    // the next space, so a piece can run longer than the target.
                    if (lastSpaceLooked <= i)
                        lastSpaceLooked = text.IndexOf(' ', i + approxCharWidth);
                    if (lastSpaceLooked == -1)  // if no more spaces
                    {
                        result.Add(text.Substring(i));
                        i = text.Length;
                    }
                    else
                    {
                        result.Add(text.Substring(i, lastSpaceLooked - i));
                        // Skips the space itself so the next piece doesn't start with one.
                        i = lastSpaceLooked + 1;
                    }
                }
            }

            return result.ToArray();
        }
        #endregion
    }
}
