/*
 * Builds a local frame (position, forward, right, up) at each vertex of a polyline path. At
 * interior vertices the forward direction bisects the incoming and outgoing segments, and
 * MitreFactor gives the widening needed to turn the corner. End vertices, coincident points and
 * near-reversals fall back to a single-segment frame with factor 1. PointsOnPathArray wraps the
 * resulting frames so their positions can be read back as an IPointsArray.
 */
namespace MineSched.Logic.Development
{
    using MineSched.Maths;
    using MineSched.Model.Development;
    using MineSched.Util;
    using System;
    using System.Linq;

    public struct PointOnPath
    {
        public Vector3 Position;

        public Vector3 Forward;

        public Vector3 Right;

        public Vector3 Up;

        /// <summary>
        /// 1 / sin(half the angle at the vertex), or 1 where the frame comes from a single segment.
        /// </summary>
        public double MitreFactor;

        public Plane? CuttingPlane;

        /// <summary>
        /// An empty input gives an empty array, and a lone point gets the fixed frame forward +X,
        /// right -Y, up +Z. Repeating the first point as a, and the last as c, makes the
        /// three-point overload use only the first or last segment at the ends.
        /// </summary>
        public static PointOnPath[] FromPoints(IPointsArray points)
        {
            var result = new PointOnPath[points.Length];
            if (points.Length == 1)
            {
                result[0].Position = points[0];
                result[0].Forward = new Vector3(1, 0, 0);
                result[0].Right = new Vector3(0, -1, 0);
                result[0].Up = new Vector3(0, 0, 1);
            }
            else if (points.Length > 1)
            {
                result[0] = FromPoints(points[0], points[0], points[1]);
                for (int i = 1; i < points.Length - 1; i++)
                    result[i] = FromPoints(points[i - 1], points[i], points[i + 1]);
                result[points.Length - 1] = FromPoints(points[points.Length - 2], points[points.Length - 1], points[points.Length - 1]);
                // Needed when the last two points coincide: the all-coincident branch then returns
                // the position of the second-last point.
                result[points.Length - 1].Position = points[points.Length - 1];
            }
            return result;
        }

        public static PointOnPath FromPoints(Vector3 a, Vector3 b, Vector3 c)
        {
            // Points within 0.001 of each other count as the same point.
            if ((a - b).Length < 0.001 && (b - c).Length < 0.001)
                return new PointOnPath { Position = a, Forward = new Vector3(1, 0, 0), Up = new Vector3(0, 0, 1), Right = new Vector3(0, -1, 0) };
            if ((a - b).Length < 0.001)
            {
                var result = CalculatePoint(b, c);
                result.Position = b;
                return result;
            }
            else if ((b - c).Length < 0.001)
            {
                var result = CalculatePoint(a, b);
                result.Position = b;
                return result;
            }
            else
            {
                // The angle is in degrees, measured between the directions back to a and on to c.
                // Below 1 degree the path nearly doubles back, so the summed directions would
                // almost cancel and the factor would blow up. The outgoing segment is used
                // instead.
                var angle = Vector3.AngleBetween(a - b, c - b);
                if (angle < 1)
                {
                    var result = CalculatePoint(b, c);
                    result.Position = b;
                    return result;
                }

                // Calculate mitre vector
                var forwardLeft = b - a;
                var forwardRight = c - b;
                var forwardLeftNormalised = forwardLeft.Normalised();
                var forwardRightNormalised = forwardRight.Normalised();

                var mitrePoint = new PointOnPath();
                mitrePoint.Position = b;
                mitrePoint.Forward = (forwardLeftNormalised + forwardRightNormalised).Normalised();

                // The up vector depends on the direction. For a shaft it is taken from the cross
                // product with the X axis. For an incline over 5 degrees it is tilted to stay
                // perpendicular to forward in the vertical plane. Otherwise it is world Z.
                if (HeadingHelper.IsShaft(mitrePoint.Forward))
                {
                    mitrePoint.Up = Vector3.Cross(mitrePoint.Forward, new Vector3(1, 0, 0));
                }
                else
                {
                    if (Math.Abs(mitrePoint.Forward.InclineDegrees) > 5)
                    {
                        var up = (Vector3.Cross(mitrePoint.Forward, new Vector3(0, 0, 1)).Normalised());
                        mitrePoint.Up = (Vector3.Cross(up, mitrePoint.Forward)).Normalised();
                    }
                    else
                    {
                        mitrePoint.Up = new Vector3(0, 0, 1);
                    }
                }

                // Right is forward × up. For forward +X and up +Z this gives -Y, matching the
                // default frame.
                mitrePoint.Right = Vector3.Cross(mitrePoint.Forward, mitrePoint.Up).Normalised();

                // Example: a straight run has an angle of 180, so sin 90° = 1 and the factor is 1.
                // A right-angle corner gives 1 / sin 45° ≈ 1.414.
                mitrePoint.MitreFactor = 1 / Math.Sin(MathsExtensions.ToRadians(angle) / 2);
                return mitrePoint;
            }
        }

        /// <summary>
        /// Calculates a point along a develpment path, excluding the position property of the PointOnPath
        /// </summary>
        private static PointOnPath CalculatePoint(Vector3 a, Vector3 b)
        {
            var result = new PointOnPath();
            var forward = b - a;
            result.Forward = forward.Normalised();
            result.MitreFactor = 1;

            // Uses the same up-vector rules as the mitre case, but for a single segment.
            if (HeadingHelper.IsShaft(result.Forward))
            {
                result.Up = Vector3.Cross(result.Forward, new Vector3(1, 0, 0)).Normalised();
            }
            else
            {
                if (Math.Abs(result.Forward.InclineDegrees) > 5)
                {
                    var up = (Vector3.Cross(result.Forward, new Vector3(0, 0, 1)).Normalised());
                    result.Up = (Vector3.Cross(up, result.Forward)).Normalised();
                }
                else
                {
                    result.Up = new Vector3(0, 0, 1);
                }
            }
            result.Right = Vector3.Cross(result.Forward, result.Up).Normalised();
            return result;
        }
    }

    public struct PointsOnPathArray : IPointsArray
    {
        private PointOnPath[] points;

        public PointsOnPathArray(PointOnPath[] points)
        {
            this.points = points;
        }

        public int Length => points.Length;

        /// <summary>
        /// Builds a new array on each read.
        /// </summary>
        public Vector3[] Positions => points.Select(p => p.Position).ToArray();

        public Vector3 this[int index] => points[index].Position;
    }
}
