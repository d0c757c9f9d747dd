// Stand-in for SpreadsheetGear (not served here): the font, fill and borders of a range.
using System;
using System.Drawing;

namespace SpreadsheetGear
{
    internal sealed class RangeFont : IFont
    {
        private readonly Range range;

        public RangeFont(Range range) { this.range = range; }

        public string Name { get { return range.TopLeftFormat(f => f.FontName); } set { range.ChangeFormat(f => f.FontName = value); } }
        public bool NameDefined { get { bool d; range.Common(f => f.FontName, out d); return d; } }
        public double Size { get { return range.TopLeftFormat(f => f.FontSize); } set { range.ChangeFormat(f => f.FontSize = value); } }
        public bool SizeDefined { get { bool d; range.Common(f => f.FontSize, out d); return d; } }
        public bool Bold { get { return range.TopLeftFormat(f => f.Bold); } set { range.ChangeFormat(f => f.Bold = value); } }
        public bool BoldDefined { get { bool d; range.Common(f => f.Bold, out d); return d; } }
        public bool Italic { get { return range.TopLeftFormat(f => f.Italic); } set { range.ChangeFormat(f => f.Italic = value); } }
        public bool ItalicDefined { get { bool d; range.Common(f => f.Italic, out d); return d; } }
        public UnderlineStyle Underline { get { return range.TopLeftFormat(f => f.Underline); } set { range.ChangeFormat(f => f.Underline = value); } }
        public bool UnderlineDefined { get { bool d; range.Common(f => f.Underline, out d); return d; } }
        public Color Color { get { return range.TopLeftFormat(f => f.FontColor); } set { range.ChangeFormat(f => f.FontColor = value); } }
    }

    internal sealed class RangeInterior : IInterior
    {
        private readonly Range range;

        public RangeInterior(Range range) { this.range = range; }

        /// <summary>The fill colour; Empty (or Transparent when set) for no fill.</summary>
        public Color Color
        {
            get { return range.TopLeftFormat(f => f.Fill); }
            set { range.ChangeFormat(f => f.Fill = value.A == 0 ? Color.Empty : value); }
        }
    }

    internal sealed class RangeBorders : IBorders
    {
        private readonly Range range;

        public RangeBorders(Range range) { this.range = range; }

        public IBorder this[BordersIndex index] { get { return new RangeBorder(range, index); } }

        /// <summary>Sets every edge of every cell of the range.</summary>
        public LineStyle LineStyle
        {
            get { return range.TopLeftFormat(f => f.Borders[0].Style); }
            set { range.ChangeFormat(f => { foreach (var b in f.Borders) b.Style = value; }); }
        }
    }

    /// <summary>One edge of a range: the left edge is the left border of its first column's cells, and so on.</summary>
    internal sealed class RangeBorder : IBorder
    {
        private readonly Range range;
        private readonly BordersIndex index;

        public RangeBorder(Range range, BordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        private void Change(Action<BorderLine> change)
        {
            foreach (var a in range.Areas)
            {
                Rect edge;
                switch (index)
                {
                    case BordersIndex.EdgeLeft: edge = new Rect(a.R1, a.C1, a.R2, a.C1); break;
                    case BordersIndex.EdgeRight: edge = new Rect(a.R1, a.C2, a.R2, a.C2); break;
                    case BordersIndex.EdgeTop: edge = new Rect(a.R1, a.C1, a.R1, a.C2); break;
                    // Any index other than the left, right and top edges is treated as the bottom
                    // edge in this stub. SpreadsheetGear differs: its inside indexes set the lines
                    // between cells, and its diagonal indexes set the lines across each cell.
                    default: edge = new Rect(a.R2, a.C1, a.R2, a.C2); break;
                }
                // A whole column's top edge is its first cell's, and a whole row's left edge likewise.
                range.Sheet.ChangeFormat(edge, f => change(f.Borders[(int)index]));
            }
        }

        private BorderLine Line { get { return range.TopLeftFormat(f => f.Borders[(int)index]); } }

        public LineStyle LineStyle { get { return Line.Style; } set { Change(b => b.Style = value); } }
        public BorderWeight Weight { get { return Line.Weight; } set { Change(b => b.Weight = value); } }
        public Color Color { get { return Line.Color; } set { Change(b => b.Color = value); } }
    }
}
