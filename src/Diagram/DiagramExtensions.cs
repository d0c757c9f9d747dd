using System.Collections.Generic;
using System.Linq;

namespace Diagram
{
    public static class DiagramExtensions
    {
        /// <summary>
        /// The rectangle holding every node, each taken as a square of its Size centred on its
        /// Location. Like Min and Max, this throws on an empty sequence.
        /// </summary>
        public static RectD Bounds(this IEnumerable<IDiagramNode> nodes)
        {
            var list = nodes.ToList();
            return new RectD(
                new PointD(list.Min(n => n.Location.X - 0.5 * n.Size), list.Min(n => n.Location.Y - 0.5 * n.Size)),
                new PointD(list.Max(n => n.Location.X + 0.5 * n.Size), list.Max(n => n.Location.Y + 0.5 * n.Size)));
        }
    }
}
