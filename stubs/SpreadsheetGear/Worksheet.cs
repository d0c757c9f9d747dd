// Stand-in for SpreadsheetGear (not served here): a worksheet in memory. Cells are kept sparsely; formats
// can also sit on whole columns, whole rows and the sheet, the way spreadsheet files keep them.
using System;
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear.Advanced.Cells;

namespace SpreadsheetGear
{
    internal sealed class Worksheet : IWorksheet, IValues
    {
        /// <summary>Above this many cells a format change on a block that is not whole rows or columns only
        /// touches the cells that are already stored.</summary>
        private const long CellByCellLimit = 200000;
        public const double DefaultColumnWidth = 8.43;

        private string name;
        private readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        public Worksheet(Workbook book, string name)
        {
            Book = book;
            this.name = name;
            DefaultFormat = new CellFormat();
            ColumnFormats = new Dictionary<int, CellFormat>();
            RowFormats = new Dictionary<int, CellFormat>();
            ColumnWidths = new Dictionary<int, double>();
            HiddenColumns = new HashSet<int>();
            RowHeights = new Dictionary<int, double>();
            HiddenRows = new HashSet<int>();
            Merged = new List<Rect>();
            Validations = new List<ValidationRule>();
            Window = new WorksheetWindowInfo();
        }

        internal Workbook Book { get; private set; }
        internal CellFormat DefaultFormat { get; set; }
        internal Dictionary<int, CellFormat> ColumnFormats { get; private set; }
        internal Dictionary<int, CellFormat> RowFormats { get; private set; }
        internal Dictionary<int, double> ColumnWidths { get; private set; }
        internal HashSet<int> HiddenColumns { get; private set; }
        internal Dictionary<int, double> RowHeights { get; private set; }
        internal HashSet<int> HiddenRows { get; private set; }
        internal List<Rect> Merged { get; private set; }
        internal List<ValidationRule> Validations { get; private set; }
        internal WorksheetWindowInfo Window { get; private set; }
        internal string Password { get; set; }
        /// <summary>Counts changes, so views know when to repaint.</summary>
        internal int Version { get; set; }

        #region IWorksheet

