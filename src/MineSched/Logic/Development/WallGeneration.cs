/*
 * Builds wall outlines and solid meshes for development chunks by sweeping a 2D profile along a
 * chunk's path points. EnsureProfilePoints fills in a profile lazily. It loads the outline from a
 * CAD string file when the profile has no points, triangulates it in XY with the Delaunay
 * triangulator, and renders a small preview image. CreateWall uses only the profile's X extent to
 * lay a left and right edge along the path, then trims both ends to their cutting planes.
 * CreateSolid thins the path and places one ring of profile vertices per kept path point, then
 * caps the ends with the profile triangles and stitches consecutive rings into side quads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MineSched.Model.Development;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Util.IO;
using devDept.Eyeshot.Triangulation;
using devDept.Geometry;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;
using Point3D = MineSched.Util.Geometry.Point3D;
using Plane = MineSched.Maths.Plane;
using Line = MineSched.Maths.Line;
using Polygon2D = MineSched.Maths.Polygon2D;
using Intersections = MineSched.Maths.Intersections;

namespace MineSched.Logic.Development
{
    public static class WallGeneration
    {
        /// <summary>
        /// Returns the profile with its points, triangulation and preview filled in, and each step
        /// runs only when its data is missing. Callers must use the returned profile, because the
        /// parameter is first reassigned from EnsureSafeProfile.
        /// </summary>
        public static Profile EnsureProfilePoints(Scenario scenario, Profile profile)
        {
            profile = ChunkingCreate.EnsureSafeProfile(profile);
            if (!profile.Points.Any())
            {
                // Stays empty unless a polyline is read, in which case the profile's points are
                // left as they were.
                Vector3[] points = new Vector3[0];
                if (profile.Type == ProfileType.ASCIICADFile && profile.GeometrySource != null)
                {
                    Layer layer = StringFileReader.TryRead(profile.GeometrySource);
                    if (layer != null && layer.PolylineGroups.Any())
                    {
                        // Only the first polyline of the first group is used, and any further
                        // polylines in the file are ignored.
                        IList<Polyline> polylines = layer.PolylineGroups.First().Value.Polylines;
                        if (polylines.Any())
                        {
                            points = polylines[0].Points.Select(ToVector).ToArray();
                        }
                    }
                }

                if (points.Any())
                {
                    profile.SetStringPoints(points);
                }
            }

            // The triangulation is redone when either array is missing, so both arrays are
            // replaced together and their indices stay consistent.
            if (profile.Triangles == null || profile.TriangulatedPoints == null)
            {
                Vector3[] points;
                IndexedTriangle[] triangles;
                TriangulateXY(profile, out points, out triangles);
                profile.TriangulatedPoints = points;
                profile.Triangles = triangles;
            }

            if (profile.Preview == null)
            {
                // A 48-pixel square thumbnail, generated once and then kept on the profile.
                profile.Preview = WallGeneration.DrawProfilePreview(48, profile);
            }

            return profile;
        }

        private static Vector3 ToVector(Point3D point)
        {
            return new Vector3(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Draws the profile outline and a marked origin into a size-by-size ARGB bitmap. When the
        /// profile has no usable width or height, or no points, the bitmap is returned with nothing
        /// drawn on it.
        /// </summary>
        private static Image DrawProfilePreview(int size, Profile profile)
        {
            Image image = new Bitmap(size, size, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image))
            {
                // The origin is folded into the bounds so the origin marker always falls inside
                // the image.
                Vector3 minPoint = Vector3.Min(new Vector3(0.0, 0.0, 0.0), profile.PointsMin);
                Vector3 maxPoint = Vector3.Max(new Vector3(0.0, 0.0, 0.0), profile.PointsMax);
                Vector3 centre = 0.5 * (minPoint + maxPoint);
                double xwidth = maxPoint.X - minPoint.X;
                double ywidth = maxPoint.Y - minPoint.Y;
                // A width within the Within005 tolerance of zero would give a huge or infinite
                // scale, so such profiles are not drawn.
                if (Smidgen.Within005.Greater(xwidth, 0.0) && Smidgen.Within005.Greater(ywidth, 0.0) && profile.Points != null && profile.Points.Length > 0)
                {
                    double scale;
                    // The larger extent is fitted to size minus 10 pixels, which leaves a 5-pixel
                    // margin. For example, size 48 with xwidth 20 and ywidth 10 gives scale 38 /
                    // 20 = 1.9 pixels per unit, applied to both axes so proportions are kept.
                    if (xwidth >= ywidth)
                    {
                        scale = (size - 10) / xwidth;
                    }
                    else
                    {
                        scale = (size - 10) / ywidth;
                    }
                    graphics.FillRectangle(Brushes.White, 0, 0, size, size);
                    // The origin marker is a 6-pixel circle with a 10-pixel cross through it.
                    PointF xAxis = Transform(new Vector3(0.0, 0.0, 0.0), scale, centre, size);
                    graphics.DrawEllipse(Pens.Black, xAxis.X - 3, xAxis.Y - 3, 6, 6);
                    graphics.DrawLine(Pens.Black, xAxis.X, xAxis.Y - 5, xAxis.X, xAxis.Y + 5);
                    graphics.DrawLine(Pens.Black, xAxis.X - 5, xAxis.Y, xAxis.X + 5, xAxis.Y);

                    PointF[] points = Transform(profile.Points, scale, centre, size);
                    graphics.DrawPolygon(Pens.Black, points);
                }
            }

            return image;

        }

        private static PointF[] Transform(Vector3[] points, double scale, Vector3 centre, int size)
        {
            PointF[] result = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                result[i] = Transform(points[i], scale, centre, size);
            }

            return result;
        }

        /// <summary>
        /// Moves the point relative to the bounds centre and scales it. It then flips Y, because
        /// image rows grow downward, and shifts to the image centre before rounding to whole
        /// pixels. For example, with size 48 the bounds centre maps to (24, 24).
        /// </summary>
        private static PointF Transform(Vector3 point, double scale, Vector3 centre, int size)
        {
            point = (point - centre) * scale;
            return System.Drawing.Point.Round(new PointF((float) point.X+size/2, (float)(-point.Y) + size / 2));
        }

        /// <summary>
        /// Returns a closed outline of 2N points for N path points. Left edge points sit at 0 to
        /// N-1 in path order, and right edge points follow in reverse order, so walking the array
        /// goes down the left side and back up the right. The edge offsets come from the profile's
        /// minimum and maximum X.
        /// </summary>
        public static Vector3[] CreateWall(Scenario scenario, Chunk c)
        {
            Vector3 minPoint, maxPoint;
            Profile profile = EnsureProfilePoints(scenario, c.Profile);
            profile.GetBounds(out minPoint, out maxPoint);
            Vector3[] resultPoints = new Vector3[c.Points.Length*2];
            PointOnPath[] pathPoints = c.Points;
            Plane startCutPlane = new Plane();
            int startCutIndex = -1;
            int startCutSign = 0;
            Plane endCutPlane = new Plane();
            int endCutIndex = -1;
            int endCutSign = 0;
            for (int i = 0; i < pathPoints.Length; i++)
            {
                PointOnPath pathPoint = pathPoints[i];
                Vector3 leftPoint;
                Vector3 rightPoint;
                // A cutting plane in the first half of the path (i*2 < N) sets the start cut, and
                // one in the second half sets the end cut. For example, with N = 5, indices 0 to 2
                // count as start and 3 to 4 as end. A later plane in the same half replaces an
                // earlier one.
                if (pathPoint.CuttingPlane.HasValue)
                {
                    if (i*2 < pathPoints.Length)
                    {
                        startCutIndex = i;
                        // The sign records which side of the plane lies beyond the cut, measured
                        // along Forward for the start and against Forward for the end.
                        startCutSign = Math.Sign(Vector3.Dot(pathPoint.CuttingPlane.Value.Normal, pathPoint.Forward));
                        startCutPlane = pathPoint.CuttingPlane.Value;
                    }
                    else
                    {
                        endCutIndex = i;
                        endCutSign = Math.Sign(Vector3.Dot(pathPoint.CuttingPlane.Value.Normal, -1.0*pathPoint.Forward));
                        endCutPlane = pathPoint.CuttingPlane.Value;
                    }
                    // At a cut point, the edge direction is the normalised cross product of
                    // Forward and Up, without the mitre factor used at other points.
                    Vector3 direction = Vector3.Cross(pathPoint.Forward, pathPoint.Up).Normalised();
                    leftPoint = pathPoint.Position + minPoint.X * direction;
                    rightPoint = pathPoint.Position + maxPoint.X * direction;
                }
                else
                {
                    leftPoint = pathPoint.Position + minPoint.X * pathPoint.MitreFactor * pathPoint.Right;
                    rightPoint = pathPoint.Position + maxPoint.X * pathPoint.MitreFactor * pathPoint.Right;
                }
                // Right points fill the array from the end so the outline stays a single loop.
                resultPoints[i] = leftPoint;
                resultPoints[resultPoints.Length - i - 1] = rightPoint;
            }

            // Scans forward from the cut point for the first index whose next left and right
            // points both lie on the recorded side. If none does, the cut index itself is used. A
            // zero distance has sign 0 and never matches.
            if (startCutIndex >= 0)
            {
                int iCut = startCutIndex;
                for (int i = startCutIndex; i+1 < pathPoints.Length; i++)
                {
                    int inext = i + 1;
                    Vector3 nextLeft = resultPoints[inext];
                    Vector3 nextRight = resultPoints[resultPoints.Length - inext - 1];
                    if (Math.Sign(startCutPlane.Distance(nextLeft)) == startCutSign && Math.Sign(startCutPlane.Distance(nextRight)) == startCutSign)
                    {
                        iCut = i;
                        break;
                    }
                }
                PointOnPath pathPoint = pathPoints[iCut];
                Vector3 leftPoint = resultPoints[iCut];
                Vector3 rightPoint = resultPoints[resultPoints.Length - iCut - 1];
                // Both edges are slid along Forward onto the cut plane. Every point from the path
                // start up to iCut then collapses onto these two points, so the outline begins
                // exactly at the plane.
                leftPoint = Intersections.LinePlane.Intersect(new Line(leftPoint, pathPoint.Forward), startCutPlane).Value;
                rightPoint = Intersections.LinePlane.Intersect(new Line(rightPoint, pathPoint.Forward), startCutPlane).Value;

                for (int i = 0; i <= iCut; i++)
                {
                    resultPoints[i] = leftPoint;
                    resultPoints[resultPoints.Length - i - 1] = rightPoint;
                }
            }

            // Mirrors the start cut but scans backwards, and the loop condition i-1 > 0 never
            // examines index 0. Points from iCut to the path end collapse onto the plane
            // intersection.
            if (endCutIndex >= 0)
            {
                int iCut = endCutIndex;
                for (int i = endCutIndex; i-1 > 0; i--)
                {
                    int inext = i - 1;
                    Vector3 nextLeft = resultPoints[inext];
                    Vector3 nextRight = resultPoints[resultPoints.Length - inext - 1];
                    if (Math.Sign(endCutPlane.Distance(nextLeft)) == endCutSign && Math.Sign(endCutPlane.Distance(nextRight)) == endCutSign)
                    {
                        iCut = i;
                        break;
                    }
                }
                PointOnPath pathPoint = pathPoints[iCut];
                Vector3 leftPoint = resultPoints[iCut];
                Vector3 rightPoint = resultPoints[resultPoints.Length - iCut - 1];
                leftPoint = Intersections.LinePlane.Intersect(new Line(leftPoint, pathPoint.Forward), endCutPlane).Value;
                rightPoint = Intersections.LinePlane.Intersect(new Line(rightPoint, pathPoint.Forward), endCutPlane).Value;

                for (int i = iCut; i < pathPoints.Length; i++)
                {
                    resultPoints[i] = leftPoint;
                    resultPoints[resultPoints.Length - i - 1] = rightPoint;
                }
            }

            return resultPoints;
        }

        /// <summary>
        /// Thins the path with EnsureMinimumDistance, then sweeps the ensured profile along it.
        /// </summary>
        public static TriangleMesh CreateSolid(Scenario scenario, Chunk chunk)
        {
            PointOnPath[] pathPoints = chunk.Points;
            pathPoints = EnsureMinimumDistance(pathPoints);
            var profile = WallGeneration.EnsureProfilePoints(scenario, chunk.Profile);

            return CreateSolid(pathPoints, profile);
        }

        /// <summary>
        /// Vertices are laid out as rings of P = TriangulatedPoints.Length points, with ring k at
        /// indices k*P to k*P+P-1. Each ring follows the order of TriangulatedPoints, so the
        /// profile's triangle indices apply to any ring by adding an offset. The builders return
        /// the number of segments, which is one fewer than the number of rings.
        /// </summary>
        public static TriangleMesh CreateSolid(PointOnPath[] pathPoints, Profile profile)
        {
            TriangleMesh result = new TriangleMesh();

            int ipointsPerPlane;
            if (profile.CanTwist)
            {
                ipointsPerPlane = CreateSolidPointsWithTwisting(pathPoints, profile, result);
            }
            else
            {
                ipointsPerPlane = CreateSolidPointsNoTwisting(pathPoints, profile, result);
            }

            bool closeEnds = true;
            bool closeSides = true;

            // With no segments, no caps are added. The end cap uses the last ring's offset, so P =
            // 4 with 2 segments gives offset 8. Its B and C are swapped to reverse the winding, so
            // the two caps face opposite ways.
            if (closeEnds && ipointsPerPlane > 0)
            {
                int profilePointCount = profile.TriangulatedPoints.Length;

                int startOffset = 0;
                int endOffset = ipointsPerPlane * profilePointCount;
                // Start face
                foreach (IndexedTriangle triangle in profile.Triangles)
                {
                    result.Add(triangle.A + startOffset, triangle.B + startOffset, triangle.C + startOffset);
                }
                // End face
                foreach (IndexedTriangle triangle in profile.Triangles)
                {
                    result.Add(triangle.A + endOffset, triangle.C + endOffset, triangle.B + endOffset);
                }

            }

            // Triangulate
            if (closeSides)
            {
                int pointsPerPlane =profile.TriangulatedPoints.Length;
                for (int plane = 1; plane <= ipointsPerPlane; plane++)
                {
                    int nextPlaneOffset = (plane-1) * pointsPerPlane;

                    // Each profile edge from a point to the next, with the last point wrapping
                    // back to 0, becomes a quad of two triangles between this ring and the next.
                    // For example, with P = 4 on the first ring, edge 3 gives (3, 0, 4) and (3, 4,
                    // 7).
                    for (int point = 0; point < pointsPerPlane; point++)
                    {
                        int pointNext = (point + 1) % pointsPerPlane;
                        result.Add(nextPlaneOffset + point, nextPlaneOffset + pointNext, nextPlaneOffset + pointNext + pointsPerPlane);
                        result.Add(nextPlaneOffset + point, nextPlaneOffset + pointNext + pointsPerPlane, nextPlaneOffset + point + pointsPerPlane);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Places one ring per path point directly from the profile, coincident points included. A
        /// path of zero or one point yields no vertices and 0 segments.
        /// </summary>
        private static int CreateSolidPointsNoTwisting(PointOnPath[] pathPoints, Profile profile, TriangleMesh result)
        {
            if (pathPoints.Length <= 1)
            {
                return 0;
            }
            else
            {
                foreach (PointOnPath pathPoint in pathPoints)
                {
                    CreateSolidProfilePoints(profile, result, pathPoint);
                }
                return pathPoints.Length - 1;
            }
        }

        /// <summary>
        /// Only the first ring is built from the profile. Each later ring is the previous ring
        /// projected along the segment direction onto the next point's cutting plane, or onto the
        /// plane through its position with normal Forward. Steps shorter than the Within0005
        /// tolerance are skipped, and the next offset is then measured from the skipped point. If
        /// every step is skipped, no vertices are added and 0 is returned.
        /// </summary>
        private static int CreateSolidPointsWithTwisting(PointOnPath[] pathPoints, Profile profile, TriangleMesh result)
        {
            int ipointsPerPlane = 0;
            PointOnPath startPoint = pathPoints[0];
            Vector3[] startSolidPoints = null;
            for (int i = 1; i < pathPoints.Length; i++)
            {
                PointOnPath endPoint = pathPoints[i];
                Vector3 offset = endPoint.Position - startPoint.Position;
                if (!Smidgen.Within0005.Greater(offset.Length, 0.0))
                {
                    startPoint = endPoint;
                    continue;
                }
                // The first ring is created lazily, so a leading run of coincident points adds no
                // vertices.
                if (startSolidPoints == null)
                {
                    startSolidPoints = CreateSolidProfilePoints(profile, result, startPoint);

                }
                startSolidPoints = CreateSolidProfilePoints(startSolidPoints, offset.Normalised(), result, endPoint);
                ipointsPerPlane++;
                startPoint = endPoint;
            }

            return ipointsPerPlane;
        }

        /// <summary>
        /// Maps profile X along Right scaled by MitreFactor and profile Y along Up, and ignores
        /// profile Z. With a cutting plane, each point slides along Forward onto it, and the
        /// unprojected point is kept when no intersection exists. Vertices are added in
        /// TriangulatedPoints order.
        /// </summary>
        private static Vector3[] CreateSolidProfilePoints(Profile profile, TriangleMesh result, PointOnPath pathPoint)
        {
            Vector3[] solidPoints = new Vector3[profile.TriangulatedPoints.Length];

            for (int i = 0; i < profile.TriangulatedPoints.Length; i++)
            {
                Vector3 profilePoint = profile.TriangulatedPoints[i];
                Vector3 worldPoint = profilePoint.X * pathPoint.MitreFactor * pathPoint.Right
                                        + profilePoint.Y * pathPoint.Up
                                        + pathPoint.Position;
                if (pathPoint.CuttingPlane != null)
                {
                    Vector3? startCutPoint = Intersections.LinePlane.Intersect(
                      new Line(worldPoint, pathPoint.Forward),
                      pathPoint.CuttingPlane.Value);

                    worldPoint = startCutPoint ?? worldPoint;
                }

                result.Add(worldPoint);
                solidPoints[i] = worldPoint;
            }

            return solidPoints;
        }

        /// <summary>
        /// Each vertex moves in a straight line along the given direction, so the new ring is
        /// derived from the previous ring rather than rebuilt from Right and Up.
        /// </summary>
        private static Vector3[] CreateSolidProfilePoints(Vector3[] profilePoints, Vector3 direction, TriangleMesh result, PointOnPath pathPoint)
        {
            Vector3[] solidPoints = new Vector3[profilePoints.Length];
            Plane cuttingPlane = pathPoint.CuttingPlane ?? new Plane(pathPoint.Forward, pathPoint.Position);

            for (int i = 0; i < profilePoints.Length; i++)
            {
                var worldPoint = Intersections.LinePlane.Intersect(new Line(profilePoints[i], direction), cuttingPlane).Value;

                result.Add(worldPoint);
                solidPoints[i] = worldPoint;
            }

            return solidPoints;
        }

        /// <summary>
        /// An empty profile gives empty outputs without calling the triangulator, which would
        /// otherwise read the first point.
        /// </summary>
        private static void TriangulateXY(Profile profile, out Vector3[] points, out IndexedTriangle[] triangles)
        {
            if (profile.Points.Length == 0)
            {
                points = new Vector3[0];
                triangles = new IndexedTriangle[0];
                return;
            }

            Polygon2D polygon = new Polygon2D(profile.Points);
            points = TriangulateXYUsingEyeshot(profile.Points, out triangles);
        }

        #region Eyeshot Triangulation

        /// <summary>
        /// Triangulates the XY projection of the polygon and returns only the vertices that some
        /// triangle uses, with Z set to 0 and triangle indices renumbered to match. Needs at least
        /// one input point.
        /// </summary>
        public static Vector3[] TriangulateXYUsingEyeshot(Vector3[] inputPoints, out IndexedTriangle[] triangles)
        {
            // Convert to eyeshot points.
            List<Point2D> outer = new List<Point2D>();
            foreach (Vector3 p in inputPoints)
            {
                outer.Add(new Point2D(p.X, p.Y));
            }
            // The last point must be same as the first
            const double Smidgen = 0.00001;
            // The loop is closed with a copy of the first point when its ends are more than
            // 0.00001 apart.
            if (outer[0].DistanceTo(outer[outer.Count - 1]) > Smidgen)
            {
                outer.Add(new Point2D(outer[0].X, outer[0].Y));
            }

            Point2D[] vertices;
            IndexTriangle[] indexTriangles;

            EyeshotTriangulate(outer, out vertices, out indexTriangles);

            // Convert back to Vector3
            // We need to get rid of any vertices that are not included in the indexTriangles
            List<Vector3> final = new List<Vector3>();
            // vertexMap takes a triangulator index to its position in final, keeping the original
            // order. For example, if vertices 0, 1, 3 and 4 are used, 3 maps to 2 and 4 maps to 3,
            // and vertex 2 is dropped. The dictionary serves as the set of used indices.
            int[] vertexMap = new int[vertices.Length];
            Dictionary<int, bool> indexedVertices = new Dictionary<int, bool>();
            foreach (IndexTriangle t in indexTriangles)
            {
                indexedVertices[t.V1] = true;
                indexedVertices[t.V2] = true;
                indexedVertices[t.V3] = true;
            }

            for (int i = 0; i < vertices.Length; i++)
            {
                if (indexedVertices.ContainsKey(i))
                {
                    Point2D point = vertices[i];
                    vertexMap[i] = final.Count;
                    final.Add(new Vector3(point.X, point.Y, 0.0));
                }
            }

            triangles = indexTriangles.Select(
                (t) => new IndexedTriangle(
                  vertexMap[t.V1],
                  vertexMap[t.V2],
                  vertexMap[t.V3])).ToArray();

            return final.ToArray();
        }

        private static void EyeshotTriangulate(
          List<Point2D> outer,
          out Point2D[] vertices,
          out IndexTriangle[] triangles)
        {
            Delaunay delaunay = new Delaunay(outer, (IList<Point2D>)null, (IList<IList<Point2D>>)null, true);
            delaunay.Triangulate(out vertices, out triangles);
        }

        #endregion

        /// <summary>
        /// Always keeps the first and last points, and keeps an interior point only if it lies more
        /// than 4.0 units from the last kept point. For example, positions 0, 1, 3, 5, 6 and 9
        /// along a line keep 0, 5 and 9. The last point is kept even when it is closer than 4, and
        /// a one-point path returns that point twice. Needs a non-empty array.
        /// </summary>
        private static PointOnPath[] EnsureMinimumDistance(PointOnPath[] pathPoints)
        {
            List<PointOnPath> pathPointsAllowed = new List<PointOnPath>();
            pathPointsAllowed.Add(pathPoints[0]);
            for (int i = 1; i + 1 < pathPoints.Length; i++)
            {
                Vector3 distance = pathPoints[i].Position - pathPointsAllowed.Last().Position;
                if (distance.Length > 4.0)
                {
                    pathPointsAllowed.Add(pathPoints[i]);
                }
            }
            pathPointsAllowed.Add(pathPoints[pathPoints.Length - 1]);

            pathPoints = pathPointsAllowed.ToArray();
            return pathPoints;
        }
    }
}
