// Stand-in for SpreadsheetGear (not served here): copying a range onto another (all of it, or values,
// formulas, formats, number formats or validation), as a paste does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpreadsheetGear
{
    internal static class RangeCopy
    {
        public static void Copy(Range source, Range destination, PasteType pasteType, bool skipBlanks, bool transpose)
        {
            // Several blocks are copied as the block that holds them all.
            var src = source.Areas.Aggregate((a, b) => new Rect(Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2)));
            var from = source.Sheet;
            var to = destination.Sheet;
            int rows = transpose ? src.Columns : src.Rows, columns = transpose ? src.Rows : src.Columns;
            int top = destination.First.R1, left = destination.First.C1;
            var target = new Rect(top, left, Math.Min(WorkbookSet.RowLimit - 1, top + rows - 1), Math.Min(WorkbookSet.ColumnLimit - 1, left + columns - 1));

            bool all = pasteType == PasteType.All || pasteType == PasteType.AllExceptBorders;
            bool values = all || pasteType == PasteType.Values || pasteType == PasteType.Formulas;
            bool formulas = all || pasteType == PasteType.Formulas;
            bool formats = all || pasteType == PasteType.Formats;
            bool numberFormats = pasteType == PasteType.NumberFormat;
            bool validation = all || pasteType == PasteType.Validation;
            bool keepBorders = pasteType == PasteType.AllExceptBorders;

            Func<int, int, Tuple<int, int>> map = (r, c) =>
                transpose ? Tuple.Create(top + (c - src.C1), left + (r - src.R1)) : Tuple.Create(top + (r - src.R1), left + (c - src.C1));

            // Everything is read before anything is written, so a copy onto an overlapping block reads the old cells.
            var stored = from.StoredCells(src).Select(t => new
            {
                Row = t.Item1, Column = t.Item2, Cell = t.Item3.Clone(),
                Value = from.GetValue(t.Item1, t.Item2), Format = from.GetFormat(t.Item1, t.Item2).Clone()
            }).ToList();
            var merged = from.Merged.Where(m => src.Contains(m)).ToList();
            var rules = from.Validations.Select(v => new { Rule = v, Parts = v.Areas.Select(a => a.Intersect(src)).Where(i => i != null).Select(i => i.Value).ToList() })
                .Where(x => x.Parts.Count > 0).ToList();
            bool sameBook = from.Book == to.Book;

            if (values && !skipBlanks)
            {
                var present = new HashSet<Tuple<int, int>>(stored.Where(s => !s.Cell.IsEmpty).Select(s => map(s.Row, s.Column)));
                foreach (var item in to.StoredCells(target))
                    if (!present.Contains(Tuple.Create(item.Item1, item.Item2))) to.SetValue(item.Item1, item.Item2, null, null);
            }
            if (formats && !keepBorders)
            {
                foreach (var item in to.StoredCells(target)) item.Item3.Format = null;
                to.Merged.RemoveAll(m => m.Intersect(target) != null);
            }

            foreach (var s in stored)
            {
                var at = map(s.Row, s.Column);
                if (!target.Contains(at.Item1, at.Item2)) continue;
                if (values && !(skipBlanks && s.Cell.IsEmpty))
                {
                    if (formulas && s.Cell.Formula != null)
                    {
                        // A formula pasted into another workbook keeps its text unshifted in this
                        // stub, unlike SpreadsheetGear, which moves relative references by the
                        // same offset wherever the copy lands.
                        string formula = sameBook ? FormulaEvaluator.Shift(s.Cell.Formula, at.Item1 - s.Row, at.Item2 - s.Column) : s.Cell.Formula;
                        to.SetValue(at.Item1, at.Item2, s.Value, formula);
                    }
                    else
                    {
                        to.SetValue(at.Item1, at.Item2, s.Value, null);
                    }
                }
                if (formats)
                {
                    var cell = to.GetOrAddCell(at.Item1, at.Item2);
                    cell.Format = keepBorders ? s.Format.CloneKeepingBordersOf(to.GetFormat(at.Item1, at.Item2)) : s.Format;
                }
                else if (numberFormats)
                {
                    string pattern = s.Format.NumberFormat;
                    to.ChangeFormat(new Rect(at.Item1, at.Item2, at.Item1, at.Item2), f => f.NumberFormat = pattern);
                }
            }

            if (formats) CopyWholeColumnsAndRows(from, to, src, target);
            if (formats)
            {
                foreach (var m in merged)
                {
                    var a = map(m.R1, m.C1);
                    var b = map(m.R2, m.C2);
                    var moved = new Rect(a.Item1, a.Item2, b.Item1, b.Item2);
                    if (target.Contains(moved)) to.Merged.Add(moved);
                }
            }
            if (validation)
            {
                new RangeValidation(new Range(to, target)).Delete();
                foreach (var x in rules)
                {
                    var parts = x.Parts.Select(p =>
                    {
                        var a = map(p.R1, p.C1);
                        var b = map(p.R2, p.C2);
                        return new Rect(a.Item1, a.Item2, b.Item1, b.Item2).Intersect(target);
                    }).Where(p => p != null).Select(p => p.Value).ToList();
                    if (parts.Count > 0) to.Validations.Add(x.Rule.CloneFor(parts));
                }
            }
            to.Version++;
        }

        /// <summary>A copy of whole columns (rows) takes their formats and widths (heights) along.</summary>
        private static void CopyWholeColumnsAndRows(Worksheet from, Worksheet to, Rect src, Rect target)
        {
            if (src.IsEntireColumns && target.IsEntireColumns)
            {
                if (src.IsEntireRows && target.IsEntireRows) to.DefaultFormat = from.DefaultFormat.Clone();
                CopyLines(src.C1, src.C2, target.C1, target.C2, from.ColumnFormats, to.ColumnFormats, from.ColumnWidths, to.ColumnWidths, from.HiddenColumns, to.HiddenColumns);
            }
            if (src.IsEntireRows && target.IsEntireRows)
                CopyLines(src.R1, src.R2, target.R1, target.R2, from.RowFormats, to.RowFormats, from.RowHeights, to.RowHeights, from.HiddenRows, to.HiddenRows);
        }

        private static void CopyLines(int start, int end, int targetStart, int targetEnd,
            Dictionary<int, CellFormat> fromFormats, Dictionary<int, CellFormat> toFormats,
            Dictionary<int, double> fromSizes, Dictionary<int, double> toSizes, HashSet<int> fromHidden, HashSet<int> toHidden)
        {
            int shift = targetStart - start;
            var formats = fromFormats.ToDictionary(p => p.Key, p => p.Value.Clone());
            var sizes = new Dictionary<int, double>(fromSizes);
            var hidden = new HashSet<int>(fromHidden);
            var lines = formats.Keys.Concat(sizes.Keys).Concat(hidden).Select(i => i + shift)
                .Concat(toFormats.Keys).Concat(toSizes.Keys).Concat(toHidden)
                .Where(i => i >= targetStart && i <= targetEnd && i - shift >= start && i - shift <= end).Distinct().ToList();
            foreach (int line in lines)
            {
                CellFormat format;
                double size;
                if (formats.TryGetValue(line - shift, out format)) toFormats[line] = format; else toFormats.Remove(line);
                if (sizes.TryGetValue(line - shift, out size)) toSizes[line] = size; else toSizes.Remove(line);
                if (hidden.Contains(line - shift)) toHidden.Add(line); else toHidden.Remove(line);
            }
        }
    }
}
