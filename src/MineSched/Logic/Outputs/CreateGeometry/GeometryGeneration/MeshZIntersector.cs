/*
 * Slices a triangle mesh with the horizontal plane at a given Z and returns the crossing outline
 * as a polygon. GetIntersections tests every triangle's three edges against the plane and snaps
 * each crossing to an integer XY grid. It records each triangle's crossing segment in a two-way
 * map. Traverse then walks from triangle to neighbouring triangle through shared snapped points
 * until it returns to the start, and Intersect materialises that walk into a Polygon2D at the
 * requested Z.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;
using MineSched.Maths.Intersections;

namespace MineSched.Logic.Outputs.CreateGeometry.GeometryGeneration
{
    class MeshZIntersector
    {
        /// <summary>
        /// Grid factor for snapping: X and Y are multiplied by it and truncated, so points in the
        /// same 1/SCALE cell share a key, which lets two triangles crossing one edge meet at a
        /// single key.
        /// </summary>
        private const double SCALE = 1000.0d;

        /// <summary>
        /// ToArray forces the lazy Traverse iterator; if no triangle crosses the plane the polygon
        /// has no points.
        /// </summary>
        public static Polygon2D Intersect(TriangleMesh mesh, double zValue)
        {
            MeshZIntersection mapXY = GetIntersections(mesh, zValue);
            IEnumerable<Vector3> pt = Traverse(mapXY, zValue);
            return new Polygon2D(pt.ToArray());
        }

        private class MeshZIntersection
        {
            private readonly Dictionary<int, List<Tuple<int, int>>> triangleToXY = new Dictionary<int, List<Tuple<int, int>>>();
            /// <summary>
            /// Maps a snapped point to the triangles whose segments end there;
            /// FindConnectedTriangle expects two entries per point on a closed outline.
            /// </summary>
            private readonly Dictionary<Tuple<int, int>, List<int>> xyToTriangle = new Dictionary<Tuple<int, int>, List<int>>();

            public int First()
            {
                return triangleToXY.Keys.First();
            }

            public Tuple<int, int>[] GetPointsForTriangle(int triangleIndex)
            {
                return triangleToXY[triangleIndex].ToArray();
            }

            public void Add(int triangleIndex, Tuple<int, int> pt1AsIndex, Tuple<int, int> pt2AsIndex)
            {
                List<Tuple<int, int>> points;
                if (!triangleToXY.TryGetValue(triangleIndex, out points))
                {
                    points = new List<Tuple<int, int>>();
                    triangleToXY.Add(triangleIndex, points);
                }

                // A pair whose points are both already listed for this triangle is skipped, so
                // when the plane passes through a vertex and two edge pairings give the same pair,
                // it is recorded once.
                if (points.Contains(pt1AsIndex) && points.Contains(pt2AsIndex))
                {
                    return;
                }

                points.Add(pt1AsIndex);
                points.Add(pt2AsIndex);

                List<int> tris;
                if (!xyToTriangle.TryGetValue(pt1AsIndex, out tris))
                {
                    tris = new List<int>();
                    xyToTriangle.Add(pt1AsIndex, tris);
                }

                tris.Add(triangleIndex);

                if (!xyToTriangle.TryGetValue(pt2AsIndex, out tris))
                {
                    tris = new List<int>();
                    xyToTriangle.Add(pt2AsIndex, tris);
                }
                tris.Add(triangleIndex);                
            }

            /// <summary>
            /// Returns the other triangle listed for the point: with entries [4, 9] and
            /// triangleIndex 4 it returns 9, but a point listed only for triangleIndex throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public int FindConnectedTriangle(int triangleIndex, Tuple<int, int> xy)
            {
                var tris = xyToTriangle[xy];
                return tris[0] == triangleIndex ? tris[1] : tris[0];
            }

            public Tuple<int, int> FindConnectedPointInTriangle(int triangleIndex, Tuple<int, int> xy)
            {
                var pts = triangleToXY[triangleIndex];
                return pts[0].Equals(xy) ? pts[1] : pts[0];
            }

            public bool Any()
            {
                return triangleToXY.Any();
            }
        }


        /// <summary>
        /// Only the loop containing the first triangle key is produced; separate loops in the map
        /// are not visited.
        /// </summary>
        private static IEnumerable<Vector3> Traverse(MeshZIntersection mapXY, double zValue)
        {
            if (mapXY.Any())
            {
                int triangleIndex = mapXY.First();
                Tuple<int, int>[] pts = mapXY.GetPointsForTriangle(triangleIndex);

                Tuple<int, int> pt0 = pts[0];
                Tuple<int, int> currentPt = pts[1];

                yield return ToPoint(pt0, zValue);
                yield return ToPoint(currentPt, zValue);
                
                // The walk stops on arriving back at pt0, which has then been yielded a second
                // time, so the output closes on its first point: a, b, c, a.
                while (!currentPt.Equals(pt0))
                {
                    triangleIndex = mapXY.FindConnectedTriangle(triangleIndex, currentPt);
                    currentPt = mapXY.FindConnectedPointInTriangle(triangleIndex, currentPt);
                    yield return ToPoint(currentPt, zValue);
                }
            }
        }

        /// <summary>
        /// Rejects pairs where either edge missed the plane (null) or both crossings snapped to the
        /// same grid key.
        /// </summary>
        private static void AddIfValidAndDifferent(MeshZIntersection result, int triangleIndex, Tuple<int, int> pt1AsIndex, Tuple<int, int> pt2AsIndex)
        {
            if (pt1AsIndex != null && pt2AsIndex != null && !pt1AsIndex.Equals(pt2AsIndex))
            {
                result.Add(triangleIndex, pt1AsIndex, pt2AsIndex);
            }
        }

        private static MeshZIntersection GetIntersections(TriangleMesh mesh, double zValue)
        {
            var result = new MeshZIntersection();

            Plane planeAtZValue = Plane.FromZ(zValue);
            for (int i = 0; i < mesh.Triangles.Count; i++)
            {
                IndexedTriangle triangle = mesh.Triangles[i];

                var seg1 = new Segment(mesh.Points[triangle.A], mesh.Points[triangle.B]);
                var seg2 = new Segment(mesh.Points[triangle.B], mesh.Points[triangle.C]);
                var seg3 = new Segment(mesh.Points[triangle.C], mesh.Points[triangle.A]);

                var pt1 = LinePlane.Intersect(seg1, planeAtZValue);
                var pt2 = LinePlane.Intersect(seg2, planeAtZValue);
                var pt3 = LinePlane.Intersect(seg3, planeAtZValue);

                // Map intersection points to XY index
                Tuple<int, int> pt1AsIndex = pt1 == null ? null : ToXYIndex(pt1.Value);
                Tuple<int, int> pt2AsIndex = pt2 == null ? null : ToXYIndex(pt2.Value);
                Tuple<int, int> pt3AsIndex = pt3 == null ? null : ToXYIndex(pt3.Value);

                AddIfValidAndDifferent(result, i, pt1AsIndex, pt2AsIndex);
                AddIfValidAndDifferent(result, i, pt1AsIndex, pt3AsIndex);
                AddIfValidAndDifferent(result, i, pt2AsIndex, pt3AsIndex);
            }
            return result;
        }

        private static Tuple<int, int> ToXYIndex(Vector3 pt)
        {
            // The cast truncates toward zero: X = 12.3456 gives 12345.6 and key 12345, and X =
            // -0.0004 gives key 0.
            return new Tuple<int,int>((int)(pt.X*SCALE), (int)(pt.Y*SCALE));
        }

        private static Vector3 ToPoint(Tuple<int, int> xyIndex, double zValue)
        {
            // Key 12345 becomes 12.345, so outline points can differ from the exact crossing by
            // less than 1/SCALE.
            return new Vector3(xyIndex.Item1/SCALE, xyIndex.Item2/SCALE, zValue);
        }
    }
}
