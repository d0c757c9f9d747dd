/*
 * Cuts a heading's centreline into chunks, one per stretch where a single parameter snapshot
 * applies. CreateUncutChunks cleans the centreline through the cache, gives each vertex its
 * cumulative distance from the start, and breaks the line into pieces wherever it turns back
 * sharply. Each piece is merged with the snapshots by distance, which inserts an interpolated
 * vertex where a snapshot begins between vertices. Every vertex then gets an orientation, and the
 * piece is cut into runs at each vertex that carries a snapshot. Each run goes to
 * ChunkingCreate.CreateChunk with its start and end distances, centre and orientations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using MineSched.Maths;
using MineSched.Model.Development;
using MineSched.Util;

namespace MineSched.Logic.Development
{
    public static class ChunkingUncut
    {
        /// <summary>
        /// Nothing is computed until the result is enumerated, and a heading whose centreline has
        /// no points yields no chunks. The snapshot list is built once and shared by all foldback
        /// pieces.
        /// </summary>
        public static IEnumerable<Chunk> CreateUncutChunks(
            this Heading heading,
            HeadingParametersBindingList parameters,
            CentrelineCache lineCleaner)
        {
            if (heading.Centreline.Points.Length > 0)
            {
                var pointsArray = lineCleaner.GetCleanedCentreline(heading);
                // Distances are measured along the whole cleaned centreline and kept when it is
                // split, so every piece shares one distance scale with the snapshots' LengthAlong.
                List<PointAndLengthAlong> withLengths = AttachLengths(pointsArray);
                IEnumerable<List<PointAndLengthAlong>> split = SplitAtFoldbacks(withLengths);

                List<ParametersSnapshot> allParams =
                    ParametersSnapshotHelpers.GetParametersAndLengthsForChunking(heading, parameters).ToList();


                // Each foldback piece is chunked on its own, so no chunk spans a sharp turn.
                foreach (List<PointAndLengthAlong> segment in split)
                {
                    foreach (Chunk chunk in CreateChunk(heading, segment, allParams))
                    {
                        yield return chunk;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here: snapshot vertices must be inserted before the orientation path is
        /// built, because the path and the merged points are later paired one to one by index.
        /// </summary>
        private static IEnumerable<Chunk> CreateChunk(Heading heading, List<PointAndLengthAlong> segment,
                                                      List<ParametersSnapshot> allParams)
        {
            var withParams = CombineWithParameters(segment, allParams);
            PointOnPath[] orientationPath =
                PointOnPath.FromPoints(new PointAndParameterArray(withParams));
            var withPath = CombineWithPathPoints(withParams, orientationPath);

            // Runs share their boundary vertex, so consecutive chunks meet without a gap.
            IEnumerable<PointsAndParameter> split = SplitOnParameter(withPath);
            foreach (PointsAndParameter points in split)
            {
                Chunk ch = CreateChunk(heading, points);
                if (ch == null)
                    continue;

                yield return ch;
            }
        }

        /// <summary>
        /// Cumulative chord length from the first point: (0,0,0), (3,4,0), (3,4,2) gives 0, 5 and
        /// 7.
        /// </summary>
        private static List<PointAndLengthAlong> AttachLengths(Vector3[] points)
        {
            var onlyLengths = new List<PointAndLengthAlong>(points.Length);
            double lengthAlong = 0;
            for (int i = 0; i < points.Length; i++)
            {
                if (i > 0)
                {
                    lengthAlong += (points[i] - points[i - 1]).Length;
                }
                // The running total stays a double and only the stored copy goes through
                // NumberFormatHelper.ToDecimal with 3, so any rounding there does not accumulate
                // along the line.
                onlyLengths.Add(new PointAndLengthAlong(points[i], NumberFormatHelper.ToDecimal(lengthAlong, 3)));
            }
            return onlyLengths;
        }

        /// <summary>
        /// Merges centreline points and snapshots, both ordered by distance, in one pass with i
        /// over points and p over snapshots. The output holds every point plus one vertex for each
        /// snapshot that begins between two points. p restarts at zero for each piece, so snapshots
        /// before the piece's first point are passed over without being added, because lastAdded is
        /// still null then.
        /// </summary>
        private static List<PointAndParameter> CombineWithParameters(List<PointAndLengthAlong> points,
                                                                     List<ParametersSnapshot> parameters)
        {
            var result = new List<PointAndParameter>();

            {
                int i = 0;
                int p = 0;
                PointAndParameter lastAdded = null;

                while (i < points.Count)
                {
                    PointAndLengthAlong lastPoint = points[i];
                    // ReSharper disable LoopCanBeConvertedToQuery
                    for (;
                         p < parameters.Count && DistanceHelpers.Smidgen.Less(parameters[p].LengthAlong, points[i].LengthAlong);
                         p++)
                    {
                        // A snapshot is inserted only when it lies after lastAdded. This skips
                        // snapshots before the first point, and also the snapshot that was
                        // attached to the previous point because it coincided with it, which p
                        // still indexes.
                        if (lastAdded != null && DistanceHelpers.Smidgen.Greater(parameters[p].LengthAlong, lastAdded.LengthAlong))
                        {
                            // Linear interpolation by distance: lastAdded at 10, the point at 20
                            // and a snapshot at 14 give an offset of 0.4, a vertex 40% of the way
                            // along. lastAdded is not moved here, so several snapshots in one gap
                            // all measure from the same earlier point.
                            decimal span = lastPoint.LengthAlong - lastAdded.LengthAlong;
                            decimal offset = (parameters[p].LengthAlong - lastAdded.LengthAlong) / span;


                            Vector3 pos = Vector3.Mix((double)offset, lastAdded.Position,
                                                      lastPoint.Position);
                            result.Add(new PointAndParameter(pos, parameters[p]));
                        }
                    }
                    // ReSharper restore LoopCanBeConvertedToQuery

                    if (p < parameters.Count && DistanceHelpers.Smidgen.Equals(points[i].LengthAlong, parameters[p].LengthAlong))
                    {
                        // A snapshot that coincides with a point, within Smidgen, is attached to
                        // that point rather than inserted. p is not advanced until the next pass,
                        // where the test above consumes it without adding it again.
                        lastAdded = new PointAndParameter(points[i].Position, parameters[p]);
                        result.Add(lastAdded);
                        i++;
                    }
                    else
                    {
                        // Ordinary points carry a null snapshot, which SplitOnParameter treats as
                        // continuing the current run.
                        lastAdded = new PointAndParameter(points[i]);
                        // Only the very first point takes the active parameter (or the upcoming one
                        // if none has started yet), so the opening stretch of the piece always has
                        // parameters assigned.
                        if (result.Count == 0 && p > 0)
                        {
                            lastAdded.Parameters = parameters[p - 1];
                        }
                        else if (result.Count == 0 && p < parameters.Count)
                        {
                            lastAdded.Parameters = parameters[p];
                        }
                        result.Add(lastAdded);
                        i++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Breaks the line wherever a segment turns back on the one before it by more than 150, as
        /// measured by Vector3.AngleBetween between consecutive directions. Lines with fewer than
        /// three points have no turn to test and stay whole. The result always holds at least one
        /// list.
        /// </summary>
        private static IEnumerable<List<PointAndLengthAlong>> SplitAtFoldbacks(List<PointAndLengthAlong> withLengths)
        {
            var result = new List<List<PointAndLengthAlong>>();
            var current = new List<PointAndLengthAlong>();
            result.Add(current);

            if (withLengths.Count < 3)
            {
                current.AddRange(withLengths);
            }
            else
            {
                PointAndLengthAlong prev1 = withLengths[0];
                PointAndLengthAlong prev2 = withLengths[1];
                current.Add(prev1);
                current.Add(prev2);

                for (int i = 2; i < withLengths.Count; i++)
                {
                    PointAndLengthAlong point = withLengths[i];
                    double angle = Vector3.AngleBetween(prev2.Position - prev1.Position,
                                                        point.Position - prev2.Position);
                    if (angle > 150.0)
                    {
                        current = new List<PointAndLengthAlong>();
                        result.Add(current);
                        // The new piece starts at the turning vertex, so both pieces include it
                        // with the same distance and join end to end.
                        current.Add(prev2);
                    }
                    current.Add(point);
                    prev1 = prev2;
                    prev2 = point;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts a run at the first point and at every point carrying a snapshot, and that point
        /// also closes the run before it. Example: a(P1), b, c(P2), d gives [a, b, c] with P1 and
        /// [c, d] with P2. A point with a null snapshot just extends the current run.
        /// </summary>
        private static IEnumerable<PointsAndParameter> SplitOnParameter(IEnumerable<PointAndParameterAndPathPoint> points)
        {
            var result = new List<PointsAndParameter>();
            PointsAndParameter current = null;
            foreach (PointAndParameterAndPathPoint withPath in points)
            {
                if (current != null)
                {
                    current.Points.Add(new PointAndPathPoint(withPath));
                }
                if (current == null || withPath.Parameters != null)
                {
                    current = new PointsAndParameter(withPath.Parameters);
                    result.Add(current);
                    current.Points.Add(new PointAndPathPoint(withPath));
                }
            }
            // A snapshot on the final point opens a run holding only that point, which has no
            // length, so the run is dropped. Only the last run needs this check, since every
            // earlier run gains at least the next point.
            if (current != null && current.Length <= 1)
            {
                result.RemoveAt(result.Count - 1);
            }
            return result;
        }

        /// <summary>
        /// Pairs each merged point with the orientation at the same index; the counts must match,
        /// otherwise an ArgumentException is thrown.
        /// </summary>
        private static IEnumerable<PointAndParameterAndPathPoint> CombineWithPathPoints(List<PointAndParameter> points,
                                                                                        PointOnPath[] pathPoints)
        {
            if (points.Count != pathPoints.Length) // sanity check
            {
                throw new ArgumentException(string.Format("Cannot combine {0} points with a path containing {1} points.",
                                                          points.Count, pathPoints.Length));
            }
            var result = new List<PointAndParameterAndPathPoint>(points.Count);
            for (int i = 0; i < points.Count; i++)
            {
                result.Add(new PointAndParameterAndPathPoint(points[i], pathPoints[i]));
            }
            return result;
        }

        /// <summary>
        /// Start and end come from the run's first and last points, whose distances are measured
        /// along the whole cleaned centreline. Example: a run from 12 to 20 has length 8, and its
        /// centre is looked up 4 along the run's own points.
        /// </summary>
        private static Chunk CreateChunk(Heading heading, PointsAndParameter points)
        {
            decimal startLengthAlong = points.Points[0].LengthAlong;
            decimal endLengthAlong = points.Points[points.Points.Count - 1].LengthAlong;
            decimal length = endLengthAlong - startLengthAlong;

            Vector3 centre = DistanceHelpers.GetPointAlong(points, (double)(length / 2));


            var chunkPoints = new PointOnPath[points.Points.Count];
            for (int i = 0; i < points.Points.Count; i++)
            {
                chunkPoints[i] = points.Points[i].Orientation;
            }

            // extraInfo is null for uncut chunks; the run's snapshot supplies profile, density and
            // model.
            Chunk ch =
                ChunkingCreate.CreateChunk(heading, points.Parameters, (double)startLengthAlong,
                                           (double)endLengthAlong, null, centre, (double) length,
                                           chunkPoints);
            return ch;
        }

        private struct PointAndLengthAlong
        {
            public readonly Vector3 Position;
            public readonly decimal LengthAlong;

            public PointAndLengthAlong(Vector3 position, decimal lengthAlong)
            {
                Position = position;
                LengthAlong = lengthAlong;
            }
        }

        /// <summary>
        /// Parameters is writable so that CombineWithParameters can give the first point of a piece
        /// its snapshot after construction.
        /// </summary>
        private class PointAndParameter
        {
            public readonly Vector3 Position;
            public readonly decimal LengthAlong;
            public ParametersSnapshot Parameters;

            /// <summary>
            /// An inserted vertex takes LengthAlong from the snapshot, so its distance equals where
            /// the snapshot begins rather than a measured chord.
            /// </summary>
            public PointAndParameter(Vector3 position, ParametersSnapshot allParam)
            {
                Position = position;
                LengthAlong = allParam.LengthAlong;
                Parameters = allParam;
            }

            /// <summary>
            /// Ordinary points keep their measured distance and start with no snapshot.
            /// </summary>
            public PointAndParameter(PointAndLengthAlong pointAndLengthAlong)
            {
                Position = pointAndLengthAlong.Position;
                LengthAlong = pointAndLengthAlong.LengthAlong;
            }
        }

        /// <summary>
        /// One run of points under a single snapshot. As an IPointsArray, it lets
        /// DistanceHelpers.GetPointAlong walk the run's positions.
        /// </summary>
        private class PointsAndParameter : IPointsArray
        {
            public readonly ParametersSnapshot Parameters;

            public readonly List<PointAndPathPoint> Points =
                new List<PointAndPathPoint>();

            public PointsAndParameter(ParametersSnapshot parameters)
            {
                Parameters = parameters;
            }

            #region IPointsArray Members

            public int Length
            {
                get { return Points.Count; }
            }

            /// <summary>
            /// Builds a new array on every access.
            /// </summary>
            public Vector3[] Positions
            {
                get { return Points.Select(p => p.Position).ToArray(); }
            }

            public Vector3 this[int index]
            {
                get { return Points[index].Position; }
            }

            #endregion
        }

        private class PointAndParameterAndPathPoint
        {
            public readonly Vector3 Position;
            public readonly decimal LengthAlong;
            public readonly ParametersSnapshot Parameters;
            public readonly PointOnPath Orientation;

            public PointAndParameterAndPathPoint(PointAndParameter point, PointOnPath pathPoint)
            {
                Position = point.Position;
                LengthAlong = point.LengthAlong;
                Parameters = point.Parameters;
                Orientation = pathPoint;
            }
        }

        /// <summary>
        /// Drops the snapshot, which the enclosing run holds once for all its points.
        /// </summary>
        private class PointAndPathPoint
        {
            public readonly Vector3 Position;
            public readonly decimal LengthAlong;
            public readonly PointOnPath Orientation;

            public PointAndPathPoint(PointAndParameterAndPathPoint point)
            {
                Position = point.Position;
                LengthAlong = point.LengthAlong;
                Orientation = point.Orientation;
            }
        }

        /// <summary>
        /// Exposes merged points as an IPointsArray for PointOnPath.FromPoints. It keeps the
        /// caller's list itself rather than a copy, and Positions builds a new array on each
        /// access.
        /// </summary>
        private class PointAndParameterArray : IPointsArray
        {
            private readonly List<PointAndParameter> points;

            public PointAndParameterArray(List<PointAndParameter> points)
            {
                this.points = points;
            }

            #region IPointsArray Members

            public int Length
            {
                get { return points.Count; }
            }

            public Vector3[] Positions
            {
                get { return points.Select(p => p.Position).ToArray(); }
            }

            public Vector3 this[int index]
            {
                get { return points[index].Position; }
            }

            #endregion
        }
    }
}
