/*
 * Measures and searches polylines by distance along them. Lengths are sums of straight segment
 * lengths between consecutive vertices. The search methods walk the same running total to find a
 * vertex index, an interpolated point, or where to insert extra points. Distance matches are
 * judged through the shared Smidgen instance rather than by exact equality. The overloads accept
 * headings, vector lists, point arrays or path points, and all feed into the same accumulation
 * loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using MineSched.Expression;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Maths;
using ThreeDVector = MineSched.Maths.Vector3;

namespace MineSched.Logic.Development
{
    public static class DistanceHelpers
    {
        /// <summary>
        /// Shared comparer created with 0.0005. The index searches, GetPointAlong,
        /// RemoveCollinearPoints and the extra-point merge all compare distances through it, so
        /// changing it shifts every match they report.
        /// </summary>
        public static readonly Smidgen Smidgen = new Smidgen(0.0005);


        public static double GetLengthAlong(Heading heading)
        {
            var points = heading.Centreline;
            // Passing the point count as endPoint measures the whole centreline, because the end
            // index is clamped to the last point.
            return GetLengthAlong(points.Points, 0, heading.Centreline.Points.Length);
        }


        public static double GetLengthAlong(this IList<ThreeDVector> points)
        {
            return GetLengthAlong(points, 0, points.Count);
        }


        public static double GetLengthAlong(IPointsArray points)
        {
            return GetLengthAlong(points, 0, points.Length);
        }


        public static double GetLengthAlong(Heading heading, int startPoint, int endPoint)
        {
            return GetLengthAlong(heading.Centreline.Points, startPoint, endPoint);
        }
        

        /// <summary>
        /// Sums segment lengths from vertex startPoint to vertex endPoint inclusive, clamping
        /// endPoint to the last vertex. With four points, start 1 and end 10 give n = min(11, 4) =
        /// 4, so segments 1-2 and 2-3 are added. If startPoint is not below the clamped end, or
        /// there are fewer than two points, the result is 0.
        /// </summary>
        public static double GetLengthAlong(IList<ThreeDVector> points, int startPoint, int endPoint)
        {
            var length = 0.0;
            for (int i = startPoint + 1, n = Math.Min(endPoint + 1, points.Count); i < n; ++i)
            {
                length += (points[i] - points[i - 1]).Length;
            }
            return length;
        }


        /// <summary>
        /// Same accumulation as the list overload, reading points through IPointsArray indexing.
        /// </summary>
        public static double GetLengthAlong(IPointsArray points, int startPoint, int endPoint)
        {
            var length = 0.0;
            for (int i = startPoint + 1, n = Math.Min(endPoint + 1, points.Length); i < n; ++i)
            {
                length += (points[i] - points[i - 1]).Length;
            }
            return length;
        }


        /// <summary>
        /// Returns the vertex whose cumulative distance from the first vertex matches target. A
        /// target matching zero gives 0, and -1 means no vertex lands on it. With vertex distances
        /// 0, 3, 7, target 7 gives 2 and target 5 gives -1.
        /// </summary>
        public static int FindIndex(this IList<ThreeDVector> points, double target)
        {
            if (Smidgen.Equals(0, target))
                return 0;
            var totalDistance = 0.0;
            for (var i = 1; i < points.Count; ++i)
            {
                totalDistance += (points[i] - points[i - 1]).Length;
                if (Smidgen.Equals(totalDistance, target))
                    return i;
            }
            return -1;
        }


        /// <summary>
        /// Same search as the list overload, measured between each path point's Position.
        /// </summary>
        public static int FindIndex(PointOnPath[] points, double target)
        {
            if (Smidgen.Equals(0, target))
                return 0;
            var totalDistance = 0.0;
            for (var i = 1; i < points.Length; ++i)
            {
                totalDistance += (points[i].Position - points[i - 1].Position).Length;
                if (Smidgen.Equals(totalDistance, target))
                    return i;
            }
            return -1;
        }


        /// <summary>
        /// Returns the index of the vertex that starts the segment whose end reaches target. With
        /// distances 0, 3, 7, target 5 gives 1, and target 3 gives 0 because reaching the target
        /// exactly at a segment end stops there. Targets at or below zero give 0. Targets past the
        /// end give Length - 1, or 0 for an empty array.
        /// </summary>
        public static int FindIndexBefore(this IPointsArray points, double target)
        {
            var totalDistance = 0.0;
            var i = 0;
            for (; i + 1 < points.Length; ++i)
            {
                var d = (points[i + 1] - points[i]).Length;
                var newTotalDistance = totalDistance + d;

                if (Smidgen.GreaterOrEqual(newTotalDistance, target))
                    break;

                totalDistance = newTotalDistance;
            }
            return i;
        }


        /// <summary>
        /// Returns the first vertex whose cumulative distance is strictly greater than target, so a
        /// target lying on a vertex yields the next one. With distances 0, 3, 7, targets 3 and 5
        /// both give 2. Target 0 short-circuits to 1, and targets at or past the total give Count,
        /// one past the last index.
        /// </summary>
        public static int FindIndexAfter(IList<ThreeDVector> points, double target)
        {
            if (Smidgen.Equals(0, target))
                return 1;
            var totalDistance = 0.0;
            for (var i = 1; i < points.Count; ++i)
            {
                totalDistance += (points[i] - points[i - 1]).Length;
                if (Smidgen.Greater(totalDistance, target))
                    return i;
            }
            return points.Count;
        }


        /// <summary>
        /// Interpolates the point at distanceAlong. Distances at or below zero return the first
        /// point, and distances past the total length fall through to the last point.
        /// </summary>
        public static ThreeDVector GetPointAlong(IPointsArray points, double distanceAlong)
        {
            if (Smidgen.LessOrEqual(distanceAlong, 0))
                return points[0];

            var totalDistance = 0.0;
            for (var i = 1; i < points.Length; ++i)
            {
                var previous = points[i - 1];
                var current = points[i];
                var segmentVector = current - previous;
                var segmentLength = segmentVector.Length;
                var newTotalDistance = totalDistance + segmentLength;

                // A segment is chosen when distanceAlong lies between its start and end totals, so
                // a distance on a shared vertex matches the earlier segment first. With totals 3
                // then 7, distance 5 gives fraction (5 - 3) / 4 = 0.5, the segment midpoint.
                if (Smidgen.GreaterOrEqual(distanceAlong, totalDistance) && !Smidgen.Greater(distanceAlong, newTotalDistance))
                {
                    return previous + ((distanceAlong - totalDistance) / segmentLength) * segmentVector;
                }

                totalDistance = newTotalDistance;
            }
            return points[points.Length - 1];
        }


        /// <summary>
        /// Drops middle vertices that add no length between their neighbours; the first and last
        /// vertices are kept.
        /// </summary>
        public static IList<ThreeDVector> RemoveCollinearPoints(IPointsArray points)
        {
            var newPoints = new List<ThreeDVector>(points.Length);
            for (var i = 0; i < points.Length; i++)
                newPoints.Add(points[i]);

            var oldLength = GetLengthAlong(points);
            var newLength = oldLength;
            // oldLength becomes the rounded original length that every candidate is compared
            // against, while newLength tracks the length after removals so far. Because candidates
            // are measured from newLength, small length losses from successive removals add up
            // against one fixed target instead of being judged one at a time.
            oldLength = Math.Round(oldLength, 3);

            var j = 1;
            while (j + 1 < newPoints.Count)
            {
                var a = newPoints[j - 1];
                var b = newPoints[j];
                var c = newPoints[j + 1];
                var abWidth = (b - a).Length;
                var ccWidth = (c - b).Length;
                var lineLength = abWidth + ccWidth;
                var width = (c - a).Length;
                // Replacing a-b-c by a-c changes the length by width - lineLength, which is never
                // positive for a straight chord. The candidate therefore only matches the target
                // when b lies on a-c to within the comparer's precision.
                if (Smidgen.Equals(oldLength + 0.0001, newLength - lineLength + width))
                {
                    // If the points are collinear then ignore b, the middle point
                    newLength = newLength - lineLength + width;
                    newPoints.RemoveAt(j);
                }
                else
                {
                    // j advances only when b stays. After a removal, the same j tests the next
                    // point against the same a.
                    j++;
                }
            }

            return newPoints.ToArray();
        }


        /// <summary>
        /// Inserts interpolated positions at the given distances, keeping vertices and extra points
        /// as plain vectors.
        /// </summary>
        public static IList<ThreeDVector> CreateExtraPointsOnDistances(IPointsArray points, double[] extraDistances)
        {
            return CreateExtraPointsOnDistances(points.Positions, extraDistances, (v, i) => v, (v, i) => v);
        }

        //Merges the points passed in with points that were created every few meters along the line. This is a lot easier when doing work on a PointsArray then on a vector3[] hence the reason for 2 fucntions
        public static TResult[] CreateExtraPointsOnDistances<TResult>(this IList<ThreeDVector> items, double[] extraDistances, Func<ThreeDVector, int, TResult> createPointFunc, Func<ThreeDVector, int, TResult> createPointAtIndexFunc)
        {
            // Output order is each vertex (via createPointFunc with its vertex index), then the
            // extra points inside the segment it starts (via createPointAtIndexFunc with their
            // index in extraDistances), and finally the last vertex. extraDistances must be
            // ascending, because each segment only takes one contiguous run.
            var resultPoints = new List<TResult>();
            var extraDistanceStack = extraDistances.Select((d, i) => Tuple.Create(d, i)).ToArray();
            var currentDistance = 0.0;

            for (var i = 0; i + 1 < items.Count; ++i)
            {
                var pt1 = items[i];
                var pt2 = items[i + 1];
                var vect = pt2 - pt1;
                var nextDistance = currentDistance + vect.Length;

                resultPoints.Add(createPointFunc(items[i], i));

                // Distances at or before the segment start are skipped, and the run stops at the
                // first distance not below the segment end. So a distance coinciding with a vertex
                // is not emitted, nor is one beyond the total length. Vertices at 0, 10, 20 with
                // extras 5, 10, 15 give v0, 5 (index 0), v1, 15 (index 2), v2.
                var extraPoints = extraDistanceStack.SkipWhile(e => Smidgen.LessOrEqual(e.Item1, currentDistance)).TakeWhile(e => Smidgen.Less(e.Item1, nextDistance)).ToArray();
                for (var j = 0; j < extraPoints.Count(); ++j)
                {
                    var dist = extraPoints[j].Item1;
                    var index = extraPoints[j].Item2;

                    var pt = pt1 + ((dist - currentDistance) / vect.Length) * vect;
                    resultPoints.Add(createPointAtIndexFunc(pt, index));
                }

                // Removes as many entries from the front as were taken. Taken entries left behind
                // lie below the next segment start, so SkipWhile passes over them there.
                extraDistanceStack = extraDistanceStack.Skip(extraPoints.Length).ToArray();
                currentDistance = nextDistance;
            }

            // The final vertex is added after the loop because each iteration only emits its
            // segment's starting vertex.
            resultPoints.Add(createPointFunc(items[items.Count - 1], items.Count - 1));

            return resultPoints.ToArray();
        }
    }
}
