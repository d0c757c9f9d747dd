/*
 * Extension helpers that answer geometric questions about mine headings, whose centrelines are
 * polylines of Vector3 points. They test whether a heading is near-vertical, starts at a point or
 * runs in a direction, and find the closest point on a centreline. The public closest-point
 * overloads pass a distance function to one private scan over the centreline segments. That scan
 * keeps the nearest segment, its length along the heading and the nearer vertex, and
 * GetPointOnCentreline turns these into the result. Merge combines several parameter lists into
 * rows of a binding table, one row per distinct length along.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model.Development;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Maths;
using MineSched.Util;

namespace MineSched.Logic.Development
{
    public static class HeadingHelper
    {

        /// <summary>
        /// Near-vertical test: the absolute incline must exceed 89 degrees, so both up and down
        /// shafts count.
        /// </summary>
        public static bool IsShaft(this Vector3 direction)
        {
            return Math.Abs(direction.InclineDegrees) > 89.0;
        }

        /// <summary>
        /// Only the first centreline segment is checked, and a heading with fewer than two points
        /// is never a shaft.
        /// </summary>
        public static bool IsShaft(this Heading heading)
        {
            if (heading.Centreline.Points.Length >= 2)
            {
                return IsShaft(heading.Centreline.Points[1] - heading.Centreline.Points[0]);
            }

            return false;
        }

        public static PointOnCentreline GetClosestPoint(this Heading heading, Segment lineSegment)
        {
            return heading.GetClosestPoint(from => new SegmentResult(from, Segment.Distance(from, lineSegment)));
        }

        /// <summary>
        /// Turns a length along the heading into a 3D point, then projects that point back with the
        /// point overload.
        /// </summary>
        public static PointOnHeading GetClosestPoint(this Heading heading, double lengthAlong)
        {
            var point = DistanceHelpers.GetPointAlong(heading, lengthAlong);

            return heading.GetClosestPoint(point);
        }

        /// <summary>
        /// Lazy filter: AcceptItem is called once per heading, and only as the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<Heading> Filter(this IEnumerable<Heading> headings, IScheduleItemFilter filter)
        {
            foreach (var heading in headings)
            {
                if (filter.AcceptItem(heading))
                {
                    yield return heading;
                }
            }
        }

        public static bool HasParametersAlongHeading(this DevelopmentDesign design, Heading heading)
        {
            return design.Parameters.Any(parameter => parameter.Heading == heading);
        }

        /// <summary>
        /// Rows are added to the table lazily, only as the result is enumerated.
        /// </summary>
        public static IEnumerable<HeadingParameter> Merge(HeadingParametersBindingList table, params IEnumerable<HeadingParameter>[] inputs)
        {
            HeadingParameter current = null;
            // Non-null inputs are flattened and tagged with their position among the non-null
            // inputs. They are sorted by LengthAlong using the Smidgen comparer, and ties are
            // broken by that position, so later arguments follow earlier ones at the same length.
            var array = (from i in inputs.Where(input => input != null).Select((parameters, index) => new { Index = index, Params = parameters })
                         let index = i.Index
                         from p in i.Params
                         select new { Index = index, Params = p }).OrderBy(i => i.Params.LengthAlong, DistanceHelpers.Smidgen).ThenBy(i => i.Index).ToArray();

            // Example: if A holds 10 and 20 and B holds 10, the order is A10, B10, A20. A10
            // creates a row and B10 is applied onto it. At 20 that row is yielded and A20 starts a
            // new row, which is yielded after the loop.
            foreach (var item in array)
            {
                // A new group starts when the length differs from the current row's LengthAlong by
                // more than the Smidgen tolerance.
                if (current != null && !DistanceHelpers.Smidgen.Equals(current.LengthAlong, item.Params.LengthAlong))
                {
                    yield return current;
                    current = null;
                }
                if (current == null)
                {
                    current = table.AddNew();
                    current.CopyFrom(item.Params);
                }
                else
                {
                    current.ApplyFrom(item.Params);
                }
            }
            if (current != null)
            {
                yield return current;
            }
        }

        public static PointOnHeading GetClosestPoint(this Heading heading, Vector3 point)
        {
            var pointOnHeading = heading.GetClosestPoint(from => new SegmentResult(from, Segment.Distance(from, point)));
            return (PointOnHeading)pointOnHeading;
        }

        /// <summary>
        /// Scans the segments listed by the pair's StartIndexes, starting from the pair's first
        /// point as the best candidate. A segment replaces it only when strictly closer. The length
        /// along is then measured on the heading's own centreline: the length up to the segment
        /// start, plus the distance from that start to the closest point.
        /// </summary>
        public static PointOnCentreline GetClosestPoint(this KeyValuePair<Heading, Maths.LineSegmentList> pair, Vector3 point)
        {
            var points = pair.Value.Points;
            var closestPoint = points[0];
            var distanceSquared = (closestPoint - point).LengthSquared;
            var segmentIndex = 0;
            foreach (var startIndex in pair.Value.StartIndexes)
            {
                var endIndex = startIndex + 1;
                var from = new Segment(points[startIndex], points[endIndex]);
                var segmentResult = new SegmentResult(from, Segment.Distance(from, point));
                if (segmentIndex < 0 || segmentResult.DistanceSquared < distanceSquared)
                {
                    distanceSquared = segmentResult.DistanceSquared;
                    closestPoint = segmentResult.PointOnSegment;
                    segmentIndex = startIndex;
                }
            }
            var lengthAlong = DistanceHelpers.GetLengthAlong(pair.Key, 0, segmentIndex);
            var centreline = pair.Key.Centreline;
            var segmentStart = centreline[segmentIndex];
            var segmentEnd = pair.Key.Centreline[segmentIndex + 1];
            lengthAlong += (closestPoint - segmentStart).Length;
            // The returned index is moved to the segment end when the closest point lies nearer to
            // it than to the start.
            if ((closestPoint - segmentEnd).LengthSquared < (closestPoint - segmentStart).LengthSquared)
            {
                segmentIndex++;
            }
            return GetPointOnCentreline(pair.Key, closestPoint, lengthAlong, segmentIndex);
        }

        public static bool IsStartingAtPoint(this Heading heading, Vector3 startPoint, Smidgen smidgen = null)
        {
            // With no tolerance given, Smidgen.Within0005 is used, and a centreline of fewer than
            // two points never matches.
            smidgen = (smidgen ?? Smidgen.Within0005);
            return heading.Centreline.Points.Length >= 2 && smidgen.Equals((heading.Centreline.Points[0] - startPoint).Length, 0.0);
        }

        public static bool IsDirectionEqual(this Heading heading, Vector3 direction, Smidgen smidgen = null)
        {
            if (heading.Centreline.Points.Length > 1)
            {
                var first = heading.Centreline.Points[1] - heading.Centreline.Points[0];
                // The dot product of two normalised vectors equals 1 only when they point the same
                // way. An opposite direction gives -1 and fails the test.
                var num = Vector3.Dot(direction.Normalised(), first.Normalised());
                smidgen = (smidgen ?? Smidgen.Within00005);
                return smidgen.Equals(num, 1.0);
            }
            return false;
        }

        /// <summary>
        /// Compares Points pairwise in order, so the same points in reversed order, or lists of
        /// different lengths, give false.
        /// </summary>
        public static bool AreAllPointsCoincident(this Heading heading, Heading otherHeading)
        {
            if (heading.Points.Length == otherHeading.Points.Length)
            {
                for (var i = 0; i < heading.Points.Length; i++)
                {
                    if (heading.Points[i].Equals(otherHeading.Points[i]))
                    {
                        continue;
                    }
                    
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// One pass over the segments in order. lengthSoFar holds the length of all earlier
        /// segments, so the winner's length along is that sum plus the distance from its start
        /// vertex to the closest point. The first segment is always taken, so any centreline of two
        /// or more points has a result. With fewer points the index stays -1 and the method returns
        /// null.
        /// </summary>
        private static PointOnCentreline GetClosestPoint(this Heading heading, Func<Segment, SegmentResult> distanceFunction)
        {
            var point = heading.Centreline[0];
            var closestDistanceSquared = double.PositiveInfinity;
            var segmentIndex = -1;
            var lengthSoFar = 0.0;
            var lengthAlong = 0.0;
            for (var i = 1; i < heading.Centreline.Points.Length; i++)
            {
                var from = new Segment(heading.Centreline.Points[i - 1], heading.Centreline.Points[i]);
                var segmentResult = distanceFunction(from);
                if (segmentIndex < 0 || segmentResult.DistanceSquared < closestDistanceSquared)
                {
                    closestDistanceSquared = segmentResult.DistanceSquared;
                    point = segmentResult.PointOnSegment;
                    // Picks the nearer vertex: a fraction of 0.5 or less gives the segment's start
                    // index i-1, otherwise its end index i. For example, a fraction of 0.3 on the
                    // segment from point 1 to point 2 gives index 1.
                    segmentIndex = ((!(segmentResult.FractionAlongSegment <= 0.5)) ? i : (i - 1));
                    lengthAlong = lengthSoFar + (point - heading.Centreline.Points[i - 1]).Length;
                }
                lengthSoFar += from.Length;
            }

            return GetPointOnCentreline(heading, point, lengthAlong, segmentIndex);
        }

        private static PointOnCentreline GetPointOnCentreline(Heading heading, Vector3 point, double lengthAlong, int closestIndex)
        {
            // An index outside the centreline yields null instead of a point.
            if (closestIndex >= 0 && closestIndex < heading.Centreline.Length)
            {
                return new PointOnCentreline
                {
                    DistanceAlongCentreline = lengthAlong,
                    Heading = heading,
                    ClosestCentrelineIndex = closestIndex,
                    Point = point
                };
            }
            return null;
        }
        private struct SegmentResult
        {
            public Vector3 PointOnSegment;

            public double FractionAlongSegment;

            public double DistanceSquared;

            public SegmentResult(Segment segmentA, SegmentSegmentDistance distance)
            {
                this.PointOnSegment = distance.ClosestPointA;
                // The fraction is the parameter divided by the segment length plus 0.5, so a
                // parameter of 0 gives 0.5, the threshold used to choose the nearer vertex.
                this.FractionAlongSegment = distance.ParameterA / segmentA.Length + 0.5;
                this.DistanceSquared = distance.DistanceSquared;
            }

            public SegmentResult(Segment segment, SegmentPointDistance distance)
            {
                var length = segment.Length;
                this.PointOnSegment = distance.ClosestPoint;
                // Degenerate segments, with a length within the zero tolerance, get a fraction of
                // 0 instead of dividing by their length.
                if (Segment.ZeroToleranceSmidgen.Greater(length, 0.0))
                {
                    this.FractionAlongSegment = distance.Parameter / length + 0.5;
                }
                else
                {
                    this.FractionAlongSegment = 0.0;
                }
                this.DistanceSquared = distance.DistanceSquared;
            }
        }
    }
}
