// Stand-in for the Eyeshot renderer: triangulation of a simple polygon outline.
using System;
using System.Collections.Generic;
using devDept.Geometry;

namespace devDept.Eyeshot.Triangulation
{
    /// <summary>
    /// Constrained Delaunay triangulation of a closed outline: the polygon is cut into ears, then
    /// inner edges are flipped until no triangle's circumcircle holds the far vertex of its neighbour.
    /// </summary>
    public class Delaunay
    {
        private readonly List<Point2D> outer;

        /// <param name="outer">The outline; its last point may repeat the first.</param>
        /// <param name="innerPoints">Points inside the outline (the callers pass none).</param>
        /// <param name="holes">Outlines of holes (the callers pass none).</param>
        /// <param name="constrained">The outline's edges are kept as triangle edges.</param>
        public Delaunay(IList<Point2D> outer, IList<Point2D> innerPoints, IList<IList<Point2D>> holes, bool constrained)
        {
            if (innerPoints != null || holes != null)
                throw new NotSupportedException("Inner points and holes are not triangulated.");
            this.outer = new List<Point2D>(outer);
            if (this.outer.Count > 1 && this.outer[0].DistanceTo(this.outer[this.outer.Count - 1]) == 0)
                this.outer.RemoveAt(this.outer.Count - 1);
        }

        public void Triangulate(out Point2D[] vertices, out IndexTriangle[] triangles)
        {
            vertices = outer.ToArray();
            triangles = TriangulatePolygon(outer).ToArray();
        }

        internal static List<IndexTriangle> TriangulatePolygon(IList<Point2D> points)
        {
            var triangles = new List<IndexTriangle>();
            var n = points.Count;
            if (n < 3)
                return triangles;

            // Ear clipping works on an anticlockwise loop.
            var loop = new List<int>();
            for (int i = 0; i < n; i++) loop.Add(i);
            double area = 0;
            for (int i = 0; i < n; i++)
                area += points[i].X * points[(i + 1) % n].Y - points[(i + 1) % n].X * points[i].Y;
            if (area < 0) loop.Reverse();

            while (loop.Count > 3)
            {
                var clipped = false;
                for (int i = 0; i < loop.Count && !clipped; i++)
                {
                    int a = loop[(i + loop.Count - 1) % loop.Count], b = loop[i], c = loop[(i + 1) % loop.Count];
                    if (Cross(points[a], points[b], points[c]) <= 0)
                        continue;
                    var empty = true;
                    foreach (var p in loop)
                    {
                        if (p != a && p != b && p != c && InTriangle(points[p], points[a], points[b], points[c]))
                        {
                            empty = false;
                            break;
                        }
                    }
                    if (empty)
                    {
                        triangles.Add(new IndexTriangle(a, b, c));
                        loop.RemoveAt(i);
                        clipped = true;
                    }
                }
                // A degenerate remainder (all points in line) has no ear and makes no area.
                if (!clipped)
                    return Flip(points, triangles);
            }
            if (Cross(points[loop[0]], points[loop[1]], points[loop[2]]) > 0)
                triangles.Add(new IndexTriangle(loop[0], loop[1], loop[2]));
            return Flip(points, triangles);
        }

        /// <summary>Flips inner edges (never outline edges) until every pair of neighbours is Delaunay.</summary>
        private static List<IndexTriangle> Flip(IList<Point2D> points, List<IndexTriangle> triangles)
        {
            var n = points.Count;
            for (int pass = 0; pass < 10 * n + 10; pass++)
            {
                var flipped = false;
                for (int t = 0; t < triangles.Count && !flipped; t++)
                {
                    var tri = Corners(triangles[t]);
                    for (int e = 0; e < 3 && !flipped; e++)
                    {
                        int a = tri[e], b = tri[(e + 1) % 3], c = tri[(e + 2) % 3];
                        if (Math.Abs(a - b) == 1 || Math.Abs(a - b) == n - 1)
                            continue;
                        for (int u = 0; u < triangles.Count; u++)
                        {
                            var other = Corners(triangles[u]);
                            var k = Array.IndexOf(other, b);
                            if (u == t || k < 0 || other[(k + 1) % 3] != a)
                                continue;
                            var d = other[(k + 2) % 3];
                            if (InCircle(points[a], points[b], points[c], points[d])
                                && Cross(points[c], points[a], points[d]) > 0 && Cross(points[d], points[b], points[c]) > 0)
                            {
                                triangles[t] = new IndexTriangle(c, a, d);
                                triangles[u] = new IndexTriangle(d, b, c);
                                flipped = true;
                            }
                            break;
                        }
                    }
                }
                if (!flipped)
                    break;
            }
            return triangles;
        }

        private static int[] Corners(IndexTriangle t)
        {
            return new[] { t.V1, t.V2, t.V3 };
        }

        private static double Cross(Point2D a, Point2D b, Point2D c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        private static bool InTriangle(Point2D p, Point2D a, Point2D b, Point2D c)
        {
            return Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0;
        }

        /// <summary>True when d lies strictly inside the circle through the anticlockwise a, b, c.</summary>
        private static bool InCircle(Point2D a, Point2D b, Point2D c, Point2D d)
        {
            double ax = a.X - d.X, ay = a.Y - d.Y, bx = b.X - d.X, by = b.Y - d.Y, cx = c.X - d.X, cy = c.Y - d.Y;
            return (ax * ax + ay * ay) * (bx * cy - cx * by)
                - (bx * bx + by * by) * (ax * cy - cx * ay)
                + (cx * cx + cy * cy) * (ax * by - bx * ay) > 1e-12;
        }
    }
}
