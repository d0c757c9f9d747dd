/*
 * Geometry helpers for haul routes. They orient a sequence of route segments so that each one
 * continues from the end of the one before, and they accumulate a running total length along the
 * route. They also index line end points in a spatial tree to find lines whose ends meet within a
 * tolerance. A last helper rebuilds a velocity list so that entries follow route order and carry
 * distances measured from the start of the route. Orientation always works from end-point
 * distances, using the fixed pairing order defined by GetEndPointDistances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.Util;

namespace MineSched.Logic.Haulage
{
    public static class HaulageGeometryHelper
    {
        /// <summary>
        /// Offsets a single end point by 1e-6 along x, giving the spatial tree a two-point segment
        /// instead of a single point.
        /// </summary>
        private static readonly Vector3 TinyDistanceVector = new Vector3(1e-6, 0, 0);

        /// <summary>
        /// A Backwards segment yields the line's points in reverse order; the HaulLine itself is
        /// left unchanged.
        /// </summary>
        public static IEnumerable<Point3> GetPointsInHaulPathDirection(this HaulRouteSegment haulRouteSegment)
        {
            return (haulRouteSegment.Direction == LineDirection.Forwards)
                ? haulRouteSegment.HaulLine.Points
                : haulRouteSegment.HaulLine.Points.Reverse();
        }
        /// <summary>
        /// Orients the segments first, which changes their Direction and TotalLength. It then
        /// copies each segment's points into a new HaulLine in travel order, so the result has one
        /// line per segment and every line runs in the haul direction.
        /// </summary>
        public static List<HaulLine> CreateHaulCentreLineInHaulPathDirection(
            this List<HaulRouteSegment> haulRouteSegmentList)
        {
            haulRouteSegmentList.UpdateDirectionAndLength();

            var haulLines = new List<HaulLine>();

            foreach (var segment in haulRouteSegmentList)
            {
                var haulLine = new HaulLine();
                foreach (var point in segment.GetPointsInHaulPathDirection())
                {
                    haulLine.Points.Add(point);
                }
                haulLines.Add(haulLine);
            }

            return haulLines;
        }
        /// <summary>
        /// The tree bounds are the axis-aligned box around every point of every line, grown by 10
        /// on each axis. Each line is entered by its first and last points only, not by its
        /// interior points.
        /// </summary>
        public static SpatialTree<HaulLine> CreateSpatialIndex(IList<HaulLine> haulLines)
        {
            var allPoints = haulLines.SelectMany(line => line.Points.ToVectors());
            var convexHull = Box.ThatEnclosesPointsAndAxisAligned(allPoints);
            var extendedConvexHull = convexHull.Extend(10, 10, 10);
            var spatialTree = new SpatialTree<HaulLine>(extendedConvexHull,
                GetFirstPointAsTinySegmentPoints, GetLastPointAsTinySegmentPoints);
            spatialTree.AddRange(haulLines);
            return spatialTree;
        }

        /// <summary>
        /// Searches only around the segment's end point and excludes the segment's own line.
        /// Candidates are checked again by exact distance at either of their ends, and a distance
        /// equal to the tolerance does not count.
        /// </summary>
        public static HaulLine[] FindHaulLinesThatCanConnectTo(this ISpatialIndex<HaulLine> spatialIndex,
            HaulRouteSegment segment, double tolerance)
        {
            var endPointAsVector = segment.EndPoint.ToVector3();
            return spatialIndex.GetItemsNear(endPointAsVector, tolerance)
                .Except(segment.HaulLine)
                .Where(l => l.HasEndPointNear(segment.EndPoint, tolerance))
                .ToArray();
        }

        /// <summary>
        /// Searches around both ends of the line. Union drops duplicates when one candidate is near
        /// both ends, and CanConnectTo then requires one of the four end-to-end distances to be
        /// below the tolerance.
        /// </summary>
        public static HaulLine[] FindHaulLinesThatCanConnectTo(this ISpatialIndex<HaulLine> spatialIndex,
            HaulLine haulLine, double tolerance)
        {
            var startPointAsVector = haulLine.Points.First().ToVector3();
            var endPointAsVector = haulLine.Points.Last().ToVector3();
            return spatialIndex.GetItemsNear(startPointAsVector, tolerance)
                .Union(spatialIndex.GetItemsNear(endPointAsVector, tolerance))
                .Except(haulLine)
                .Where(line => line.CanConnectTo(haulLine, tolerance))
                .ToArray();
        }

        /// <summary>
        /// Tries all four end pairings, so two lines connect whichever of their ends meet.
        /// </summary>
        public static bool CanConnectTo(this HaulLine line1, HaulLine line2, double tolerance)
        {
            var endPointDistances = line1.GetEndPointDistances(line2);
            return endPointDistances.Any(d => d < tolerance);
        }

        public static bool HasEndPointNear(this HaulLine line, Point3 point, double tolerance)
        {
            var start = line.Points.First();
            var end = line.Points.Last();
            return start.DistanceTo(point) < tolerance ||
                    end.DistanceTo(point) < tolerance;
        }

        /// <summary>
        /// Chooses Forwards when the line's first point is nearer to previousEndPoint than its last
        /// point; equal distances give Backwards. For example, with a previous end at (0,0,0) and a
        /// line from (10,0,0) to (1,0,0), the distances are 10 and 1, so the line is set to
        /// Backwards.
        /// </summary>
        public static void UpdateLineDirection(this HaulRouteSegment haulRouteSegment, Point3 previousEndPoint)
        {
            var startPoint = previousEndPoint;
            var currentStartPoint = haulRouteSegment.HaulLine.Points.First();
            var currentEndPoint = haulRouteSegment.HaulLine.Points.Last();

            var connectsToStart = currentStartPoint.DistanceTo(startPoint) < currentEndPoint.DistanceTo(startPoint);
            haulRouteSegment.Direction = (connectsToStart) ? LineDirection.Forwards : LineDirection.Backwards;
        }

        /// <summary>
        /// Used for the first pair of a route, where there is no earlier end point. Both directions
        /// come from whichever end pair of the two lines is closest.
        /// </summary>
        public static void UpdateLineDirections(HaulRouteSegment segment1, HaulRouteSegment segment2)
        {
            var lineDirections = GetLineDirections(segment1.HaulLine, segment2.HaulLine);
            segment1.Direction = lineDirections[0];
            segment2.Direction = lineDirections[1];
        }

        public static void ReverseSegmentDirection(HaulRouteSegment segment)
        {
            segment.Direction = (segment.Direction == LineDirection.Forwards)
                ? LineDirection.Backwards
                : LineDirection.Forwards;
        }


        /// <summary>
        /// The index follows the order of GetEndPointDistances: 0 is end1–start2, 1 is end1–end2, 2
        /// is start1–start2 and 3 is start1–end2. The closest pair is made the joint. For example,
        /// index 2 means the two start points meet, so line1 runs backwards to finish at start1 and
        /// line2 runs forwards from start2.
        /// </summary>
        public static LineDirection[] GetLineDirections(HaulLine line1, HaulLine line2)
        {
            var directions = new LineDirection[2];
            var distances = line1.GetEndPointDistances(line2)
                .Select((d, i) => Tuple.Create(d, i));
            var minDistanceIndex = distances.Min(p => p.Item1, p => p).Item2;

            switch (minDistanceIndex)
            {
                case 0:
                    directions[0] = LineDirection.Forwards;
                    directions[1] = LineDirection.Forwards;
                    break;
                case 1:
                    directions[0] = LineDirection.Forwards;
                    directions[1] = LineDirection.Backwards;
                    break;
                case 2:
                    directions[0] = LineDirection.Backwards;
                    directions[1] = LineDirection.Forwards;
                    break;
                case 3:
                    directions[0] = LineDirection.Backwards;
                    directions[1] = LineDirection.Backwards;
                    break;
                default:
                    throw new InvalidOperationException($"Unable to process invalid index {minDistanceIndex}.");
            }

            return directions;
        }

        /// <summary>
        /// A null input returns an empty array. ToList materialises the segments so that the
        /// orientation and length changes stay on the returned objects.
        /// </summary>
        public static IEnumerable<HaulRouteSegment> CreateHaulRouteSegments(this IEnumerable<HaulLine> haulLines)
        {
            if (haulLines != null)
            {
                var routeSegments = haulLines.Select(line => new HaulRouteSegment(line)).ToList();
                routeSegments.UpdateDirectionAndLength();
                return routeSegments;
            }
            return new HaulRouteSegment[0];
        }

        /// <summary>
        /// A negative startIndex is clamped to 0, and an empty list does nothing. Segment 0 is
        /// handled on its own only when the list has one segment; otherwise it is oriented and
        /// measured together with segment 1 when i is 1. From index 2 on, each segment is oriented
        /// against the previous segment's EndPoint and adds to its TotalLength, so the loop must
        /// run in index order. Starting at 2 or above reuses the stored values of earlier segments.
        /// Example: lengths 100, 50 and 30 give totals 100, 150 and 180.
        /// </summary>
        public static void UpdateDirectionAndLength(this IList<HaulRouteSegment> haulRouteSegments, int startIndex = 0)
        {
            int count = haulRouteSegments.Count();
            for (int i = Math.Max(0, startIndex); i < count; i++)
            {
                if (i == 0)
                {
                    if (count == 1)
                    {
                        haulRouteSegments[0].Direction = LineDirection.Forwards;
                        haulRouteSegments[0].TotalLength = haulRouteSegments[0].Length;
                    }
                }
                else if (i == 1)
                {
                    UpdateLineDirections(haulRouteSegments[0], haulRouteSegments[1]);
                    haulRouteSegments[0].TotalLength = haulRouteSegments[0].Length;
                    haulRouteSegments[1].TotalLength = haulRouteSegments[0].TotalLength + haulRouteSegments[1].Length;
                }
                else if (i > 1)
                {
                    UpdateLineDirection(haulRouteSegments[i], haulRouteSegments[i - 1].EndPoint);
                    haulRouteSegments[i].TotalLength = haulRouteSegments[i - 1].TotalLength + haulRouteSegments[i].Length;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list in place. Velocities are grouped by line, and any velocity whose line
        /// is not in haulLines is dropped. Distances are clamped and optionally sorted, and a start
        /// entry may be added. Each velocity then gets a distance from the route start, and the
        /// output follows the order of haulLines. A null velocities argument leaves nothing
        /// changed.
        /// </summary>
        public static void UpdateVelocitiesList(IList<HaulRouteVelocity> velocities,
            IList<HaulLine> haulLines, LinesRequiringStartPoint requiringStartPoint = LinesRequiringStartPoint.First,
            bool sortByDistance = true)
        {
            if (velocities == null) return;

            // Maps each line to its position so the output follows the order of haulLines rather
            // than the order of the dictionary keys.
            var lineToIndexMap =
                haulLines.Select((line, i) => Tuple.Create(line, i))
                .SafeToDictionary(t => t.Item1, t => t.Item2);

            // select all lines as keys to the dictionary, with empty lists of velocties
            var lineToVelocitiesLookup = haulLines
                .SafeToDictionary(line => line, line => new List<HaulRouteVelocity>());

            // go through the velocities grouping them by line
            foreach (var velocity in velocities)
            {
                List<HaulRouteVelocity> velocitiesForLine;
                if (lineToVelocitiesLookup.TryGetValue(velocity.HaulLine, out velocitiesForLine))
                {
                    // where a velocity is set past the end of the line, (like when an operator measures a speed)
                    // fix it to the length of the line
                    velocity.Distance = Math.Min(velocity.HaulLine.Length, velocity.Distance);
                    velocitiesForLine.Add(velocity);
                }
            }

            var linesRequiringStartPoint = GetLinesRequiringStartPoint(requiringStartPoint, lineToVelocitiesLookup);
            // Running sum of the lengths of the lines already emitted, used as the offset for the
            // next line.
            double totalDistance = 0;
            var updatedVelocities = new List<HaulRouteVelocity>();
            foreach (var line in lineToVelocitiesLookup.Keys.OrderBy(l => lineToIndexMap[l]))
            {
                var velocitiesForLine = lineToVelocitiesLookup[line];

                if (sortByDistance)
                    velocitiesForLine.Sort((v1, v2) => Comparer<double>.Default.Compare(v1.Distance, v2.Distance));

                // add a start point for the line if needed
                if (linesRequiringStartPoint.Contains(line))
                {
                    var velocityAtStart = velocitiesForLine.FirstOrDefault();
                    // Only the first entry is checked, and it holds the smallest distance only
                    // when sortByDistance is true.
                    if (velocityAtStart == null || velocityAtStart.Distance > 0)
                        velocitiesForLine.Insert(0, new HaulRouteVelocity { HaulLine = line });
                }

                // set the total distance for each velocity
                foreach (var velocity in velocitiesForLine)
                {
                    // Example: with lines of length 200 and 150, a velocity at 40 on the second
                    // line gets a TotalDistance of 240.
                    velocity.TotalDistance = velocity.Distance + totalDistance;
                }

                // Adds the full line length even when no velocity lies at the line's end, so the
                // next line's offsets begin at its true start.
                totalDistance += line.Length;

                updatedVelocities.AddRange(velocitiesForLine);
            }

            // Clearing and refilling the list keeps the caller's reference valid, and the caller
            // sees the rebuilt contents.
            velocities.Clear();
            velocities.AddRange(updatedVelocities);
        }

        /// <summary>
        /// First returns just the first key of the lookup, or nothing when the lookup is empty.
        /// Each returns every line, and any other value returns none.
        /// </summary>
        private static HaulLine[] GetLinesRequiringStartPoint(LinesRequiringStartPoint requiringStartPoint,
            IDictionary<HaulLine, List<HaulRouteVelocity>> lineToVelocitiesLookup)
        {
            switch (requiringStartPoint)
            {
                case LinesRequiringStartPoint.First:
                    return (lineToVelocitiesLookup.Any())
                        ? (new[] { lineToVelocitiesLookup.Keys.First() })
                        : new HaulLine[0];
                case LinesRequiringStartPoint.Each:
                    return lineToVelocitiesLookup.Keys.ToArray();
                default:
                    return new HaulLine[0];
            }
        }


        /// <summary>
        /// GetLineDirections relies on the order of these four distances, so reordering them
        /// changes which directions it picks.
        /// </summary>
        public static IEnumerable<double> GetEndPointDistances(this HaulLine line1, HaulLine line2)
        {
            var start1 = line1.Points.First();
            var start2 = line2.Points.First();
            var end1 = line1.Points.Last();
            var end2 = line2.Points.Last();

            return new[]
            {
                end1.DistanceTo(start2),
                end1.DistanceTo(end2),
                start1.DistanceTo(start2),
                start1.DistanceTo(end2),
            };
        }


        /// <summary>
        /// This and the next method supply the spatial tree with a line's start and end as segments
        /// 1e-6 long.
        /// </summary>
        private static Vector3[] GetFirstPointAsTinySegmentPoints(HaulLine line)
        {
            var firstPoint = line.Points.FirstOrDefault().ToVector3();
            return new[] { firstPoint, firstPoint + TinyDistanceVector };
        }

        private static Vector3[] GetLastPointAsTinySegmentPoints(HaulLine line)
        {
            var lastPoint = line.Points.LastOrDefault().ToVector3();
            return new[] { lastPoint, lastPoint + TinyDistanceVector };
        }
    }
}
