/*
 * Spreadsheet helpers for the scheduling workbooks. They look up and create sheets, find a sheet's
 * populated extent, copy ranges, sheets and whole workbooks, unprotect the persistent sheets, and
 * dump a workbook to disk. Column validation is read from two rows above each sheet's title row, a
 * validation spec and a tooltip, and ValidationMaker turns these into input messages and drop-down
 * lists. Drop-down values live in columns of a "lists" sheet behind workbook names; values drawn
 * from dynamic lists are rewritten under the workbook set lock whenever those lists notify their
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System.Drawing;
using MineSched.Logic.IO.ExcelWorkbook;
using static MineSched.Model.AdvancedSettings;

namespace MineSched.Logic.Spreadsheet
{
    public static class WorkbookHelper
    {
        #region Fields

        public static readonly Color ReadOnlyCellBackColor = Color.FromArgb(227, 239, 255);
        public static readonly Color TitleCellBackColor = Color.FromArgb(153, 205, 255);

        public static readonly string RangeFormatCurrency = "_-$* #,##0.00_-;-$* #,##0.00_-;_-$* \" -\"??_-;_-@_-";
        public static readonly string RangeFormatPercent = "0%";
        public static readonly string RangeFormatPercentWith3Dp = "0.000%";
        public static readonly string RangeFormatNumber2Dp = "_-* #,##0.00_-;-* #,##0.00_-;_-* \" - \"??_-;_-@_-";
        public static readonly string RangeFormatNumber3Dp = "#,##0.000_ ;-#,##0.000";

        /// <summary>
        /// The paste types used for every whole-sheet and whole-workbook copy below.
        /// </summary>
        public static readonly PasteType[] StandardPasteParams = { PasteType.Formulas, PasteType.Formats, PasteType.Validation, PasteType.ExtendLists };

        /// <summary>
        /// Used by UnprotectWorkbook to lift protection from the persistent sheets.
        /// </summary>
        private static string WorksheetPassword = "minesched";
        #endregion

        #region Extension Methods

        /// <summary>
        /// Linear scan over the sheets, comparing names case-insensitively under the current
        /// culture.
        /// </summary>
        public static bool Contains(this IWorksheets sheets, string name)
        {
            foreach (IWorksheet worksheet in sheets)
            {
                if (worksheet.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the existing sheet when Contains matches; otherwise appends a new sheet and
        /// gives it the requested name.
        /// </summary>
        public static IWorksheet GetOrAdd(this IWorksheets sheets, string name)
        {
            if (sheets.Contains(name))
            {
                return sheets[name];
            }

            var sheet = sheets.Add();
            sheet.Name = name;
            return sheet;
        }

        public static DisposableWorkbook AsDisposable(this IWorkbook workbook)
        {
            return new DisposableWorkbook(workbook);
        }

        /// <summary>
        /// Finds the last row and then the last column holding a non-null value inside the used
        /// range, and returns the range from the used range's top-left cell to that corner. For
        /// example, a used range of B2:E10 whose last value sits in sheet row 8 and whose rightmost
        /// value is in column D gives B2:D8. Indexes are relative to the used range, so they are
        /// offset by its Row and Column when read through IValues.
        /// </summary>
        public static IRange GetSheetDataExtents(this IWorksheet sheet)
        {
            var wholeRange = sheet.UsedRange;
            var values = (IValues)sheet;

            int rowCount = wholeRange.RowCount;
            int colCount = wholeRange.ColumnCount;
            int maxRow = 0;
            int maxCol = 0;
            // Scans rows bottom-up and each row right to left, stopping at the first value found.
            // Because 0 also means "not found yet", a sheet whose only values are in its first
            // used row scans every cell and still ends with maxRow 0.
            for (int row = rowCount - 1; row >= 0 && maxRow == 0; row--)
            {
                for (int col = colCount - 1; col >= 0 && maxRow == 0; col--)
                {
                    var value = values[row + wholeRange.Row, col + wholeRange.Column];
                    if (value != null)
                    {
                        maxRow = row;
                    }
                }
            }

            // Only rows up to maxRow are checked, scanning columns from the right, so cells below
            // the last data row can't widen the result.
            for (int col = colCount - 1; col >= 0 && maxCol == 0; col--)
            {
                for (int row = maxRow; row >= 0 && maxCol == 0; row--)
                {
                    var value = values[row + wholeRange.Row, col + wholeRange.Column];
                    if (value != null)
                    {
                        maxCol = col;
                    }
                }
            }
            // When no cell holds a value, the result is just the used range's top-left cell.
            return wholeRange.Cells[0, 0, maxRow, maxCol];
        }

        /// <summary>
        /// Takes the category's default data range and trims it to one row per item while keeping
        /// all of its columns; for example, 5 items give rows 0 to 4 of the data range.
        /// </summary>
        public static IRange GetRangeToFitItems<T>(this IWorksheet sheet, Category category,
                                                   IList<T> items)
        {
            var info = WorkbookInfo.GetDefaultSheetInfo(category);
            var dataRange = sheet.Cells[info.DataRange];
            return dataRange.Cells[0, 0, items.Count - 1, dataRange.ColumnCount - 1];
        }

        /// <summary>
        /// Spans from the category's title range to targetRange, then widens that to the cell
        /// reached by EndRight from the last column of the top row. The result therefore covers the
        /// rows of targetRange across the full visible width of the title.
        /// </summary>
        public static IRange GetVisibleRangeWholeRow(this IWorksheet sheet, Category category, IRange targetRange)
        {
            var info = WorkbookInfo.GetDefaultSheetInfo(category);
            var titleRange = sheet.Cells[info.TitleRange];

            var boundingTitleRange = titleRange.GetBoundingRange(targetRange);
            var lastCol = boundingTitleRange[0, boundingTitleRange.ColumnCount - 1].EndRight;

            return boundingTitleRange.GetBoundingRange(lastCol);
        }

        /// <summary>
        /// The "lists" sheet holds the drop-down values and is created on first use.
        /// </summary>
        private static IWorksheet GetOrCreateListsSheet(IWorkbook workbook)
        {
            //create or get lists sheet
            IWorksheet sheet;
            if (!workbook.Worksheets.Contains("lists"))
            {
                sheet = workbook.Worksheets.Add();
                sheet.Name = "lists";
            }
            else
            {
                sheet = workbook.Worksheets["lists"];
            }
            return sheet;
        }

        /// <summary>
        /// One ValidationMaker serves every persistent and non-persistent sheet. Its list-column
        /// counter therefore keeps advancing across sheets, and a spec already named in the lists
        /// sheet is reused rather than written again.
        /// </summary>
        public static void SetupValidationForV6Workbook(IWorkbook workbook, IDynamicLists lists)
        {
            var listsSheet = GetOrCreateListsSheet(workbook);
            var maker = new ValidationMaker(listsSheet, lists);

            foreach (Category category in MineSched.Model.AdvancedSettings.PersistentSheets)
            {
                SetupValidationForV6Worksheet(workbook, WorkbookInfo.GetDefaultSheetInfo(category), maker);
            }
            foreach (Category category in MineSched.Model.AdvancedSettings.NonPersistentSheets)
            {
                SetupValidationForV6Worksheet(workbook, WorkbookInfo.GetDefaultSheetInfo(category), maker);
            }
        }

        /// <summary>
        /// Sheets missing from the workbook are skipped. For each data column, the cell two rows
        /// above the title gives the tooltip and the cell one row above gives the validation spec.
        /// Index is the absolute column, so data starting in column index 3 gives indexes 3, 4, and
        /// so on.
        /// </summary>
        private static void SetupValidationForV6Worksheet(IWorkbook workbook, WorksheetInfo sheetInfo, ValidationMaker maker)
        {
            var worksheet = workbook.Worksheets[sheetInfo.Name];
            if (worksheet != null)
            {
                var titleRange = worksheet.Cells[sheetInfo.TitleRange];
                var validationRange = titleRange.Offset(-1, 0);
                var tooltipRange = titleRange.Offset(-2, 0);

                var dataRange = worksheet.Cells[sheetInfo.DataRange];
                int columnOffset = dataRange[0, 0].Column;
                for (int i = 0; i < dataRange.ColumnCount; i++)
                {
                    var tooltip = tooltipRange[0, i];
                    var val = validationRange[0, i];

                    var colDef = new ColumnDefinition
                        {
                            Index = i+columnOffset,
                            ValidationString = val.Text,
                            TooltipString = tooltip.Text
                        };

                    SetupValidationForWorksheetColumn(worksheet, colDef, maker);
                }
            }
        }

        /// <summary>
        /// Entry point for a single column. It builds its own ValidationMaker, so the list-column
        /// counter starts again at -1 and AddList relies on skipping columns whose first cell is
        /// already filled.
        /// </summary>
        internal static void SetupValidationForWorksheetColumn(IWorksheet sheet, ColumnDefinition column,
                                                               IDynamicLists lists)
        {
            IWorksheet listsSheet = GetOrCreateListsSheet(sheet.Workbook);
            var maker = new ValidationMaker(listsSheet, lists);
            SetupValidationForWorksheetColumn(sheet, column, maker);
        }

        private static void SetupValidationForWorksheetColumn(IWorksheet sheet, ColumnDefinition column, ValidationMaker maker)
        {
            if(sheet != null)
            {     
                var columnRange = column.GetColumnRange(sheet);
                columnRange.Validation.Delete();
                // The whole column gets an input-only rule whose only purpose is to show the
                // tooltip as an input message; maker.Add then deletes and replaces the validation
                // on the data cells.
                columnRange.Validation.Add(ValidationType.InputOnly, ValidationAlertStyle.Information, ValidationOperator.Between, "", "");
                columnRange.Validation.InputMessage = column.TooltipString;

                maker.Add(column.ValidationString, column.GetDataRange(sheet));
            }
        }
        #endregion

        /// <summary>
        /// Limits the copy to the row count of the source sheet's populated extent from
        /// GetSheetDataExtents; the overload below takes the row limit directly.
        /// </summary>
        public static void CopyRange(this IWorksheet src, string srcRange, IWorksheet destination, string destRange, PasteOperation pasteOperation, bool skipBlanks, bool transpose, params PasteType[] pasteType)
        {
            int maxRows = GetSheetDataExtents(src).RowCount;
            src.Cells[srcRange].CopyRange(destination.Cells[destRange], maxRows, pasteOperation, skipBlanks, transpose, pasteType);
        }

        public static void CopyRange(this IWorksheet src, string srcRange, IWorksheet destination, string destRange, int maxRows, PasteOperation pasteOperation, bool skipBlanks, bool transpose, params PasteType[] pasteType)
        {
            src.Cells[srcRange].CopyRange(destination.Cells[destRange], maxRows, pasteOperation, skipBlanks, transpose, pasteType);
        }

        /// <summary>
        /// Copies every source sheet into dest by name, creating any that are missing. When
        /// removeUnknownDestSheets is set, dest sheets with no matching source name are deleted
        /// afterwards. ToList gathers them first so the worksheets collection isn't changed while
        /// it is being enumerated.
        /// </summary>
        public static void CopyWorkbook(IWorkbook source, IWorkbook dest, bool removeUnknownDestSheets)
        {
            foreach (IWorksheet sheet in source.Worksheets.OfType<IWorksheet>())
            {
                CopyWorksheet(sheet, dest, StandardPasteParams);
            }
            if (removeUnknownDestSheets)
            {
                var toDelete = dest.Worksheets.OfType<IWorksheet>().Where(w => !source.Worksheets.Contains(w.Name)).ToList();
                foreach (var sheet in toDelete)
                {
                    sheet.Delete();
                }
            }
        }

        /// <summary>
        /// For each persistent sheet, this lifts protection, unlocks all cells and makes the fill
        /// of the in-use data range transparent. An InvalidOperationException from Unprotect is
        /// ignored so the unlock and colour steps still run.
        /// </summary>
        internal static void UnprotectWorkbook(IWorkbook workbook)
        {
            if (workbook != null)
            {
                foreach (Category category in MineSched.Model.AdvancedSettings.PersistentSheets)
                {
                    var sheetInfo = WorkbookInfo.GetDefaultSheetInfo(category);
                    var sheet = sheetInfo.GetSheet(workbook);
                    try
                    {
                        sheet.Unprotect(WorksheetPassword);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    sheet.Cells.Locked = false;
                    var dataRange = sheetInfo.GetDataRangeInUse(workbook);
                    if (dataRange != null)
                    {
                        dataRange.Interior.Color = Color.Transparent;
                    }
                }
            }
        }

        /// <summary>
        /// Sheets for the given categories are copied by their viewable range, or whole when
        /// copyUserData is set. Every other source sheet counts as a user sheet and is copied only
        /// with copyUserData. The steps run in this order: empty user sheets are created in dest,
        /// category sheets are created and pasted, user sheet contents are pasted, and finally
        /// unmatched dest sheets are removed.
        /// </summary>
        public static void CopyWorkbook60(IWorkbook source, IWorkbook dest, bool copyUserData, bool removeUnknownDestSheets, IEnumerable<Category> categories)
        {
            IEnumerable<IWorksheet> v6Sheets = categories.Select(c => WorkbookInfo.GetDefaultSheetInfo(c).GetSheet(source));
            // Both queries are lazy, so v6Sheets is evaluated again each time userSheets is
            // enumerated. Except compares the worksheet objects themselves.
            IEnumerable<IWorksheet> userSheets = source.Worksheets.OfType<IWorksheet>().Except(v6Sheets);

            // make sure all the user sheets exist in the v6 workbook
            if(copyUserData)
            {
                foreach (IWorksheet sheet in userSheets)
                {
                    if (dest.Worksheets[sheet.Name] == null)
                    {
                        var destSheet = dest.Worksheets.Add();
                        destSheet.Name = sheet.Name;
                    }
                }
            }

            foreach (Category category in categories)
            {
                var v6SheetInfo = WorkbookInfo.GetDefaultSheetInfo(category);
                // make sure the old sheet exists or create it
                if (!dest.Worksheets.Contains(v6SheetInfo.Name))
                {
                    var newSheet = dest.Worksheets.Add();
                    newSheet.Name = v6SheetInfo.Name;
                }

                // The viewable range is read from each workbook's own sheet, so the destination
                // sheet has to exist before this line.
                var sourceRange = v6SheetInfo.GetViewableRange(source);
                var destRange = v6SheetInfo.GetViewableRange(dest);

                // when copying the user's data, copy the entire sheet
                if(copyUserData)
                {
                    sourceRange = sourceRange.Worksheet.Cells;
                    destRange = destRange.Worksheet.Cells;
                }

                sourceRange.CopyRange(destRange, PasteOperation.None, false, false, StandardPasteParams);
            }

            if(copyUserData)
            {
                //copy all the user sheets across
                foreach (IWorksheet sheet in userSheets)
                {
                    CopyWorksheet(sheet, dest, StandardPasteParams);
                }
            }

            if(removeUnknownDestSheets)
            {
                var toDelete = dest.Worksheets.OfType<IWorksheet>().Where(w => !source.Worksheets.Contains(w.Name)).ToList();
                foreach (var sheet in toDelete)
                {
                    sheet.Delete();
                }
            }
        }

        /// <summary>
        /// Creates the destination sheet when no sheet has exactly the same, case-sensitive name,
        /// then fetches it through the indexer and pastes all cells. Returns null when either
        /// argument is null.
        /// </summary>
        private static IWorksheet CopyWorksheet(IWorksheet sheet, IWorkbook dest, params PasteType[] pasteParams)
        {
            IWorksheet destSheet = null;
            if (sheet != null && dest != null)
            {
                if (!dest.Worksheets.OfType<IWorksheet>().Any(s => s.Name == sheet.Name))
                {
                    destSheet = dest.Worksheets.Add();
                    destSheet.Name = sheet.Name;
                }

                destSheet = dest.Worksheets[sheet.Name];
                sheet.Cells.CopyRange(destSheet.Cells, PasteOperation.None, false, false, pasteParams);
            }
            return destSheet;
        }

        /// <summary>
        /// True only when both marker sheets are present: "lists", and a properties sheet whose
        /// name matches case-insensitively once spaces are read as underscores.
        /// </summary>
        public static bool HasMineSchedWorkbookContent(IWorkbook workbook)
        {
            bool result = false;
            if (workbook != null)
            {
                var sheets = workbook.Worksheets.OfType<IWorksheet>();
                result = sheets.Any(sheet => sheet.Name.Equals("lists", StringComparison.InvariantCultureIgnoreCase));
                result &= sheets.Any(sheet => sheet.Name.Replace(' ', '_').Equals("minesched_workbook_properties", StringComparison.InvariantCultureIgnoreCase));
            }
            return result;
        }

        /// <summary>
        /// Unlike HasMineSchedWorkbookContent, either marker sheet on its own qualifies.
        /// </summary>
        public static bool IsMineSchedHiddenSheet(IWorksheet sheet)
        {
            return sheet != null 
                && sheet.Name != null 
                && (sheet.Name.Equals("lists", StringComparison.InvariantCultureIgnoreCase)
                || sheet.Name.Replace(' ', '_').Equals("minesched_workbook_properties", StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Does nothing unless the folder already exists. Sheet tabs are forced on only for the
        /// save and then restored to their earlier setting. Each sheet is also written to a CSV
        /// file named after it, overwriting any file of that name.
        /// </summary>
        public static void DebugDumpWorkbook(IWorkbook workbook, string folder)
        {
            if (Directory.Exists(folder))
            {
                bool wasDisplayingSheetTabs = workbook.WindowInfo.DisplayWorkbookTabs;
                workbook.WindowInfo.DisplayWorkbookTabs = true;
                workbook.SaveAs(Path.Combine(folder, "DumpedWorkbook.xls"), FileFormat.Excel8);
                workbook.WindowInfo.DisplayWorkbookTabs = wasDisplayingSheetTabs;

                foreach (IWorksheet sheet in workbook.Worksheets.OfType<IWorksheet>())
                {
                    var filename = Path.Combine(folder, string.Format("{0}.csv", sheet.Name));
                    using (var s = new StreamWriter(filename))
                    {
                        CSVWriter.WriteToCSV(sheet, s);
                    }
                }
            }
        }

        #region Named Lists

        /// <summary>
        /// Builds data validation from spec strings and keeps the drop-down values in columns of
        /// the lists sheet, each column exposed through a workbook name.
        /// </summary>
        private class ValidationMaker
        {
            /// <summary>
            /// Static, so it is shared by every maker: each distinct spec maps to list_1, list_2
            /// and so on in first-seen order, and the same spec gets the same name in any workbook.
            /// </summary>
            private static Dictionary<string, string> _Names = new Dictionary<string, string>();

            private IWorksheet _Sheet;
            /// <summary>
            /// The last lists-sheet column claimed by this maker; it starts at -1 so the first
            /// search begins at column 0.
            /// </summary>
            private int _lastValidationColumn;
            private IDynamicLists _Lists;

            public ValidationMaker(IWorksheet sheet, IDynamicLists lists)
            {
                _Sheet = sheet;
                _lastValidationColumn = -1;
                _Lists = lists;
            }

            /// <summary>
            /// A leading '#' marks the list as exclusive and is removed before matching. For
            /// example, "#a,b" gives an exclusive list of a and b, and "decimal" gives a
            /// warning-style check between -999,999,999 and 999,999,999. An empty spec gives no
            /// rule, and "boolean" always gives an exclusive list of blank, yes and no.
            /// </summary>
            public void Add(string type, IRange data)
            {
                data.Validation.Delete();

                bool exclusive = type.StartsWith("#");
                if (exclusive)
                {
                    type = type.Substring(1);
                }
                switch (type)
                {
                    case "decimal":
                        data.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Warning,
                                            ValidationOperator.Between, "-999999999", "999999999");
                        break;
                    case "":
                        /* no validation */
                        break;
                    case "boolean":
                        AddList(type, true, data, "", "yes", "no");
                        break;
                    default:
                        var parts = type.Split(',');
                        // The spec with '#' removed is the key for the name, so "#a,b" and "a,b"
                        // share one named list and differ only in how strictly the cells enforce
                        // it.
                        AddList(type, exclusive, data, parts);
                        break;
                }
            }

            internal static string NameSafe(string name)
            {
                if (!_Names.ContainsKey(name))
                {
                    _Names.Add(name, "list_" + (_Names.Count + 1));
                }
                return _Names[name];
            }

            /// <summary>
            /// When the lists sheet has no name for this spec yet, this claims the next column
            /// whose first cell is empty, fills it, and registers a listener so later changes to
            /// any referenced dynamic list rewrite that column. An existing name is reused as it
            /// is.
            /// </summary>
            public IName AddList(string type, bool exclusive, IRange data, params string[] rawValues)
            {
                string safeName = NameSafe(type);
                var name = _Sheet.Names[safeName];
                if(name == null)
                {
                    _lastValidationColumn++;
                    while (_Sheet.Cells[0, _lastValidationColumn].Value != null)
                    {
                        _lastValidationColumn++;
                    }
                    name = _Sheet.Names.Add(safeName, "");
                    var valCol = _lastValidationColumn;
                    var sheet = _Sheet;
                    var lists = _Lists;
                    SetValidationListValues(type, name, getActualValues(rawValues, lists), valCol, sheet);
                    // The lambda captures local copies of the column, sheet and lists rather than
                    // the fields. This keeps it writing to the column claimed here even after
                    // _lastValidationColumn moves on.
                    AddListenersForValues(rawValues, () => SetValidationListValues(type, name, getActualValues(rawValues, lists), valCol, sheet));
                }
                // Exclusive lists show an error on invalid entries and don't ignore blanks;
                // non-exclusive lists accept any value and still offer the drop-down.
                data.Validation.Add(ValidationType.List, ValidationAlertStyle.Stop, ValidationOperator.Between, "=" + name.Name, "");
                data.Validation.InCellDropdown = true;
                data.Validation.ShowError = exclusive;
                data.Validation.IgnoreBlank = !exclusive;

                return name;
            }

            /// <summary>
            /// Entries that start with '$' are expanded in place to the current items of that
            /// dynamic list, while other entries stay literal. For example, {"none", "$Areas"}
            /// gives "none" followed by each item of the Areas list.
            /// </summary>
            private static string[] getActualValues(string[] rawValues, IDynamicLists lists)
            {
                var builder = new List<string>();
                foreach (string rv in rawValues)
                {
                    if (rv.StartsWith("$"))
                    {
                        builder.AddRange(lists.GetList(rv.Substring(1)));
                    }
                    else
                    {
                        builder.Add(rv);
                    }
                }
                return builder.ToArray();
            }

            /// <summary>
            /// Row 0 of the column records the name and row 1 the spec, with values from row 2
            /// down. The range always has at least one row: Max(0, n-1)+2 ends at row 2 for 0 or 1
            /// values, and 3 values span rows 2 to 4.
            /// </summary>
            private static void SetValidationListValues(string type, IName name, string[] values, int column, IWorksheet sheet)
            {
                // The whole write runs under the workbook set lock; it runs both when the list is
                // first set up and later from the listener.
                using (var workbookLock = SpreadsheetLock.Lock(sheet.WorkbookSet))
                {
                    sheet.Cells[0, column].Value = name.Name;
                    sheet.Cells[1, column].Value = type;
                    var range = sheet.Cells[2, column, Math.Max(0, values.Length - 1) + 2, column];
                    // A one-cell range is written as a from:to pair of the same address; a longer
                    // range uses its address directly.
                    name.RefersTo = string.Format(range.RowCount == 1 ? "={0}:{0}" : "={0}", range.Address);
                    
                    for (int i = 0; i < values.Length; i++)
                    {
                        name.RefersToRange[i, 0].Value = values[i];
                    }
                }
            }

            /// <summary>
            /// Only entries starting with '$' register a listener, so a spec that refers to no
            /// dynamic list is never rewritten.
            /// </summary>
            private void AddListenersForValues(string[] rawValues, Action action)
            {
                foreach (string rawValue in rawValues)
                {
                    if (rawValue.StartsWith("$"))
                    {
                        string listName = rawValue.Substring(1);
                        _Lists.AddListListener(listName, action);
                    }
                }
            }
        }
        #endregion
    }
}
