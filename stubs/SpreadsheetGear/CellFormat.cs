// Stand-in for SpreadsheetGear (not served here): the format of a cell (number format, font, fill, alignment,
// protection and borders) and a cell's content.
using System;
using System.Drawing;
using SpreadsheetGear.Advanced.Cells;

namespace SpreadsheetGear
{
    internal sealed class BorderLine
    {
        public LineStyle Style = LineStyle.None;
        public BorderWeight Weight = BorderWeight.Thin;
        public Color Color = Color.Black;

        public BorderLine Clone() { return (BorderLine)MemberwiseClone(); }

        public override bool Equals(object obj)
        {
            var o = obj as BorderLine;
            return o != null && o.Style == Style && (Style == LineStyle.None || (o.Weight == Weight && o.Color.ToArgb() == Color.ToArgb()));
        }

        public override int GetHashCode() { return (int)Style; }
    }

    internal sealed class CellFormat
    {
        public const string General = "General";

        public string NumberFormat = General;
        public string FontName = "Arial";
        public double FontSize = 10;
        public bool Bold;
        public bool Italic;
        public UnderlineStyle Underline = UnderlineStyle.None;
        public Color FontColor = Color.Black;
        /// <summary>Empty for no fill.</summary>
        public Color Fill = Color.Empty;
        public HAlign Alignment = HAlign.General;
        public bool Locked = true;
        /// <summary>Left, top, bottom and right, indexed by <see cref="BordersIndex"/>.</summary>
        public BorderLine[] Borders = { new BorderLine(), new BorderLine(), new BorderLine(), new BorderLine() };

        public CellFormat Clone()
        {
            var c = (CellFormat)MemberwiseClone();
            c.Borders = new BorderLine[4];
            for (int i = 0; i < 4; i++) c.Borders[i] = Borders[i].Clone();
            return c;
        }

        /// <summary>Copies everything but the borders, which keep this format's own.</summary>
        public CellFormat CloneKeepingBordersOf(CellFormat bordersFrom)
        {
            var c = Clone();
            for (int i = 0; i < 4; i++) c.Borders[i] = bordersFrom.Borders[i].Clone();
            return c;
        }

        public override bool Equals(object obj)
        {
            var o = obj as CellFormat;
            if (o == null) return false;
            if (o.NumberFormat != NumberFormat || o.FontName != FontName || o.FontSize != FontSize || o.Bold != Bold || o.Italic != Italic
                || o.Underline != Underline || o.FontColor.ToArgb() != FontColor.ToArgb() || o.Fill.ToArgb() != Fill.ToArgb()
                || o.Fill.IsEmpty != Fill.IsEmpty || o.Alignment != Alignment || o.Locked != Locked) return false;
            for (int i = 0; i < 4; i++) if (!o.Borders[i].Equals(Borders[i])) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return (NumberFormat ?? "").GetHashCode() ^ FontName.GetHashCode() ^ FontSize.GetHashCode() ^ Fill.ToArgb() ^ (Bold ? 1 : 0) ^ (Locked ? 2 : 0);
        }
    }

    /// <summary>A cell error value, such as #DIV/0!.</summary>
    internal sealed class CellError
    {
        public static readonly CellError Div0 = new CellError("#DIV/0!"), NA = new CellError("#N/A"), Name = new CellError("#NAME?"),
            Null = new CellError("#NULL!"), Num = new CellError("#NUM!"), Ref = new CellError("#REF!"), Value = new CellError("#VALUE!");

        private CellError(string text) { Text = text; }

        public string Text { get; private set; }

        public static CellError FromText(string text)
        {
            foreach (var e in new[] { Div0, NA, Name, Null, Num, Ref, Value })
                if (e.Text == text) return e;
            return Value;
        }

        public override string ToString() { return Text; }
    }

    /// <summary>
    /// One stored cell. Value is null, a double, a string, a bool or a <see cref="CellError"/>; a formula cell keeps
    /// the formula text (with its '=') and its last value. Format is null when the cell takes its row's, column's
    /// or sheet's format.
    /// </summary>
    internal sealed class Cell : IValue
    {
        public object Value;
        public string Formula;
        public CellFormat Format;

        public bool IsEmpty { get { return Value == null && Formula == null; } }

        public Cell Clone()
        {
            return new Cell { Value = Value, Formula = Formula, Format = Format == null ? null : Format.Clone() };
        }

        public static ValueType TypeOf(object value)
        {
            if (value == null) return ValueType.Empty;
            if (value is double) return ValueType.Number;
            if (value is bool) return ValueType.Logical;
            if (value is CellError) return ValueType.Error;
            return ValueType.Text;
        }
    }
}
