namespace MineSched.Results.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using Results.Types.SpatialTypes;
    using Util.Geometry;

    public static class PolylineHelper
    {
        /// <summary>
        /// Extrudes each polyline (taken as closed) between the two elevations: one side facet per
        /// segment plus a top and a bottom cap. Facets share their corner points, so a mesh built
        /// from them joins at the edges.
        /// </summary>
        public static Polyhedron ExtrudeSegments(IEnumerable<Polyline> polylines, double top, double bottom)
        {
            var facets = new List<Polygon>();
            foreach (var polyline in polylines)
            {
                var points = polyline.IsClosed ? polyline.Points.Take(polyline.Count - 1).ToList() : polyline.Points;
                var upper = points.Select(p => new Point(p.X, p.Y, top)).ToArray();
                var lower = points.Select(p => new Point(p.X, p.Y, bottom)).ToArray();
                for (int i = 0; i < upper.Length; i++)
                {
                    int j = (i + 1) % upper.Length;
                    facets.Add(new Polygon(new[] { lower[i], lower[j], upper[j], upper[i] }));
                }
                facets.Add(new Polygon(upper));
                facets.Add(new Polygon(lower.Reverse().ToArray()));
            }
            return new Polyhedron(facets.ToArray());
        }
    }
}
