using MineSched.Maths;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// An IGraphicsEntity that contains a collection of lines.
    /// </summary>
    public interface IGraphicsLineEntity : IGraphicsHotTrackedEntity
    {
        float LineThickness { get; set; }
        LineStyleType LineStyle { get; set; }
        /// <summary>
        /// VertexCount is read-only, so change the number of vertices by assigning a new array
        /// here.
        /// </summary>
        Vector3[] Vertices { get; set; }
        int VertexCount { get; }

        /// <summary>
        /// Specifies whether arrows are rendering on the ends of this line.
        /// </summary>
        EntityArrowStyle ShowArrows { get; set; }

        /// <summary>
        /// Specifies the direction arrows will be rendered in.
        /// </summary>
        EntityArrowDirection ArrowDirection { get; set; }

        /// <summary>
        /// Size of the arrows rendered at the ends of the line.
        /// </summary>
        double ArrowSize { get; set; }
    }

    /// <summary>
    /// Dashed1 is the only dashed pattern available, and Solid is the alternative.
    /// </summary>
    [MineSched.Util.Localization.NonLocalised]
    public enum LineStyleType
    {
        Solid,
        Dashed1,
        Dashed = Dashed1
    }
}
