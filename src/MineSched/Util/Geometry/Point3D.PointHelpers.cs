/*
 * Extension helpers for lists of Point3D that drop points sharing a coordinate key and return
 * clones. The result can re-close an outline whose last point repeats its first.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MineSched.Util.Geometry
{
    public static class PointHelpers
    {
        /// <summary>
        /// Filters all points from the collection whose coordinates are duplicated, regardless if the attributes are different.
        /// </summary>
        public static List<Point3D> RemoveCoincidentPoints(this List<Point3D> points, bool retainEndPointIfClosed = false)
        {
            // Null or empty input yields a new empty list rather than null.
            if (points == null || points.Count == 0)
            {
                return new List<Point3D>();
            }

            if (points.Count == 1)
            {
                return new List<Point3D>(new Point3D[] { points[0].Clone() });
            }

            // Keys are coordinates rounded to three decimals, so (1.0001, 2, 3) and (1.0004, 2, 3)
            // both give "1.000, 2.000, 3.000" and only the first survives; attributes are ignored.
            var pointsMap = new HashSet<string>();

            var uncoincidentPoints = points.Where(p => pointsMap.Add(PointToString(p)));
            var cloneList = uncoincidentPoints.Select(p => p.Clone()).ToList();

            Point3D start = points[0];
            Point3D end = points[points.Count - 1];
            // A last point whose key repeats the start's is dropped above, so a clone of it is
            // appended again to keep the outline closed.
            if (retainEndPointIfClosed && start.IsCoincident(end))
            {
                cloneList.Add(end.Clone());
            }

            return cloneList;
        }

        public static string PointToString(this Point3D p)
        {
            if (p == null)
            {
                return string.Empty;
            }

            // The n3 format also inserts invariant thousands separators, e.g. 1234.5 gives
            // "1,234.500".
            return string.Format(CultureInfo.InvariantCulture, "{0:n3}, {1:n3}, {2:n3}", p.X, p.Y, p.Z);
        }
    }
}
