using System.Drawing;

namespace Diagram
{
    /// <summary>
    /// Outline of a decoration: colour, dash and width, the width in diagram units or pixels.
    /// </summary>
    public class PenStyle
    {
        public Color Color { get; set; }

        public DashStyles DashStyle { get; set; }

        public WidthUnits Units { get; set; }

        public float Size { get; set; }
    }
}
