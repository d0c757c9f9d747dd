using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util.Geometry
{
    /// <summary>
    /// One segment of a string: its points in order.
    /// </summary>
    public class Polyline
    {
        private readonly List<Point3D> points = new List<Point3D>();

        public List<Point3D> Points
        {
            get { return points; }
        }

        public int Count
        {
            get { return points.Count; }
        }

        public Point3D this[int index]
        {
            get { return points[index]; }
        }

        /// <summary>
        /// Closed when it has at least three points and the last coincides with the first.
        /// </summary>
        public bool IsClosed
        {
            get { return points.Count > 2 && points[0].IsCoincident(points[points.Count - 1]); }
        }

        /// <summary>
        /// The length along the points in three dimensions.
        /// </summary>
        public double Length3D
        {
            get { return points.Zip(points.Skip(1), (a, b) => a.DistanceTo(b)).Sum(); }
        }

        public Point3D AddPoint(double x, double y, double z)
        {
            var point = new Point3D(x, y, z);
            points.Add(point);
            return point;
        }
    }
}
