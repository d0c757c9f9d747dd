using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using SpreadsheetGear;

using MineSched.Model;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.Spreadsheet
{
    public static class IRangeExtensions
    {
        // Handles copying objects from c# to a spreadsheet, and vice versa, given a
        // range object (of the same length as objects) and a function which defines
        // the conversion, to and from.
        //
        // NOTE - The writing function must return a boolean, indicating if the row
        // of values in the spreadsheet should be forced to null (if false), or set
        // to the values returned by the function in the destination array.
        // (This is required due to 0's being used for null, sadly, so no automatic
        // converting is possible).
        //
        // NOTE - the reading function doesn't write values to the spreadsheet directly,
        // but instead it should return an array of objects to be written instead, as they
        // need type conversion. Also, the array passed will have all nulls in to start with,
        // so you don't need to initialise it yourself.
        public static void SetRowValues<TItem>(this IRange range, IEnumerable<TItem> items, Func<TItem, Object[], bool> writeFunc)
        {
            SetRowValues(range, items, writeFunc, null);
        }

        public static void SetRowValues<TItem>(this IRange range, IEnumerable<TItem> items, Func<TItem, Object[], bool> writeFunc, IProgressFeedback feedback)
        {
            // The item count must equal the row count exactly; items is enumerated more than once,
            // so a lazy sequence is re-run each time.
            if (items.Count() != range.RowCount) {
                throw new Exception("Wrong number of sheet rows, cannot read sheet data into row objects.");
            }
            if (feedback != null) {
                feedback.SetProgressRange(0, items.Count());
            }

            // Clearing first means rows for which writeFunc returns false, or null buffer entries,
            // end up empty.
            range.ClearContents();
            int rowIdx = 0;
            foreach (TItem item in items) {
                Object[] buffer = new Object[range.ColumnCount];
                if (writeFunc(item, buffer)) {
                    for (int c = 0; c < range.ColumnCount; ++c) {
                        if (buffer[c] != null) {
                            range[rowIdx, c].Value = WorkbookImportExport.StringToCellValue(buffer[c]);
                        }
                    }
                }
                // The row index advances for every item, so rejected items leave blank rows
                // in their own positions.
                rowIdx++;
                if (feedback != null && rowIdx % 100 == 0) {
                    feedback.Progress = rowIdx;
                }
            }
            if (feedback != null) {
                feedback.Progress = items.Count();
            }
        }

        public static void GetRowValues<TItem>(this IRange range, IList<TItem> destItems, Func<TItem, Object[], bool> readFunc)
        {
            GetRowValues(range, destItems, readFunc, null);
        }

        public static void GetRowValues<TItem>(this IRange range, IList<TItem> destItems, Func<TItem, Object[], bool> readFunc, IProgressFeedback feedback)
        {
            if (destItems.Count() != range.RowCount) {
                throw new Exception("Wrong number of sheet rows, cannot read sheet data into row objects.");
            }
            if (feedback != null) {
                feedback.SetProgressRange(0, destItems.Count());
            }

            for (int i = 0; i < range.RowCount; ++i) {
                Object[] buffer = new Object[range.ColumnCount];
                for (int c = 0; c < range.ColumnCount; ++c) {
                    // Reads the displayed text of each cell, so every buffer entry is a string
                    // shaped by the cell's number format.
                    buffer[c] = range[i, c].Text;
                }
                // The return value of readFunc is ignored here.
                readFunc(destItems[i], buffer);
                if (feedback != null && i % 100 == 0) {
                    feedback.Progress = i;
                }
            }

            if (feedback != null) {
                feedback.Progress = destItems.Count();
            }
        }

        public static void AutoSizeColumns(this IRange range, bool doNotShrink)
        {
            IRange columns = range.Columns;

            double[] oldWidths = null;

            if (doNotShrink) {
                // Save old sizes to compare after autofitting, so we don't shrink!
                oldWidths = new double[columns.ColumnCount];
                for (int i = 0; i < columns.ColumnCount; ++i) {
                    oldWidths[i] = columns[0, i].ColumnWidth;
                }
            }

            // Autofit all columns, for readability
            columns.AutoFit();


            if (doNotShrink) {
                // Fix up
                for (int i = 0; i < columns.ColumnCount; ++i) {
                    if (columns[0, i].ColumnWidth < oldWidths[i]) {
                        columns[0, i].ColumnWidth = oldWidths[i];
                    }
                }
            }
        }
 
        public static IRange AdjustRangeSize(this IRange range, int rowsDelta, int columnsDelta)
        {
            int startRow = range.Row;
            int startCol = range.Column;

            // New end is inclusive; e.g. a 3-row range at row 5 grown by 2 ends at 5+3+2-1 = 9. A
            // negative result flips the range to the other side of the start.
            int newEndRow = startRow + range.RowCount + rowsDelta - 1;
            int newEndCol = startCol + range.ColumnCount + columnsDelta - 1;

            int lowRow = Math.Min(startRow, newEndRow);
            int lowCol = Math.Min(startCol, newEndCol);

            int highRow = Math.Max(startRow, newEndRow);
            int highCol = Math.Max(startCol, newEndCol);
            return range.Worksheet.Cells[lowRow, lowCol, highRow, highCol];
        }

        public static IRange SetRangeSize(this IRange range, int rows, int columns)
        {
            // Zero cannot be expressed because the range always keeps at least its start cell.
            if (rows == 0 || columns == 0) {
                throw new ArgumentException("Cannot have a row or column argument of zero.");
            }
            // Handle differently specified rows/cols (the extra +2's, from cell flipping)
            if (rows < 0) { rows += 2; }
            if (columns < 0) { columns += 2; }

            int deltaRows = rows - range.RowCount;
            int deltaColumns = columns - range.ColumnCount;
            return AdjustRangeSize(range, deltaRows, deltaColumns);

        }

        // Gets the 'exclusive' maximum extent, i.e. the part of each spreadsheet that lies below/right
        // of this range (unless this range is at column/row MAX-1, in which case the returned range
        // will be the single cell of column-MAX or row-MAX of it's worksheet.
        public static IRange GrowRangeToMaxExtents(this IRange range)
        {
            // The last two arguments are used as end coordinates, the last row and column of the
            // sheet.
            return range.Worksheet.Cells[range.Row, range.Column, range.WorkbookSet.MaxRows - 1, range.WorkbookSet.MaxColumns - 1];
        }

        // Returns the range which encompasses this and another range, so it's top left
        // corner is the top left of the two ranges, and it's bottom right corner is the
        // bottom right of the two ranges, giving a fully enclosing rectangular range.
        public static IRange GetBoundingRange(this IRange range1, IRange range2)
        {
            IWorksheet sheet = range1.Worksheet;

            int left = Math.Min(range1.Column, range2.Column);
            // Rightmost column index of each range, i.e. its inclusive last column.
            int right = Math.Max(range1.Columns[0, range1.ColumnCount - 1].Column, range2.Columns[0, range2.ColumnCount - 1].Column);
            int top = Math.Min(range1.Row, range2.Row);
            int bottom = Math.Max(range1.Rows[range1.RowCount - 1, 0].Row, range2.Rows[range2.RowCount - 1, 0].Row);

            return sheet.Cells[top, left, bottom, right];
        }


        public static void ApplyOutsideBorder(this IRange range)
        {
            ApplyOutsideBorder(range, BorderWeight.Thin, Color.Black);
        }

        public static void ApplyOutsideBorder(this IRange range, BorderWeight lineWeight, Color color)
        {
            BordersIndex[] borderOptions = new BordersIndex[] { BordersIndex.EdgeLeft, BordersIndex.EdgeRight, BordersIndex.EdgeTop, BordersIndex.EdgeBottom };
            ApplyBorder(range, lineWeight, color, borderOptions);
        }

        public static void ApplyBorder(this IRange range, params BordersIndex[] borderOptions)
        {
            ApplyBorder(range, BorderWeight.Thin, Color.Black, borderOptions);
        }

        public static void ApplyBorder(this IRange range, BorderWeight lineWeight, Color color, BordersIndex[] borderOptions)
        {
            foreach (BordersIndex bOption in borderOptions) {
                IBorder border = range.Borders[bOption];
                border.LineStyle = LineStyle.Continous;
                border.Weight = lineWeight;
                border.Color = color;
            }
        }

        public static void RemoveAllBorders(this IRange range)
        {
            range.Borders.LineStyle = LineStyle.None;
        }

        public static void IncreaseDecimals(this IRange range)
        {
            if (range.NumberFormatDefined) {
                range.NumberFormat = IncreaseNumberFormatDecimals(range.NumberFormat);
            }
        }

        public static void DecreaseDecimals(this IRange range)
        {
            if (range.NumberFormatDefined) {
                range.NumberFormat = DecreaseNumberFormatDecimals(range.NumberFormat);
            }
        }

        public static void CopyRange(this IRange src, IRange destination, PasteOperation pasteOperation, bool skipBlanks, bool transpose, params PasteType[] pasteType)
        {
            foreach (PasteType pType in pasteType) {
                src.Copy(destination, pType, pasteOperation, skipBlanks, transpose);
            }
        }

        public static void CopyRange(this IRange src, IRange destination, int maxRows, PasteOperation pasteOperation, bool skipBlanks, bool transpose, params PasteType[] pasteType)
        {
            if (src.RowCount > maxRows) {
                // The end index maxRows is inclusive, so maxRows + 1 rows are kept.
                src = src.Cells[0, 0, maxRows, src.ColumnCount - 1];
            }
            if (destination.RowCount > maxRows) {
                destination = destination.Cells[0, 0, maxRows, destination.ColumnCount - 1];
            }
            CopyRange(src, destination, pasteOperation, skipBlanks, transpose, pasteType);
        }

        public static void SetFrozenCell(this IRange range)
        {
            IWorksheet sheet = range.Worksheet;
            int row = range.Row;
            int col = range.Column;

            // Scrolling back to the origin first makes the split land exactly above and left of
            // this cell.
            sheet.WindowInfo.ScrollRow = 0;
            sheet.WindowInfo.SplitRows = row;
            sheet.WindowInfo.ScrollColumn = 0;
            sheet.WindowInfo.SplitColumns = col;
            sheet.WindowInfo.FreezePanes = true;
        }

        public static IRange GetFrozenCell(this IWorksheet worksheet)
        {
            // With no frozen panes the top-left cell A1 is returned.
            if (worksheet.WindowInfo.FreezePanes) {
                int row = worksheet.WindowInfo.SplitRows;
                int col = worksheet.WindowInfo.SplitColumns;
                return worksheet.Range[row, col];
            }
            else {
                return worksheet.Range[0, 0];
            }
        }

        private static string IncreaseNumberFormatDecimals(string format)
        {
            return ChangeDecimals(format, AddDecimalsToFormatString);
        }

        private static string DecreaseNumberFormatDecimals(string format)
        {
            return ChangeDecimals(format, RemoveDecimalsFromFormatString);
        }

        // This should have the correct output in most situations. If there are no decimal
        // places, then either decimals or the decimals prefix are removed.
        private static string RemoveDecimalsFromFormatString(System.Text.RegularExpressions.Match m)
        {
            string retval = m.Value;

            int pos = m.Value.IndexOf('.');
            if (pos >= 0) {
                // More than one digit after the point: drop the last digit, e.g. "0.00" becomes
                // "0.0"; a single digit also drops the point, e.g. "0.0" becomes "0".
                if (pos + 2 < m.Value.Length) {
                    retval = m.Value.Substring(0, m.Value.Length - 1);
                }
                else /* Must be the last one */ {
                    retval = m.Value.Substring(0, m.Value.Length - 2);
                }
            }

            Console.WriteLine("Changed {0} to {1}", m.Value, retval);
            return retval;
        }

        private static string ChangeDecimals(string format, System.Text.RegularExpressions.MatchEvaluator func)
        {
            // "General" is treated as two decimals, so one increase gives "0.000".
            if (format == "General") {
                format = "0.00"; // Default SpreadsheetGear...
            }

            string[] splitInTwo = format.Split(';'); // Takes out /negative-format/ordinary-format, always has at least one element
            System.Text.RegularExpressions.Regex findInt = new System.Text.RegularExpressions.Regex(@"(([0#?,]*\.[0#?]*)|[0#?,]+)"); // Regex to find format specifiers that aren't literal inserts (in quotes)

            // Only the first two sections are rewritten; a third or fourth section split by ';'
            // passes through unchanged.
            if (splitInTwo.Length > 0) {
                splitInTwo[0] = findInt.Replace(splitInTwo[0], func);
            }
            if (splitInTwo.Length > 1) {
                splitInTwo[1] = findInt.Replace(splitInTwo[1], func);
            }

            string retval = string.Join(";", splitInTwo); // Combine and return
            Console.WriteLine("Changed {0} to {1}", format, retval);
            Console.WriteLine("------");
            return retval;
        }

        // This should have the correct output in most situations. If there are no decimal
        // places, then decimals are added AFTER the zero.
        private static string AddDecimalsToFormatString(System.Text.RegularExpressions.Match m)
        {
            string retval = m.Value;

            int pos = m.Value.IndexOf('.');
            if (pos >= 0) {
                // Always appends a digit; e.g. "#,##0" becomes "#,##0.0" and "0.0" becomes "0.00".
                retval = m.Value + "0";
            }
            else  {
                retval = m.Value + ".0";
            }

            Console.WriteLine("Changed {0} to {1}", m.Value, retval);
            return retval;
        }
    }
}
