using System.Drawing;

namespace Diagram
{
    /// <summary>
    /// A shape drawn over the diagram (e.g. a selection rectangle). Decorations are not elements:
    /// they are neither hit-tested nor selected.
    /// </summary>
    public interface IDecoration
    {
        RectD Bounds { get; set; }

        PointD Location { get; }

        PointD Size { get; }

        DiagramNodeShape Shape { get; set; }

        Color FillColor { get; set; }

        PenStyle Style { get; set; }
    }
}
