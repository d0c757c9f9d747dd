using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Maths
{
    /// <summary>
    /// A class for creating TriangleMesh instances on a range of shapes.
    /// </summary>
    public static class TriangleMeshCreator
    {
        /// <summary>
        /// Creates a cuboid from the given box object.
        /// </summary>
        public static TriangleMesh CreateCube(Box box)
        {
            // Corners 0-3 are the -z face and 4-7 the +z face, both counter-clockwise seen from
            // +z; the face lists below depend on this numbering.
            TriangleMesh result = new TriangleMesh();
            result.Add(box.GetPoint(-1.0, -1.0, -1.0));
            result.Add(box.GetPoint(1.0, -1.0, -1.0));
            result.Add(box.GetPoint(1.0, 1.0, -1.0));
            result.Add(box.GetPoint(-1.0, 1.0, -1.0));
            result.Add(box.GetPoint(-1.0, -1.0, 1.0));
            result.Add(box.GetPoint(1.0, -1.0, 1.0));
            result.Add(box.GetPoint(1.0, 1.0, 1.0));
            result.Add(box.GetPoint(-1.0, 1.0, 1.0));

            // Each face is listed so its fanned triangles share one winding, which SignedVolume
            // relies on.
            result.AddConvexFace(3, 2, 1, 0);
            result.AddConvexFace(2, 6, 5, 1);
            result.AddConvexFace(7, 6, 2, 3);
            result.AddConvexFace(4, 7, 3, 0);
            result.AddConvexFace(5, 4, 0, 1);
            result.AddConvexFace(7, 4, 5, 6);

            return result;
        }

        /// <summary>
        /// Creates a simple axis-aligned box with the dimensions given.
        /// </summary>
        public static TriangleMesh CreateCube(double x, double y, double z)
        {
            // The box is given half extents, so x, y and z are the full edge lengths.
            return CreateCube(new Box(new Vector3(0, 0, 0), new Vector3(1.0, 0, 0), new Vector3(0, 1.0, 0), new Vector3(0, 0, 1.0), x / 2.0, y / 2.0, z/2.0));
         }

        /// <summary>
        /// Creates a cone object consistent with the given angle of repose; the shape is created with
        /// unit height and placed on the Z axis.  I experimentally found out that the triangle on the
        /// yy axis with Y = 1.0 and then X = 1.0/Tan(AoR) makes an AoR cone, so this method creates
        /// that.
        /// </summary>
        public static TriangleMesh CreateCone(double angleOfReposeDegrees)
        {
            double tanAngleOfRepose = Math.Tan(angleOfReposeDegrees.ToRadians());
            double y = 1;
            // With unit height, radius = 1 / tan(angle). Example: 45 degrees gives radius 1. An
            // angle of 0 divides by zero, and 90 gives radius near 0.
            double x = y / tanAngleOfRepose;

            // The profile's Y becomes height in Z when revolved: centre, rim, apex.
            return Revolve(new Vector3(0.0, 0.0, 0.0), new Vector3(x, 0.0, 0.0), new Vector3(0, y, 0.0));
        }

        public static TriangleMesh CreateRoundedCone(double angleOfReposeDegrees)
        {
            double tanAngleOfRepose = Math.Tan(angleOfReposeDegrees.ToRadians());
            double y = 1.0;
            double x = y / tanAngleOfRepose;

            // The bend fractions set where along the slope the rounding starts and ends; the flat
            // variant starts it lower down.
            return CreateSmoothedCone(x, y, 0.9, 0.95);
        }

        public static TriangleMesh CreateFlatRoundedCone(double angleOfReposeDegrees)
        {
            double tanAngleOfRepose = Math.Tan(angleOfReposeDegrees.ToRadians());
            double y = 1.0;
            double x = y / tanAngleOfRepose;

            return CreateSmoothedCone(x, y, 0.56, 0.6);
        }

        /// <summary>
        /// Revolves the given set of points around the Z axis and returns the resulting
        /// surface as a new mesh.  The points must describe an arc in 2 dimensions.
        /// </summary>
        public static TriangleMesh Revolve(params Vector3[] points)
        {
            TriangleMesh result = new TriangleMesh();

            //major angle increment, in degrees, each regular face is 360/majorAngleIncrement quads in width
            double majorAngleIncrement = 8;
            Vector3 rotationAxis = new Vector3(0.0, 0.0, 1.0);

            //triangle strip for each input edge; first triangle is top-left bottom-left top-right,
            //then next is bottom-left top-right bottom-right.
            int first = -1;
            foreach (Vector3 point in points)
            {
                int firstNewPoint = result.Points.Count;
                // Points on the axis become a single vertex and not a ring, so the neighbouring
                // strip is built as a fan.
                if (Smidgen.Within00005.Equals(point.X, 0.0))
                {
                    result.Add(new Vector3(point.X, 0.0, point.Y));
                }
                else
                {
                    // 8 degrees gives 45 points per ring, and every off-axis ring has the same
                    // count, which the strip case relies on.
                    for (double majorAngle = 0.0; majorAngle < 360; majorAngle += majorAngleIncrement)
                    {
                        result.Add(new Vector3(point.X, 0.0, point.Y).RotateAround(rotationAxis, majorAngle));
                    }
                }
                int lastNewPoint = result.Points.Count;

                if (first >= 0)
                {
                    // Equal ring sizes give a quad strip. The modulo wraps the last quad back to
                    // index 0 to close the ring.
                    if (lastNewPoint - firstNewPoint == firstNewPoint - first)
                    {
                        // The simple case; no pointy bits, just a blind quad for each pair of points.
                        for (int i = 0; i < (firstNewPoint - first); ++i)
                        {
                            result.Add(first + i,
                                firstNewPoint + i,
                                firstNewPoint + ((i + 1) % (firstNewPoint - first)));

                            result.Add(first + i,
                                firstNewPoint + ((i + 1) % (firstNewPoint - first)),
                                first + ((i + 1) % (firstNewPoint - first)));
                        }
                    }
                    else if (lastNewPoint - firstNewPoint == 1)
                    {
                        // Triangles converging to a point.
                        int p = firstNewPoint;
                        for (int i = 0; i < (firstNewPoint - first); ++i)
                        {
                            result.Add(first + i,
                                p,
                                first + ((i + 1) % (firstNewPoint - first)));
                        }
                    }
                    else if (firstNewPoint - first == 1)
                    {
                        // Triangles diverging from a point.
                        int p = first;
                        for (int i = 0; i < (lastNewPoint - firstNewPoint); ++i)
                        {
                            result.Add(firstNewPoint + i,
                                firstNewPoint + ((i + 1) % (lastNewPoint - firstNewPoint)),
                                p);
                        }
                    }
                }

                first = firstNewPoint;
            }

            return result;
        }

        static TriangleMesh CreateSmoothedCone(double r, double h, double startBendAt, double endBendAt)
        {
            // Clamps both fractions to [0, 1] and keeps the end no lower than the start.
            startBendAt = Math.Max(0, Math.Min(startBendAt, 1.0));
            endBendAt = Math.Max(startBendAt, Math.Min(endBendAt, 1.0));

            List<Vector3> controlPoints = new List<Vector3>();
            Vector3 lowLeft = new Vector3(r, 0.0, 0.0);
            Vector3 direction = new Vector3(0, h, 0.0) - lowLeft;

            controlPoints.Add(new Vector3(0.0, 0.0, 0.0));
            controlPoints.Add(lowLeft);
            // The intermediate points sit at fractions of startBendAt, so the straight part of the
            // slope ends exactly where the curve begins.
            for (double ramp = 0.1; ramp < startBendAt; ramp += 0.11)
            {
                controlPoints.Add(lowLeft + direction * startBendAt * ramp);
            }

            Vector3 bp0 = lowLeft + direction * startBendAt;
            Vector3 bp1 = lowLeft + direction * (0.5 * (startBendAt + endBendAt));
            Vector3 bp2 = lowLeft + direction * endBendAt;
            // Pulls the last control point in toward the axis so the curve rounds over the top and
            // doesn't meet it at the slope.
            bp2.X *= 0.75;
            // Ending on the axis closes the top into a single apex point, which Revolve then fans.
            Vector3 bp3 = new Vector3(0, bp2.Y, 0.0);

            controlPoints.AddRange(BezierHelper.GetPoints(13, bp0, bp1, bp2, bp3));
            
            return TriangleMeshCreator.Revolve(controlPoints.ToArray());
        }
    }
}