        public string Name
        {
            get { return name; }
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(new[] { '[', ']', ':', '*', '?', '/', '\\' }) >= 0)
                    throw new ArgumentException("Invalid worksheet name: " + value);
                var other = Book.FindSheet(value);
                if (other != null && other != this)
                    throw new ArgumentException("A worksheet named '" + value + "' already exists.");
                name = value;
                Book.StructureVersion++;
            }
        }

        internal int Index { get { return Book.Sheets.IndexOf(this); } }
        public IWorkbook Workbook { get { return Book; } }
        public IWorkbookSet WorkbookSet { get { return Book.Set; } }
        public IRange Cells { get { return new Range(this, new Rect(0, 0, SpreadsheetGear.WorkbookSet.RowLimit - 1, SpreadsheetGear.WorkbookSet.ColumnLimit - 1)); } }
        public IRange Range { get { return Cells; } }
        public INames Names { get { return new Names(Book, this); } }
        public IWorksheetWindowInfo WindowInfo { get { return Window; } }
        public bool ProtectContents { get; set; }

        /// <summary>The block from the first to the last cell holding a value or a format of its own; A1 when empty.</summary>
        public IRange UsedRange { get { return new Range(this, UsedRect()); } }

        public void Unprotect(string password)
        {
            if (ProtectContents && !string.IsNullOrEmpty(Password) && Password != password)
                throw new InvalidOperationException("The password given does not unprotect the worksheet.");
            ProtectContents = false;
            Password = null;
        }

        /// <summary>Makes this the workbook's active sheet.</summary>
        public void Select()
        {
            Book.ActiveSheetIndex = Index;
            Book.StructureVersion++;
        }

        public void Delete()
        {
            int index = Index;
            if (index < 0) return;
            Book.Sheets.RemoveAt(index);
            Book.NameList.RemoveAll(n => n.Scope == this);
            if (Book.ActiveSheetIndex >= Book.Sheets.Count) Book.ActiveSheetIndex = Math.Max(0, Book.Sheets.Count - 1);
            Book.StructureVersion++;
        }

        public IValue this[int row, int column]
        {
            get
            {
                var cell = GetCell(row, column);
                if (cell == null || cell.IsEmpty) return null;
                GetValue(row, column);
                return cell;
            }
        }

        public override string ToString() { return name; }

        #endregion

        #region Cells

        private static long Key(int row, int column) { return ((long)row << 14) | (uint)column; }
        private static int RowOf(long key) { return (int)(key >> 14); }
        private static int ColumnOf(long key) { return (int)(key & 0x3FFF); }

        internal Cell GetCell(int row, int column)
        {
            Cell cell;
            cells.TryGetValue(Key(row, column), out cell);
            return cell;
        }

        internal Cell GetOrAddCell(int row, int column)
        {
            long key = Key(row, column);
            Cell cell;
            if (!cells.TryGetValue(key, out cell))
            {
                cell = new Cell();
                cells[key] = cell;
            }
            return cell;
        }

        internal void RemoveCell(int row, int column)
        {
            cells.Remove(Key(row, column));
        }

        /// <summary>The stored cells inside <paramref name="area"/>, row by row, as (row, column, cell).</summary>
        internal List<Tuple<int, int, Cell>> StoredCells(Rect area)
        {
            var found = new List<Tuple<int, int, Cell>>();
            if (area.CellCount <= cells.Count)
            {
                for (int r = area.R1; r <= area.R2; r++)
                    for (int c = area.C1; c <= area.C2; c++)
                    {
                        var cell = GetCell(r, c);
                        if (cell != null) found.Add(Tuple.Create(r, c, cell));
                    }
            }
            else
            {
                foreach (var pair in cells)
                {
                    int r = RowOf(pair.Key), c = ColumnOf(pair.Key);
                    if (area.Contains(r, c)) found.Add(Tuple.Create(r, c, pair.Value));
                }
                found.Sort((a, b) => a.Item1 != b.Item1 ? a.Item1.CompareTo(b.Item1) : a.Item2.CompareTo(b.Item2));
            }
            return found;
        }

        internal Rect UsedRect()
        {
            bool any = false;
            int r1 = int.MaxValue, c1 = int.MaxValue, r2 = 0, c2 = 0;
            foreach (var pair in cells)
            {
                if (pair.Value.IsEmpty && pair.Value.Format == null) continue;
                int r = RowOf(pair.Key), c = ColumnOf(pair.Key);
                any = true;
                r1 = Math.Min(r1, r); r2 = Math.Max(r2, r);
                c1 = Math.Min(c1, c); c2 = Math.Max(c2, c);
            }
            return any ? new Rect(r1, c1, r2, c2) : new Rect(0, 0, 0, 0);
        }

        /// <summary>The value of a cell; a formula is worked out again, keeping its last value when it can't be.</summary>
        internal object GetValue(int row, int column)
        {
            var cell = GetCell(row, column);
            if (cell == null) return null;
            if (cell.Formula != null)
            {
                object result;
                if (FormulaEvaluator.TryEvaluate(this, row, column, cell.Formula, out result))
                    cell.Value = result;
            }
            return cell.Value;
        }

        internal void SetValue(int row, int column, object value, string formula)
        {
            if (value == null && formula == null)
            {
                var old = GetCell(row, column);
                if (old == null) return;
                old.Value = null;
                old.Formula = null;
                if (old.Format == null) RemoveCell(row, column);
            }
            else
            {
                var cell = GetOrAddCell(row, column);
                cell.Value = value;
                cell.Formula = formula;
                if (formula != null) GetValue(row, column);
            }
            Version++;
        }

        #endregion

        #region Formats

        internal CellFormat GetFormat(int row, int column)
        {
            var cell = GetCell(row, column);
            if (cell != null && cell.Format != null) return cell.Format;
            CellFormat format;
            if (RowFormats.TryGetValue(row, out format)) return format;
            if (ColumnFormats.TryGetValue(column, out format)) return format;
            return DefaultFormat;
        }

        /// <summary>
        /// Changes the format of a block: whole sheet, whole columns and whole rows keep it at that level (and
        /// on the cells there that have formats of their own); other blocks cell by cell.
        /// </summary>
        internal void ChangeFormat(Rect area, Action<CellFormat> change)
        {
            Version++;
            if (area.IsEntireColumns && area.IsEntireRows)
            {
                change(DefaultFormat);
                foreach (var f in ColumnFormats.Values) change(f);
                foreach (var f in RowFormats.Values) change(f);
                foreach (var cell in cells.Values) if (cell.Format != null) change(cell.Format);
                return;
            }
            if (area.IsEntireColumns)
            {
                for (int c = area.C1; c <= area.C2; c++)
                {
                    CellFormat f;
                    if (!ColumnFormats.TryGetValue(c, out f)) ColumnFormats[c] = f = DefaultFormat.Clone();
                    change(f);
                    // Where a row has a format of its own, the cell at the crossing takes the change.
                    foreach (int r in RowFormats.Keys) ChangeCellFormat(r, c, change);
                }
                foreach (var item in StoredCells(area))
                    if (item.Item3.Format != null && !RowFormats.ContainsKey(item.Item1)) change(item.Item3.Format);
                return;
            }
            if (area.IsEntireRows)
            {
                for (int r = area.R1; r <= area.R2; r++)
                {
                    CellFormat f;
                    if (!RowFormats.TryGetValue(r, out f))
                    {
                        RowFormats[r] = f = DefaultFormat.Clone();
                        // A new row format would hide the column formats: the crossings keep them as cells.
                        foreach (var col in ColumnFormats)
                        {
                            var cell = GetOrAddCell(r, col.Key);
                            if (cell.Format == null) cell.Format = col.Value.Clone();
                        }
                    }
                    change(f);
                }
                foreach (var item in StoredCells(area))
                    if (item.Item3.Format != null) change(item.Item3.Format);
                return;
            }
            // Above the limit, cells in the block that have no stored entry keep the format they
            // inherit. SpreadsheetGear itself applies a range's format change to every cell of the
            // range, whatever its size.
            if (area.CellCount > CellByCellLimit)
            {
                foreach (var item in StoredCells(area)) ChangeCellFormat(item.Item1, item.Item2, change);
                return;
            }
            for (int r = area.R1; r <= area.R2; r++)
                for (int c = area.C1; c <= area.C2; c++)
                    ChangeCellFormat(r, c, change);
        }

        private void ChangeCellFormat(int row, int column, Action<CellFormat> change)
        {
            var format = GetFormat(row, column);
            var cell = GetOrAddCell(row, column);
            if (cell.Format == null) cell.Format = format.Clone();
            change(cell.Format);
        }

        /// <summary>The formats found in a block: every cell's when it is small, else the distinct ones stored there.</summary>
        internal IEnumerable<CellFormat> FormatsIn(Rect area)
        {
            if (area.CellCount <= 10000)
            {
                for (int r = area.R1; r <= area.R2; r++)
                    for (int c = area.C1; c <= area.C2; c++)
                        yield return GetFormat(r, c);
                yield break;
            }
            yield return DefaultFormat;
            foreach (var pair in ColumnFormats) if (pair.Key >= area.C1 && pair.Key <= area.C2) yield return pair.Value;
            foreach (var pair in RowFormats) if (pair.Key >= area.R1 && pair.Key <= area.R2) yield return pair.Value;
            foreach (var item in StoredCells(area)) if (item.Item3.Format != null) yield return item.Item3.Format;
        }

        internal double GetColumnWidth(int column)
        {
            double width;
            return ColumnWidths.TryGetValue(column, out width) ? width : DefaultColumnWidth;
        }

        #endregion

        #region Inserting and deleting

        /// <summary>Inserts <paramref name="area"/>'s size of cells, moving the cells there right (or down).</summary>
        internal void InsertCells(Rect area, bool shiftRight)
        {
            if (shiftRight)
                Move(new Rect(area.R1, area.C1, area.R2, SpreadsheetGear.WorkbookSet.ColumnLimit - 1), 0, area.Columns, area, true);
            else
                Move(new Rect(area.R1, area.C1, SpreadsheetGear.WorkbookSet.RowLimit - 1, area.C2), area.Rows, 0, area, false);
        }

        /// <summary>Deletes the cells of <paramref name="area"/>, moving the cells right of (or below) it into its place.</summary>
        internal void DeleteCells(Rect area, bool shiftLeft)
        {
            foreach (var item in StoredCells(area)) RemoveCell(item.Item1, item.Item2);
            Merged.RemoveAll(m => area.Contains(m));
            if (shiftLeft)
            {
                if (area.C2 + 1 < SpreadsheetGear.WorkbookSet.ColumnLimit)
                    Move(new Rect(area.R1, area.C2 + 1, area.R2, SpreadsheetGear.WorkbookSet.ColumnLimit - 1), 0, -area.Columns, area, true);
            }
            else if (area.R2 + 1 < SpreadsheetGear.WorkbookSet.RowLimit)
            {
                Move(new Rect(area.R1 + area.Rows, area.C1, SpreadsheetGear.WorkbookSet.RowLimit - 1, area.C2), -area.Rows, 0, area, false);
            }
        }

        private void Move(Rect region, int dr, int dc, Rect changed, bool columns)
        {
            Version++;
            var moving = StoredCells(region);
            foreach (var item in moving) RemoveCell(item.Item1, item.Item2);
            foreach (var item in moving)
            {
                int r = item.Item1 + dr, c = item.Item2 + dc;
                if (r < 0 || c < 0 || r >= SpreadsheetGear.WorkbookSet.RowLimit || c >= SpreadsheetGear.WorkbookSet.ColumnLimit) continue;
                cells[Key(r, c)] = item.Item3;
            }

            bool whole = columns ? changed.IsEntireColumns : changed.IsEntireRows;
            if (whole)
            {
                // Column (or row) formats, widths and hidden flags move with their columns (rows).
                int start = columns ? changed.C1 : changed.R1, count = columns ? changed.Columns : changed.Rows, delta = columns ? dc : dr;
                if (columns)
                {
                    ShiftKeys(ColumnFormats, start, count, delta);
                    ShiftKeys(ColumnWidths, start, count, delta);
                    ShiftSet(HiddenColumns, start, count, delta);
                }
                else
                {
                    ShiftKeys(RowFormats, start, count, delta);
                    ShiftKeys(RowHeights, start, count, delta);
                    ShiftSet(HiddenRows, start, count, delta);
                }
                AdjustReferences(columns, start, count, delta > 0);
                Func<Rect, Rect?> adjust = r => AdjustAcross(r, columns, start, count, delta > 0);
                AdjustAreas(Merged, adjust);
                foreach (var rule in Validations) AdjustAreas(rule.Areas, adjust);
                Validations.RemoveAll(v => v.Areas.Count == 0);
            }
            else
            {
                // For a block that is not whole rows or columns, only merged areas and validation
                // areas lying wholly inside the moved region follow it. Formulas and names that
                // point at the moved cells are left unchanged here, whereas SpreadsheetGear, like
                // Excel, moves such references with the cells when cells are inserted or deleted.
                Func<Rect, Rect?> adjust = r => region.Contains(r) ? r.Offset(dr, dc) : r;
                AdjustAreas(Merged, adjust);
                foreach (var rule in Validations) AdjustAreas(rule.Areas, adjust);
            }
        }

        /// <summary>Formulas and names of the workbook that point at moved cells follow them.</summary>
        private void AdjustReferences(bool columns, int start, int count, bool insert)
        {
            foreach (var sheet in Book.Sheets)
                foreach (var cell in sheet.cells.Values)
                    if (cell.Formula != null)
                        cell.Formula = FormulaEvaluator.AdjustForInsertDelete(cell.Formula, sheet, this, columns, start, count, insert);
            foreach (var name in Book.NameList)
            {
                var context = name.Scope ?? Book.ActiveSheet;
                if (context != null && name.RefersTo.StartsWith("="))
                    name.RefersTo = FormulaEvaluator.AdjustForInsertDelete(name.RefersTo, context, this, columns, start, count, insert);
            }
        }

        private static void AdjustAreas(List<Rect> areas, Func<Rect, Rect?> adjust)
        {
            for (int i = areas.Count - 1; i >= 0; i--)
            {
                var moved = adjust(areas[i]);
                if (moved == null) areas.RemoveAt(i);
                else areas[i] = moved.Value;
            }
        }

        /// <summary>An area after <paramref name="count"/> whole columns (rows) are inserted or deleted at <paramref name="start"/>.</summary>
        private static Rect? AdjustAcross(Rect r, bool columns, int start, int count, bool insert)
        {
            int a = columns ? r.C1 : r.R1, b = columns ? r.C2 : r.R2;
            if (insert)
            {
                if (a >= start) a += count;
                if (b >= start) b += count;
            }
            else
            {
                int last = start + count - 1;
                int na = a < start ? a : (a > last ? a - count : start);
                int nb = b < start ? b : (b > last ? b - count : start - 1);
                if (nb < na) return null;
                a = na; b = nb;
            }
            int limit = (columns ? SpreadsheetGear.WorkbookSet.ColumnLimit : SpreadsheetGear.WorkbookSet.RowLimit) - 1;
            if (a > limit) return null;
            b = Math.Min(b, limit);
            return columns ? new Rect(r.R1, a, r.R2, b) : new Rect(a, r.C1, b, r.C2);
        }

        private static void ShiftKeys<T>(Dictionary<int, T> map, int start, int count, int delta)
        {
            var moved = map.Where(p => p.Key >= start).ToList();
            foreach (var p in moved) map.Remove(p.Key);
            foreach (var p in moved)
            {
                if (delta < 0 && p.Key < start + count) continue;
                map[p.Key + delta] = p.Value;
            }
        }

        private static void ShiftSet(HashSet<int> set, int start, int count, int delta)
        {
            var moved = set.Where(k => k >= start).ToList();
            foreach (var k in moved) set.Remove(k);
            foreach (var k in moved)
            {
                if (delta < 0 && k < start + count) continue;
                set.Add(k + delta);
            }
        }

        #endregion
    }
}
