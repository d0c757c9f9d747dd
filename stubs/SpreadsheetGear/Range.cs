// Stand-in for SpreadsheetGear (not served here): a range, one or more blocks of cells of a worksheet, with
// the values, formulas, formats and editing operations the program's code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    internal sealed class Range : IRange
    {
        public Range(Worksheet sheet, Rect area) : this(sheet, new List<Rect> { area }) { }

        public Range(Worksheet sheet, List<Rect> areas)
        {
            Sheet = sheet;
            Areas = areas;
        }

        internal Worksheet Sheet { get; private set; }
        internal List<Rect> Areas { get; private set; }
        internal Rect First { get { return Areas[0]; } }

        public IWorkbookSet WorkbookSet { get { return Sheet.Book.Set; } }
        public IWorksheet Worksheet { get { return Sheet; } }

        #region Finding ranges

        public IRange this[int row, int column]
        {
            get { return Relative(row, column, row, column); }
        }

        public IRange this[int row1, int column1, int row2, int column2]
        {
            get { return Relative(row1, column1, row2, column2); }
        }

        /// <summary>An address such as "B2:D9", "L:L" or "Sheet1!A1" (counted from this range's top left), or a name.</summary>
        public IRange this[string address]
        {
            get
            {
                var found = Resolve(Sheet, address);
                if (found == null || (First.R1 == 0 && First.C1 == 0)) return found;
                // Only a plain address counts from this range; a sheet's address or a name stands where it is.
                if (address.IndexOf('!') >= 0 || SplitAreas(address.Trim().TrimStart('=')).Any(p => A1.ParseArea(p) == null)) return found;
                return new Range(Sheet, found.Areas.Select(a => Clip(a.Offset(First.R1, First.C1))).ToList());
            }
        }

        /// <summary>Finds an address or a name on a sheet: "A1:B2", "A1,C3", "'Sheet 2'!A1", "[Book1]Sheet1!A1" or "list_1".</summary>
        internal static Range Resolve(Worksheet context, string address)
        {
            if (string.IsNullOrWhiteSpace(address) || resolveDepth > 16) return null;
            resolveDepth++;
            try
            {
                return ResolveParts(context, address);
            }
            finally
            {
                resolveDepth--;
            }
        }

        /// <summary>How deep names referring to names go, so a name that comes back to itself ends.</summary>
        [ThreadStatic]
        private static int resolveDepth;

        private static Range ResolveParts(Worksheet context, string address)
        {
            address = address.Trim().TrimStart('=');
            var areas = new List<Rect>();
            Worksheet target = null;
            foreach (string part in SplitAreas(address))
            {
                string book, sheetName, area;
                A1.SplitReference(part, out book, out sheetName, out area);
                Worksheet sheet = context;
                if (sheetName != null)
                {
                    Workbook wb = book == null ? context.Book : context.Book.Set.FindWorkbook(book);
                    sheet = wb == null ? null : wb.FindSheet(sheetName);
                    if (sheet == null) return null;
                }
                var rect = A1.ParseArea(area);
                if (rect == null)
                {
                    if (areas.Count > 0 || sheetName != null) return null;
                    var name = Names.Find(context.Book, context, area);
                    return name == null ? null : name.RefersToRangeInternal;
                }
                if (target != null && target != sheet) return null;
                target = sheet;
                areas.Add(rect.Value);
            }
            return areas.Count == 0 ? null : new Range(target, areas);
        }

        private static IEnumerable<string> SplitAreas(string address)
        {
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < address.Length; i++)
            {
                if (address[i] == '\'') quoted = !quoted;
                else if (address[i] == ',' && !quoted)
                {
                    yield return address.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return address.Substring(start);
        }

        private Range Relative(int row1, int column1, int row2, int column2)
        {
            var r = new Rect(First.R1 + row1, First.C1 + column1, First.R1 + row2, First.C1 + column2);
            if (r.R1 < 0 || r.C1 < 0 || r.R2 >= WorkbookSet.MaxRows || r.C2 >= WorkbookSet.MaxColumns)
                throw new ArgumentOutOfRangeException("row", "The cells asked for lie outside the worksheet.");
            return new Range(Sheet, r);
        }

        private static Rect Clip(Rect r)
        {
            return new Rect(Math.Max(0, r.R1), Math.Max(0, r.C1), Math.Min(SpreadsheetGear.WorkbookSet.RowLimit - 1, r.R2), Math.Min(SpreadsheetGear.WorkbookSet.ColumnLimit - 1, r.C2));
        }

        public IRange Cells { get { return this; } }
        public IRange Rows { get { return this; } }
        public IRange Columns { get { return this; } }

        public IRange EntireRow
        {
            get { return new Range(Sheet, Areas.Select(a => new Rect(a.R1, 0, a.R2, WorkbookSet.MaxColumns - 1)).ToList()); }
        }

        public IRange EntireColumn
        {
            get { return new Range(Sheet, Areas.Select(a => new Rect(0, a.C1, WorkbookSet.MaxRows - 1, a.C2)).ToList()); }
        }

        /// <summary>Like pressing End then Right: the end of the run of filled cells, or the next filled cell, or the last column.</summary>
        public IRange EndRight
        {
            get
            {
                int r = First.R1, c = First.C1, last = WorkbookSet.MaxColumns - 1;
                Func<int, bool> filled = col => { var cell = Sheet.GetCell(r, col); return cell != null && !cell.IsEmpty; };
                if (c < last && filled(c) && filled(c + 1))
                {
                    while (c < last && filled(c + 1)) c++;
                }
                else
                {
                    var next = Sheet.StoredCells(new Rect(r, c + (c < last ? 1 : 0), r, last)).FirstOrDefault(t => !t.Item3.IsEmpty && t.Item2 > c);
                    c = next != null ? next.Item2 : last;
                }
                return new Range(Sheet, new Rect(r, c, r, c));
            }
        }

        public IRange MergeArea
        {
            get
            {
                foreach (var m in Sheet.Merged)
                    if (m.Contains(First.R1, First.C1)) return new Range(Sheet, m);
                return new Range(Sheet, new Rect(First.R1, First.C1, First.R1, First.C1));
            }
        }

        public int Row { get { return First.R1; } }
        public int Column { get { return First.C1; } }
        public int RowCount { get { return First.Rows; } }
        public int ColumnCount { get { return First.Columns; } }

        public string Address { get { return GetAddress(true, true, ReferenceStyle.A1, false, null); } }

        public string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo)
        {
            // This stub ignores referenceStyle and relativeTo, so the address is always in A1
            // style; SpreadsheetGear gives R1C1 style text when ReferenceStyle.R1C1 is asked for.
            string areas = string.Join(",", Areas.Select(a => A1.Address(a, rowAbsolute, columnAbsolute)).ToArray());
            if (!external) return areas;
            return QualifiedPrefix(Sheet, true) + "!" + areas;
        }

        /// <summary>"Sheet1", "'My sheet'" or "[Book1]Sheet1", quoted as a reference needs.</summary>
        internal static string QualifiedPrefix(Worksheet sheet, bool withBook)
        {
            if (!withBook) return A1.QuoteSheet(sheet.Name);
            string plain = "[" + sheet.Book.Name + "]" + sheet.Name;
            string quoted = A1.QuoteSheet(sheet.Book.Name + sheet.Name);
            return quoted.StartsWith("'") ? "'" + plain.Replace("'", "''") + "'" : plain;
        }

        public IRange Offset(int rowOffset, int columnOffset)
        {
            var moved = Areas.Select(a => a.Offset(rowOffset, columnOffset)).ToList();
            if (moved.Any(a => a.R1 < 0 || a.C1 < 0 || a.R2 >= WorkbookSet.MaxRows || a.C2 >= WorkbookSet.MaxColumns))
                throw new ArgumentOutOfRangeException("rowOffset", "The offset range lies outside the worksheet.");
            return new Range(Sheet, moved);
        }

        /// <summary>The cells in both ranges; null when they share none.</summary>
        public IRange Intersect(IRange range)
        {
            var other = range as Range;
            if (other == null || other.Sheet != Sheet) return null;
            var parts = new List<Rect>();
            foreach (var a in Areas)
                foreach (var b in other.Areas)
                {
                    var i = a.Intersect(b);
                    if (i != null) parts.Add(i.Value);
                }
            return parts.Count == 0 ? null : new Range(Sheet, parts);
        }

        public IRange Union(IRange range)
        {
            var other = range as Range;
            if (other == null) return this;
            if (other.Sheet != Sheet) throw new ArgumentException("Ranges on different worksheets cannot be joined.");
            // Blocks that meet along a whole side become one block, so a title and the data under it make one range.
            var areas = new List<Rect>();
            foreach (var area in Areas.Concat(other.Areas))
            {
                var next = area;
                int i;
                while ((i = areas.FindIndex(a => Joinable(a, next))) >= 0)
                {
                    var a = areas[i];
                    areas.RemoveAt(i);
                    next = new Rect(Math.Min(a.R1, next.R1), Math.Min(a.C1, next.C1), Math.Max(a.R2, next.R2), Math.Max(a.C2, next.C2));
                }
                areas.Add(next);
            }
            return new Range(Sheet, areas);
        }

        private static bool Joinable(Rect a, Rect b)
        {
            if (a.Contains(b) || b.Contains(a)) return true;
            if (a.C1 == b.C1 && a.C2 == b.C2) return a.R2 + 1 >= b.R1 && b.R2 + 1 >= a.R1;
            if (a.R1 == b.R1 && a.R2 == b.R2) return a.C2 + 1 >= b.C1 && b.C2 + 1 >= a.C1;
            return false;
        }

        /// <summary>The cells of this range not in <paramref name="range"/>; null when none are left.</summary>
        public IRange Subtract(IRange range)
        {
            var other = range as Range;
            if (other == null || other.Sheet != Sheet) return this;
            IEnumerable<Rect> left = Areas;
            foreach (var b in other.Areas)
                left = left.SelectMany(a => a.Minus(b)).ToList();
            var parts = left.ToList();
            return parts.Count == 0 ? null : new Range(Sheet, parts);
        }

        #endregion

        #region Values

        /// <summary>
        /// One cell's value: null, a double, a string, a bool or an error; for several cells, an object[,]. Setting
        /// a string that starts with '=' enters it as a formula; numbers become doubles, dates their serial numbers.
        /// </summary>
        public object Value
        {
            get
            {
                if (First.CellCount == 1) return Sheet.GetValue(First.R1, First.C1);
                var values = new object[First.Rows, First.Columns];
                foreach (var item in Sheet.StoredCells(First))
                    values[item.Item1 - First.R1, item.Item2 - First.C1] = Sheet.GetValue(item.Item1, item.Item2);
                return values;
            }
            set
            {
                var block = value as object[,];
                if (block != null)
                {
                    for (int r = 0; r < block.GetLength(0) && r < First.Rows; r++)
                        for (int c = 0; c < block.GetLength(1) && c < First.Columns; c++)
                            SetCellValue(First.R1 + r, First.C1 + c, block[r, c]);
                    return;
                }
                ForEachCell(true, (r, c) => SetCellValue(r, c, value));
            }
        }

        private void SetCellValue(int row, int column, object value)
        {
            var text = value as string;
            if (text != null)
            {
                if (text.Length > 1 && text[0] == '=') Sheet.SetValue(row, column, null, text);
                else Sheet.SetValue(row, column, text.Length == 0 ? null : text, null);
                return;
            }
            if (value is DateTime)
            {
                Sheet.SetValue(row, column, ((DateTime)value).ToOADate(), null);
                if (Sheet.GetFormat(row, column).NumberFormat == CellFormat.General)
                    Sheet.ChangeFormat(new Rect(row, column, row, column), f => f.NumberFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                return;
            }
            Sheet.SetValue(row, column, ToCellValue(value), null);
        }

        internal static object ToCellValue(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is bool || value is double || value is CellError) return value;
            if (value is string) return ((string)value).Length == 0 ? null : value;
            if (value is DateTime) return ((DateTime)value).ToOADate();
            if (value is TimeSpan) return ((TimeSpan)value).TotalDays;
            if (value is IConvertible && !(value is char) && !(value is Enum))
            {
                try { return Convert.ToDouble(value, CultureInfo.InvariantCulture); }
                catch (FormatException) { }
                catch (InvalidCastException) { }
            }
            return value.ToString();
        }

        /// <summary>The formula of the top left cell, or its constant as typed; setting it parses the text as typed in a cell.</summary>
        public string Formula
        {
            get
            {
                var cell = Sheet.GetCell(First.R1, First.C1);
                if (cell == null || cell.IsEmpty) return "";
                if (cell.Formula != null) return cell.Formula;
                return FormatText.EntryText(cell.Value);
            }
            set { ForEachCell(true, (r, c) => Enter(Sheet, r, c, value)); }
        }

        /// <summary>Puts text into a cell the way typing it does: a formula, a number, TRUE or FALSE, or text.</summary>
        internal static void Enter(Worksheet sheet, int row, int column, string text)
        {
            if (string.IsNullOrEmpty(text)) { sheet.SetValue(row, column, null, null); return; }
            if (text[0] == '=' && text.Length > 1) { sheet.SetValue(row, column, null, text); return; }
            if (text[0] == '\'') { sheet.SetValue(row, column, text.Substring(1), null); return; }
            double number;
            string trimmed = text.Trim();
            bool percent = trimmed.EndsWith("%");
            if (percent) trimmed = trimmed.Substring(0, trimmed.Length - 1);
            if (double.TryParse(trimmed, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
            {
                sheet.SetValue(row, column, percent ? number / 100 : number, null);
                if (percent && sheet.GetFormat(row, column).NumberFormat == CellFormat.General)
                    sheet.ChangeFormat(new Rect(row, column, row, column), f => f.NumberFormat = "0%");
                return;
            }
            if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase)) { sheet.SetValue(row, column, true, null); return; }
            if (string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase)) { sheet.SetValue(row, column, false, null); return; }
            sheet.SetValue(row, column, text, null);
        }

        /// <summary>The top left cell's value as shown, through its number format.</summary>
        public string Text
        {
            get { return FormatText.Display(Sheet.GetValue(First.R1, First.C1), Sheet.GetFormat(First.R1, First.C1)); }
        }

        public ValueType ValueType
        {
            get { return Cell.TypeOf(Sheet.GetValue(First.R1, First.C1)); }
        }

        /// <summary>Clears values, formats, merges and validation.</summary>
        public void Clear()
        {
            foreach (var a in Areas)
            {
                foreach (var item in Sheet.StoredCells(a)) Sheet.RemoveCell(item.Item1, item.Item2);
                if (a.IsEntireColumns && a.IsEntireRows)
                {
                    Sheet.DefaultFormat = new CellFormat();
                    Sheet.ColumnFormats.Clear();
                    Sheet.RowFormats.Clear();
                }
                else if (a.IsEntireColumns)
                {
                    for (int c = a.C1; c <= a.C2; c++) Sheet.ColumnFormats.Remove(c);
                }
                else if (a.IsEntireRows)
                {
                    for (int r = a.R1; r <= a.R2; r++) Sheet.RowFormats.Remove(r);
                }
                Sheet.Merged.RemoveAll(m => m.Intersect(a) != null);
            }
            new RangeValidation(this).Delete();
            Sheet.Version++;
        }

        public void ClearContents()
        {
            foreach (var a in Areas)
                foreach (var item in Sheet.StoredCells(a))
                    Sheet.SetValue(item.Item1, item.Item2, null, null);
        }

        /// <summary>Writes a table from this range's top left: its column names on the first row unless asked not to.</summary>
        public void CopyFromDataTable(DataTable dataTable, SetDataFlags flags)
        {
            int row = First.R1;
            if ((flags & SetDataFlags.NoColumnHeaders) == 0)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                    Sheet.SetValue(row, First.C1 + c, dataTable.Columns[c].ColumnName, null);
                row++;
            }
            foreach (DataRow dataRow in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    object value = dataRow[c];
                    if ((flags & SetDataFlags.AllText) != 0 && value != null && !(value is DBNull))
                        Sheet.SetValue(row, First.C1 + c, Convert.ToString(value, CultureInfo.CurrentCulture), null);
                    else
                        SetCellValue(row, First.C1 + c, value is DBNull ? null : value);
                }
                row++;
            }
        }

        /// <summary>Runs an action on every cell of the range, or, for a huge range, on its stored cells only.</summary>
        private void ForEachCell(bool includeEmpty, Action<int, int> action)
        {
            foreach (var a in Areas)
            {
                // A block of more than 200000 cells reaches the action only at its already stored
                // cells here. Setting Value or Formula on a whole column therefore leaves its
                // empty cells empty, whereas SpreadsheetGear, like Excel, fills every cell of the
                // range.
                if (includeEmpty && a.CellCount <= 200000)
                {
                    for (int r = a.R1; r <= a.R2; r++)
                        for (int c = a.C1; c <= a.C2; c++)
                            action(r, c);
                }
                else
                {
                    foreach (var item in Sheet.StoredCells(a)) action(item.Item1, item.Item2);
                }
            }
        }

        #endregion

        #region Formats

        internal void ChangeFormat(Action<CellFormat> change)
        {
            foreach (var a in Areas) Sheet.ChangeFormat(a, change);
        }

        /// <summary>The setting shared by every cell of the range; defined is false when the cells differ.</summary>
        internal T Common<T>(Func<CellFormat, T> get, out bool defined)
        {
            defined = true;
            bool first = true;
            T result = default(T);
            foreach (var a in Areas)
                foreach (var f in Sheet.FormatsIn(a))
                {
                    T v = get(f);
                    if (first) { result = v; first = false; }
                    else if (!Equals(v, result)) { defined = false; return result; }
                }
            return result;
        }

        internal T TopLeftFormat<T>(Func<CellFormat, T> get)
        {
            return get(Sheet.GetFormat(First.R1, First.C1));
        }

        public string NumberFormat
        {
            get { bool defined; var f = Common(x => x.NumberFormat, out defined); return defined ? f : null; }
            set { ChangeFormat(f => f.NumberFormat = string.IsNullOrEmpty(value) ? CellFormat.General : value); }
        }

        public bool NumberFormatDefined
        {
            get { bool defined; Common(x => x.NumberFormat, out defined); return defined; }
        }

        public HAlign HorizontalAlignment
        {
            get { return TopLeftFormat(f => f.Alignment); }
            set { ChangeFormat(f => f.Alignment = value); }
        }

        public bool HorizontalAlignmentDefined
        {
            get { bool defined; Common(x => x.Alignment, out defined); return defined; }
        }

        public bool Locked
        {
            get { return TopLeftFormat(f => f.Locked); }
            set { ChangeFormat(f => f.Locked = value); }
        }

        /// <summary>Whether the range's rows (for whole rows) or columns are hidden.</summary>
        public bool Hidden
        {
            get
            {
                if (First.IsEntireRows && !First.IsEntireColumns)
                    return Enumerable.Range(First.R1, First.Rows).All(Sheet.HiddenRows.Contains);
                return Enumerable.Range(First.C1, First.Columns).All(Sheet.HiddenColumns.Contains);
            }
            set
            {
                foreach (var a in Areas)
                {
                    bool rows = a.IsEntireRows && !a.IsEntireColumns;
                    var set = rows ? Sheet.HiddenRows : Sheet.HiddenColumns;
                    for (int i = rows ? a.R1 : a.C1; i <= (rows ? a.R2 : a.C2); i++)
                        if (value) set.Add(i); else set.Remove(i);
                }
                Sheet.Version++;
            }
        }

        /// <summary>The width of the first column, in characters.</summary>
        public double ColumnWidth
        {
            get { return Sheet.GetColumnWidth(First.C1); }
            set
            {
                foreach (var a in Areas)
                    for (int c = a.C1; c <= a.C2; c++) Sheet.ColumnWidths[c] = Math.Max(0, Math.Min(255, value));
                Sheet.Version++;
            }
        }

        /// <summary>Sizes each column of the range to its widest shown text.</summary>
        public void AutoFit()
        {
            foreach (var a in Areas)
            {
                var widest = new Dictionary<int, double>();
                foreach (var item in Sheet.StoredCells(a))
                {
                    if (item.Item3.IsEmpty || Sheet.Merged.Any(m => m.Contains(item.Item1, item.Item2) && m.Columns > 1)) continue;
                    var format = Sheet.GetFormat(item.Item1, item.Item2);
                    // The width is estimated from the shown text's length, the font size and
                    // boldness rather than measured from the font, as SpreadsheetGear's AutoFit
                    // does. For example, 12 characters at size 10, not bold, give 12 × 10 / 10 ×
                    // 1.0 + 1 = 13.
                    double width = FormatText.Display(Sheet.GetValue(item.Item1, item.Item2), format).Length * format.FontSize / 10.0 * (format.Bold ? 1.1 : 1.0) + 1;
                    double old;
                    if (!widest.TryGetValue(item.Item2, out old) || width > old) widest[item.Item2] = width;
                }
                for (int c = a.C1; c <= a.C2 && c < WorkbookSet.MaxColumns; c++)
                {
                    double width;
                    if (widest.TryGetValue(c, out width)) Sheet.ColumnWidths[c] = Math.Min(255, width);
                    else if (a.Columns <= 1024) Sheet.ColumnWidths.Remove(c);
                }
            }
            Sheet.Version++;
        }

        /// <summary>Whether any cell of the range is part of merged cells.</summary>
        public bool MergeCells
        {
            get { return Areas.Any(a => Sheet.Merged.Any(m => m.Intersect(a) != null)); }
        }

        public void UnMerge()
        {
            foreach (var a in Areas) Sheet.Merged.RemoveAll(m => m.Intersect(a) != null);
            Sheet.Version++;
        }

        public IFont Font { get { return new RangeFont(this); } }
        public IInterior Interior { get { return new RangeInterior(this); } }
        public IBorders Borders { get { return new RangeBorders(this); } }
        public IValidation Validation { get { return new RangeValidation(this); } }

        #endregion

        #region Inserting, deleting and copying

        /// <summary>Inserts cells the size of the range: whole columns move right, whole rows down, and other blocks
        /// move down when wider than tall, else right.</summary>
        public void Insert()
        {
            Sheet.InsertCells(First, ShiftsSideways(First));
        }

        public void Delete()
        {
            Sheet.DeleteCells(First, ShiftsSideways(First));
        }

        private static bool ShiftsSideways(Rect a)
        {
            if (a.IsEntireColumns) return !a.IsEntireRows;
            if (a.IsEntireRows) return false;
            return a.Rows >= a.Columns;
        }

        public void Copy(IRange destination)
        {
            Copy(destination, PasteType.All, PasteOperation.None, false, false);
        }

        public void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
        {
            var target = destination as Range;
            if (target == null) throw new ArgumentNullException("destination");
            // pasteOperation is never passed on, so Add, Subtract, Multiply and Divide paste as
            // None does here. SpreadsheetGear instead combines the copied numbers with those
            // already in the destination.
            RangeCopy.Copy(this, target, pasteType, skipBlanks, transpose);
        }

        #endregion

        public override string ToString() { return GetAddress(true, true, ReferenceStyle.A1, true, null); }
    }
}
