// Stand-in for SpreadsheetGear (not served here): rectangles of cells and their A1 addresses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SpreadsheetGear
{
    /// <summary>An inclusive block of cells, rows and columns counted from 0.</summary>
    internal struct Rect
    {
        public readonly int R1, C1, R2, C2;

        public Rect(int r1, int c1, int r2, int c2)
        {
            R1 = Math.Min(r1, r2); R2 = Math.Max(r1, r2);
            C1 = Math.Min(c1, c2); C2 = Math.Max(c1, c2);
        }

        public int Rows { get { return R2 - R1 + 1; } }
        public int Columns { get { return C2 - C1 + 1; } }
        public long CellCount { get { return (long)Rows * Columns; } }
        public bool IsEntireColumns { get { return R1 == 0 && R2 == WorkbookSet.RowLimit - 1; } }
        public bool IsEntireRows { get { return C1 == 0 && C2 == WorkbookSet.ColumnLimit - 1; } }

        public bool Contains(int r, int c) { return r >= R1 && r <= R2 && c >= C1 && c <= C2; }
        public bool Contains(Rect o) { return o.R1 >= R1 && o.R2 <= R2 && o.C1 >= C1 && o.C2 <= C2; }

        public Rect? Intersect(Rect o)
        {
            int r1 = Math.Max(R1, o.R1), r2 = Math.Min(R2, o.R2), c1 = Math.Max(C1, o.C1), c2 = Math.Min(C2, o.C2);
            if (r1 > r2 || c1 > c2) return null;
            return new Rect(r1, c1, r2, c2);
        }

        /// <summary>The parts of this rectangle outside <paramref name="o"/>: up to four rectangles.</summary>
        public IEnumerable<Rect> Minus(Rect o)
        {
            var cut = Intersect(o);
            if (cut == null) { yield return this; yield break; }
            var i = cut.Value;
            if (i.R1 > R1) yield return new Rect(R1, C1, i.R1 - 1, C2);
            if (i.R2 < R2) yield return new Rect(i.R2 + 1, C1, R2, C2);
            if (i.C1 > C1) yield return new Rect(i.R1, C1, i.R2, i.C1 - 1);
            if (i.C2 < C2) yield return new Rect(i.R1, i.C2 + 1, i.R2, C2);
        }

        public Rect Offset(int dr, int dc) { return new Rect(R1 + dr, C1 + dc, R2 + dr, C2 + dc); }

        public override string ToString() { return A1.Address(this, true, true); }
    }

    /// <summary>A1 notation: column letters, cell and area addresses, sheet names.</summary>
    internal static class A1
    {
        private static readonly Regex AreaPattern = new Regex(
            @"^(?:(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?::(\$?)([A-Za-z]{1,3})(\$?)(\d+))?|(\$?)([A-Za-z]{1,3}):(\$?)([A-Za-z]{1,3})|(\$?)(\d+):(\$?)(\d+))$",
            RegexOptions.Compiled);

        public static string ColumnName(int column)
        {
            var sb = new StringBuilder();
            for (int c = column + 1; c > 0; c = (c - 1) / 26)
                sb.Insert(0, (char)('A' + (c - 1) % 26));
            return sb.ToString();
        }

        public static int ColumnIndex(string letters)
        {
            int c = 0;
            foreach (char ch in letters.ToUpperInvariant()) c = c * 26 + (ch - 'A' + 1);
            return c - 1;
        }

        /// <summary>Parses one area such as "B23:P1048575", "L:L", "5:7" or "A1"; null when it is not one.</summary>
        public static Rect? ParseArea(string text)
        {
            var m = AreaPattern.Match(text.Trim());
            if (!m.Success) return null;
            int maxRow = WorkbookSet.RowLimit - 1, maxCol = WorkbookSet.ColumnLimit - 1;
            Rect r;
            if (m.Groups[2].Success)
            {
                int r1 = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) - 1, c1 = ColumnIndex(m.Groups[2].Value);
                r = m.Groups[6].Success
                    ? new Rect(r1, c1, int.Parse(m.Groups[8].Value, CultureInfo.InvariantCulture) - 1, ColumnIndex(m.Groups[6].Value))
                    : new Rect(r1, c1, r1, c1);
            }
            else if (m.Groups[10].Success)
            {
                r = new Rect(0, ColumnIndex(m.Groups[10].Value), maxRow, ColumnIndex(m.Groups[12].Value));
            }
            else
            {
                r = new Rect(int.Parse(m.Groups[14].Value, CultureInfo.InvariantCulture) - 1, 0, int.Parse(m.Groups[16].Value, CultureInfo.InvariantCulture) - 1, maxCol);
            }
            if (r.R1 < 0 || r.C1 < 0 || r.R2 > maxRow || r.C2 > maxCol) return null;
            return r;
        }

        /// <summary>Splits "Sheet1!A1:B2", "'My sheet'!A1" or "[Book1]Sheet1!A1" into book, sheet and area text.</summary>
        public static void SplitReference(string text, out string book, out string sheet, out string area)
        {
            book = null; sheet = null; area = text.Trim();
            int bang = area.LastIndexOf('!');
            if (bang < 0) return;
            string prefix = area.Substring(0, bang).Trim();
            area = area.Substring(bang + 1);
            if (prefix.StartsWith("'") && prefix.EndsWith("'") && prefix.Length >= 2)
                prefix = prefix.Substring(1, prefix.Length - 2).Replace("''", "'");
            if (prefix.StartsWith("["))
            {
                int close = prefix.IndexOf(']');
                if (close > 0)
                {
                    book = prefix.Substring(1, close - 1);
                    prefix = prefix.Substring(close + 1);
                }
            }
            sheet = prefix;
        }

        public static string Address(Rect r, bool rowAbsolute, bool columnAbsolute)
        {
            string rd = rowAbsolute ? "$" : "", cd = columnAbsolute ? "$" : "";
            if (r.IsEntireRows)
                return string.Format("{0}{1}:{0}{2}", rd, r.R1 + 1, r.R2 + 1);
            if (r.IsEntireColumns)
                return string.Format("{0}{1}:{0}{2}", cd, ColumnName(r.C1), ColumnName(r.C2));
            string first = cd + ColumnName(r.C1) + rd + (r.R1 + 1);
            if (r.R1 == r.R2 && r.C1 == r.C2) return first;
            return first + ":" + cd + ColumnName(r.C2) + rd + (r.R2 + 1);
        }

        /// <summary>A sheet name as a reference prefix, quoted when it holds anything but letters, digits and '_'.</summary>
        public static string QuoteSheet(string sheet)
        {
            bool plain = sheet.Length > 0 && !char.IsDigit(sheet[0]);
            foreach (char ch in sheet) if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.') plain = false;
            return plain ? sheet : "'" + sheet.Replace("'", "''") + "'";
        }
    }
}
