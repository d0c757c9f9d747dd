/*
 * Turns scheduled material movements into haulage reports, and converts haul routes between
 * geometric and velocity forms. GetCalculatedHauls reads the detailed material movement and lets
 * HaulageCalculator build a haul cycle for each available route, keeping the one with the shortest
 * full path. CreateHaulageReports writes the detailed CSV from those hauls. It then feeds a lazily
 * built sequence of period-numbered polylines to the summary CSV, routes-and-speeds CSV and string
 * file writers. HaulToPolyline stores haul attributes as D1 to D9 and per-point speed as D10, and
 * CreateHaulageResultLine reads the same keys back. GenerateHaulagePathLines and
 * GenerateHaulRouteVelocitiesFromHaulPathPoints convert in opposite directions between route
 * velocities and path points.
 */
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.UsageLogging;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using MineSched.Logic.Development;
using MineSched.Logic.Scheduling;
using System.Linq;

namespace MineSched.Logic.Haulage
{
    /// <summary>
    /// Helper class to generate haulage reports (calculate routes)
    /// </summary>
    public static class HaulageHelper
    {
        /// <summary>
        /// GetReportFilename and the logging in CreateHaulageReportIfNeeded index this table
        /// directly, so every ReportTypes member needs an entry here or a KeyNotFoundException
        /// follows.
        /// </summary>
        private static readonly Dictionary<ReportTypes, string> ReportTypeToFilenameLookup =
            new Dictionary<ReportTypes, string>
                {
                    {ReportTypes.DetailedCsv, "haulage_detailed.csv"},
                    {ReportTypes.SummaryCsv, "haulage_routes_summary.csv"},
                    {ReportTypes.RoutesAndSpeedsCsv, "haulage_routes_and_speeds.csv"},
                    {ReportTypes.ResultsString, "haulage_routes.str"}
                };

        [NonLocalised]
        public enum ReportTypes
        {
            DetailedCsv,
            SummaryCsv,
            RoutesAndSpeedsCsv,
            ResultsString
        }

        /// <summary>
        /// Create all possible haulage reports for a scenario
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="relativeDestinationFolder"></param>
        /// <param name="progress"></param>
        public static void CreateAllHaulageReports(Scenario scenario, string relativeDestinationFolder, IProgressFeedback progress)
        {
            // Order is irrelevant here: CreateHaulageReports tests membership with Contains and
            // writes the reports in its own fixed order.
            var reportTypes = new[] { ReportTypes.DetailedCsv, ReportTypes.ResultsString, ReportTypes.RoutesAndSpeedsCsv, ReportTypes.SummaryCsv };
            CreateHaulageReports(scenario, relativeDestinationFolder, progress, reportTypes);
        }

        /// <summary>
        /// Converts the <see cref="Layer"/> to an <see cref="IEnumerable{T}"/> of <see cref="HaulageResultLine"/>.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <returns></returns>
        public static IEnumerable<HaulageResultLine> ConvertLayerToHaulageResultLines(Layer layer)
        {
            // A null layer yields an empty array rather than null.
            if (layer != null)
            {
                // Each group's key is passed as the period of every polyline in that group;
                // ToArray runs the conversion immediately instead of on enumeration.
                return
                    layer.PolylineGroups.SelectMany(
                        polylineGroup => polylineGroup.Value.Polylines, (polylineGroup, polyLine) => CreateHaulageResultLine(polylineGroup.Key, polyLine)).ToArray();
            }
            else
            {
                return new HaulageResultLine[] { };
            }
        }

        /// <summary>
        /// Builds one path line per route segment, in travel order, with a point at every vertex
        /// and at every velocity change. Each point carries its velocity (null where none changes),
        /// its distance along the segment and along the route, its height change and its gradient.
        /// </summary>
        public static HaulagePathLine[] GenerateHaulagePathLines(this HaulRoute haulRoute, HaulPathType haulPathType)
        {
            // Any path type other than Full selects the empty-travel velocities.
            HaulRouteVelocity[] fullHaulRouteVelocities = (haulPathType == HaulPathType.Full
                                                               ? haulRoute.FullVelocities
                                                               : haulRoute.EmptyVelocities).ToArray();

            // An empty list is replaced by one default velocity so the steps below always have an
            // entry. Consecutive velocities whose TotalDistance agree within the
            // Smidgen.Within0005 tolerance collapse to the last of them.
            fullHaulRouteVelocities = (fullHaulRouteVelocities.Any() ? fullHaulRouteVelocities : new[] { new HaulRouteVelocity() }).RemoveConsecutiveDuplicatesRetainLast((v1, v2) => Smidgen.Within0005.Equals(v1.TotalDistance, v2.TotalDistance));
            IEnumerable<HaulRouteSegment> haulRouteSegments = GetHaulRouteSegments(haulRoute, haulPathType);

            ILookup<HaulLine, HaulRouteVelocity> haulRouteVelocitiesByLine = fullHaulRouteVelocities.ToLookup(v => v.HaulLine);
            // Passed by ref to every segment, so TotalDistance keeps counting along the whole
            // route, and ToArray forces the segments to run in order. For two segments of length
            // 100, the second starts at 100 and ends at 200.
            Double totalDistance = 0;
            return haulRouteSegments.Select(s => GenerateHaulagePathLine(s, haulRouteVelocitiesByLine, ref totalDistance)).ToArray();
        }

        /// <summary>
        /// Velocity Distance values are measured along this segment's own line. Those landing on an
        /// existing vertex are attached to that vertex, and the rest become new vertices.
        /// </summary>
        private static HaulagePathLine GenerateHaulagePathLine(HaulRouteSegment haulRouteSegment, ILookup<HaulLine, HaulRouteVelocity> haulRouteVelocitiesByLine, ref Double totalDistance)
        {
            HaulagePathLine haulagePathLine = new HaulagePathLine(haulRouteSegment.HaulLine);
            Point3[] points = HaulageGeometryHelper.GetPointsInHaulPathDirection(haulRouteSegment).ToArray();
            // Coincident consecutive points are dropped before any distances are measured.
            Vector3[] vectors = points.RemoveConsecutiveDuplicatesRetainLast((p1, p2) => p1.IsCoincident(p2)).ToVectors().ToArray();

            var existingPointVelocities = new Dictionary<int, HaulRouteVelocity>();
            List<HaulRouteVelocity> velocitiesForNewPoints = new List<HaulRouteVelocity>();
            foreach (HaulRouteVelocity haulRouteVelocity in haulRouteVelocitiesByLine[haulRouteSegment.HaulLine].ToArray())
            {
                // A negative index means no vertex lies at that distance, so a point has to be
                // inserted there.
                int pointIndex = vectors.FindIndex(haulRouteVelocity.Distance);
                if (pointIndex < 0)
                {
                    velocitiesForNewPoints.Add(haulRouteVelocity);
                }
                else
                {
                    // If two velocities fall on the same vertex, the later one wins.
                    existingPointVelocities[pointIndex] = haulRouteVelocity;
                }
            }

            // The first callback builds points for original vertices and looks up their velocity
            // by vertex index. The second builds inserted points, whose index refers to
            // velocitiesForNewPoints; this matches the distances array because both come from the
            // same list.
            HaulagePathPoint[] hulagePathPoints = vectors.CreateExtraPointsOnDistances(velocitiesForNewPoints.Select(v => v.Distance).ToArray(), (v, i) => CreatePoint(haulagePathLine, v, i, existingPointVelocities), (v, i) => CreatePointAt(haulagePathLine, v, i, velocitiesForNewPoints));
            var addedPointVectors = hulagePathPoints.Select(h => h.Point).ToVectors();

            for (Int32 index = 0; index < hulagePathPoints.Length; index++)
            {
                HaulagePathPoint next = hulagePathPoints[index];
                // The first point is compared with itself, giving a zero delta, so its
                // TotalDistance equals the running total carried in from earlier segments.
                HaulagePathPoint current = index == 0 ? next : hulagePathPoints[index - 1];

                Vector3 delta = next.Point.ToVector3() - current.Point.ToVector3();
                // Length along the point list from its start up to this index, which is the
                // distance from the start of this segment.
                Double distanceFromPoint = Development.DistanceHelpers.GetLengthAlong(addedPointVectors, 0, index);

                next.DistanceFromPoint = distanceFromPoint;
                next.DeltaZ = delta.Z;
                next.GradientFraction = delta.GetGradientFraction();
                totalDistance += delta.Length;
                next.TotalDistance = totalDistance;
                haulagePathLine.AddPoint(next);
            }

            return haulagePathLine;
        }

        /// <summary>
        /// Full paths use the full haul lines as stored, and empty paths use the empty lines. When
        /// the route is a single line used in both directions, that segment is reversed so the
        /// empty trip runs back along it.
        /// </summary>
        private static IEnumerable<HaulRouteSegment> GetHaulRouteSegments(HaulRoute haulRoute, HaulPathType haulPathType)
        {
            HaulLine[] lines = haulRoute.FullHaulLines.ToArray();
            Boolean reverseSegmentDirection = false;

            if (haulPathType == HaulPathType.Empty)
            {
                lines = haulRoute.EmptyHaulLines.ToArray();
                reverseSegmentDirection = IsReversedSingleSegmentHaulPath(haulRoute);
            }
            var segments = HaulageGeometryHelper.CreateHaulRouteSegments(lines).ToArray();

            if (reverseSegmentDirection)
            {
                HaulageGeometryHelper.ReverseSegmentDirection(segments[0]);
            }

            return segments;
        }

        /// <summary>
        /// Returns a point with a null velocity when no lookup is given or no velocity was recorded
        /// for this vertex index.
        /// </summary>
        private static HaulagePathPoint CreatePoint(HaulagePathLine line, Vector3 position, Int32 originalItemIndex, IDictionary<Int32, HaulRouteVelocity> velocityLookup)
        {
            HaulRouteVelocity haulRouteVelocity;
            Double? velocity = (velocityLookup != null && velocityLookup.TryGetValue(originalItemIndex, out haulRouteVelocity)) ? haulRouteVelocity.Velocity : (Double?)null;
            return new HaulagePathPoint(line, position.ToPoint3(), velocity);
        }

        /// <summary>
        /// The index must be a valid position in velocitiesForNewPoints, otherwise the list indexer
        /// throws.
        /// </summary>
        private static HaulagePathPoint CreatePointAt(HaulagePathLine line, Vector3 position, Int32 velocityChangeIndex, IList<HaulRouteVelocity> velocitiesForNewPoints)
        {
            HaulRouteVelocity velocityForVelocityChange = velocitiesForNewPoints[velocityChangeIndex];
            return new HaulagePathPoint(line, position.ToPoint3(), velocityForVelocityChange.Velocity);
        }

        /// <summary>
        /// Reverses GenerateHaulagePathLines. It walks the lines in route order and turns each
        /// point that has a velocity into a HaulRouteVelocity whose Distance is relative to the
        /// start of its own line.
        /// </summary>
        public static IEnumerable<HaulRouteVelocity> GenerateHaulRouteVelocitiesFromHaulPathPoints(IList<HaulLine> haulLines, IEnumerable<HaulagePathLine> haulPathLines)
        {
            IDictionary<HaulLine, HaulagePathLine> haulNetworkLineHaulPathLines = haulPathLines.SafeToDictionary(line => line.HaulLine);

            List<HaulRouteVelocity> haulRouteVelocities = new List<HaulRouteVelocity>();
            Double accumulatedLength = 0;
            foreach (var haulNetworkLine in haulLines)
            {
                // Lines with no path line are skipped, and their length is not added to the
                // running offset.
                if (haulNetworkLineHaulPathLines.ContainsKey(haulNetworkLine))
                {
                    foreach (var haulagePathPoint in haulNetworkLineHaulPathLines[haulNetworkLine].Points)
                    {
                        if (haulagePathPoint.Velocity != null)
                        {
                            // Example: after a first line of length 100, a point with
                            // TotalDistance 130 gives Distance 30.
                            HaulRouteVelocity hulRouteVelocity = new HaulRouteVelocity { HaulLine = haulNetworkLine, Distance = haulagePathPoint.TotalDistance - accumulatedLength, TotalDistance = haulagePathPoint.TotalDistance, Velocity = haulagePathPoint.Velocity.Value };
                            haulRouteVelocities.Add(hulRouteVelocity);
                        }
                    }
                    // Added only after this line's points, so those points are measured from the
                    // line's own start.
                    accumulatedLength += haulNetworkLine.Length;
                }
            }

            return haulRouteVelocities;
        }

        /// <summary>
        /// Splits the vertex list into runs at the velocity distances. Vertices before the next
        /// velocity's distance get the current velocity, and everything after the last boundary
        /// gets the final velocity. With one velocity the loop does not run and every vertex gets
        /// that velocity. Its caller ensures the list is not empty.
        /// </summary>
        private static IList<Tuple<Vector3, Speed>> SetVelocityForVectors(Vector3[] vectors, IList<HaulRouteVelocity> pathVelocities)
        {
            IList<Tuple<Vector3, Speed>> speedDictionary = new List<Tuple<Vector3, Speed>>();
            Int32 startPoint = 0;
            IPointsArray pointsArrayComplete = new PointsArray(vectors);
            for (Int32 i = 0; i < (pathVelocities.Count - 1); i++)
            {
                Double secondNodeDistance = pathVelocities.Count == i + 1 ? pathVelocities[i].Distance : pathVelocities[i + 1].Distance;
                // Index of the last vertex before the next velocity starts; the vertices from
                // startPoint up to it take velocity i.
                Int32 indexToAdd = DistanceHelpers.FindIndexBefore(pointsArrayComplete, secondNodeDistance);
                for (Int32 j = startPoint; j <= indexToAdd; j++)
                {
                    speedDictionary.Add(new Tuple<Vector3, Speed>(pointsArrayComplete[j], DoubleToSpeed(pathVelocities[i].Velocity, Speed.NaN)));
                }
                startPoint = indexToAdd + 1;
            }
            // Trailing vertices get the last velocity's speed, skipping any vector that is already
            // listed.
            while (startPoint < pointsArrayComplete.Length)
            {
                if (!speedDictionary.Any(p => p.Item1.Equals(pointsArrayComplete[startPoint])))
                {
                    speedDictionary.Add(new Tuple<Vector3, Speed>(pointsArrayComplete[startPoint], DoubleToSpeed(pathVelocities[pathVelocities.Count - 1].Velocity, Speed.NaN)));
                }
                startPoint++;
            }
            return speedDictionary;
        }

        /// <summary>
        /// The out dictionary maps each distinct point to the haul line's name. Speeds come from
        /// bench velocities for full travel.
        /// </summary>
        public static IEnumerable<Tuple<Vector3, Speed>> ConvertHaulLineIntoVectorsWithSpeed(HaulLine haulLine, IEnumerable<BenchVelocity> benchVelocities, out IDictionary<Vector3, String> vectorWithSegmentName)
        {
            vectorWithSegmentName = new Dictionary<Vector3, String>();
            Tuple<Vector3, Speed>[] pathPoints = SetVelocityForPoints(haulLine.Points, benchVelocities, HaulPathType.Full).ToArray();
            CreateVectorWithSegmentName(pathPoints.Select(v => v.Item1), haulLine, vectorWithSegmentName);

            return pathPoints;
        }

        /// <summary>
        /// True only when full and empty travel each use exactly one line and it is the same line
        /// by ==, so that line is driven out and back. A null route gives false.
        /// </summary>
        public static bool IsReversedSingleSegmentHaulPath(HaulRoute haulRoute)
        {
            return haulRoute != null && haulRoute.FullHaulLines.Count == 1 && haulRoute.EmptyHaulLines.Count == 1 &&
                   haulRoute.FullHaulLines[0] == haulRoute.EmptyHaulLines[0];
        }

        /// <summary>
        /// Produces the route's vertices in travel direction with a speed for each, adding vertices
        /// where velocities change. The out dictionary names the haul line each vertex first came
        /// from.
        /// </summary>
        public static IEnumerable<Tuple<Vector3, Speed>> ConvertHaulLinesIntoVectorsWithSpeed(HaulRoute haulRoute, HaulPathType haulPathType, out IDictionary<Vector3, String> vectorWithSegmentName)
        {
            HaulRouteVelocity[] haulRouteVelocities = haulPathType == HaulPathType.Full
                                                          ? haulRoute.FullVelocities.ToArray()
                                                          : haulRoute.EmptyVelocities.ToArray();
            // Uses the same placeholder as GenerateHaulagePathLines, so SetVelocityForVectors
            // receives at least one velocity. Here, however, duplicates are judged by per-line
            // Distance rather than by TotalDistance.
            haulRouteVelocities = (haulRouteVelocities.Any() ? haulRouteVelocities : new[] { new HaulRouteVelocity() }).RemoveConsecutiveDuplicatesRetainLast((v1, v2) => Smidgen.Within0005.Equals(v1.Distance, v2.Distance));

            Vector3[] vectors = CreatePoints(haulRoute, haulPathType, haulRouteVelocities, out vectorWithSegmentName);
            IList<Vector3> vectorsWithNoDuplicates = new List<Vector3>();

            if (vectors.Any())
            {
                vectorsWithNoDuplicates.Add(vectors[0]);
            }

            // CreatePoints concatenates segments, so junction points repeat; any point within
            // tolerance of the last kept point is dropped.
            for (Int32 i = 1; i < vectors.Length; i++)
            {
                Vector3 lastVector = vectorsWithNoDuplicates[vectorsWithNoDuplicates.Count - 1];
                Vector3 currentVector = vectors[i];
                if (!Smidgen.Within0005.Equals(0, lastVector.DistanceTo(currentVector)))
                {
                    vectorsWithNoDuplicates.Add(currentVector);
                }
            }

            return SetVelocityForVectors(vectorsWithNoDuplicates.ToArray(), haulRouteVelocities);
        }

        /// <summary>
        /// Speed carries forward: a point with no coincident bench velocity reuses the last one
        /// found, starting from 0. A bench velocity with no value for the travel type also gives 0,
        /// which DoubleToSpeed turns into Speed.NaN. Repeated points appear once. When
        /// benchVelocities is null, no points are added and the result is empty.
        /// </summary>
        internal static IEnumerable<Tuple<Vector3, Speed>> SetVelocityForPoints(IEnumerable<Point3> points, IEnumerable<BenchVelocity> benchVelocities, HaulPathType haulPathType = HaulPathType.Full)
        {
            IList<Tuple<Vector3, Speed>> resultSpeedDictionary = new List<Tuple<Vector3, Speed>>();
            Double resultVelocity = 0;

            foreach (Point3 point in points)
            {
                Vector3 vector = point.ToVector3();
                if (!resultSpeedDictionary.Any(v => v.Item1.Equals(vector)) && benchVelocities != null)
                {
                    BenchVelocity benchVelocity = benchVelocities.FirstOrDefault(b => b.Position.IsCoincident(point));
                    if (benchVelocity != null)
                    {
                        if (haulPathType == HaulPathType.Full)
                        {
                            Double? fullVelocity = benchVelocity.FullVelocity;
                            resultVelocity = fullVelocity.HasValue ? fullVelocity.GetValueOrDefault() : 0;
                        }
                        else
                        {
                            Double? emptyVelocity = benchVelocity.EmptyVelocity;
                            resultVelocity = emptyVelocity.HasValue ? emptyVelocity.GetValueOrDefault() : 0;
                        }
                    }
                    resultSpeedDictionary.Add(new Tuple<Vector3, Speed>(vector, DoubleToSpeed(resultVelocity, Speed.NaN)));
                }
            }
            return resultSpeedDictionary;
        }

        /// <summary>
        /// Create the report filename, for reportType, in scenario, in relativeDestinationFolder.
        /// </summary>
        /// <returns></returns>
        public static String GetReportFilename(Scenario scenario, String destinationFolder, ReportTypes reportType)
        {
            // The destination folder is combined with the fixed report name and resolved against
            // the scenario's working directory.
            return FileTools.GetAbsolutePath(scenario.WorkingDirectory, Path.Combine(destinationFolder, ReportTypeToFilenameLookup[reportType]));
        }

        /// <summary>
        /// Create haulage report files in the scenario results folder
        /// if the results do not already exist in the folder
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="reportType"></param>
        public static void CreateHaulageReportIfNeeded(Scenario scenario, ReportTypes reportType)
        {
            String resultsFolder = SchedulingHelper.GetResultsFolder(scenario);
            String reportFilename = GetReportFilename(scenario, resultsFolder, reportType);
            // An existing file is kept as it is. Only a missing one triggers the full haul
            // calculation, which then writes just the single requested report with no progress
            // feedback.
            if (!File.Exists(reportFilename))
            {
                using (MSLog.Block("haulage report: {0}", ReportTypeToFilenameLookup[reportType]))
                {
                    SchedulingHelper.EnsureResultsPath(scenario);
                    CreateHaulageReports(scenario, resultsFolder, new NoProgressFeedback(), reportType);
                }
            }
        }

        /// <summary>
        /// Creates and Haaulage Result Line from the given Period and Polyline.
        /// </summary>
        /// <param name="period"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed")]
        [SuppressMessage("Gendarme.Rules.Maintainability", "AvoidUnnecessarySpecializationRule")]
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "let's be really clear about the structure of this ternary statement")]
        internal static HaulageResultLine CreateHaulageResultLine(Int32 period, Polyline line)
        {
            // Haul attributes are read only from the first point, using the D1 to D9 keys that
            // HaulToPolyline writes.
            Point3D attributePoint = line[0];
            // Block numbers default to 1, and mass and volume default to 0, when missing or
            // unparseable. The cast truncates, so a block of 3.7 becomes 3.
            HaulageResultLine result = new HaulageResultLine
            {
                Period = period,
                Source = attributePoint["D1"],
                SourceBlock = (Int32)SafeParse(attributePoint["D2"], 1d),
                SourceGroup = attributePoint["D3"],
                Destination = attributePoint["D4"],
                DestinationBlock = (Int32)SafeParse(attributePoint["D5"], 1d),
                MaterialClass = attributePoint["D6"],
                Volume = SafeParse(attributePoint["D8"], 0d),
                Mass = SafeParse(attributePoint["D7"], 0d),
                HaulRouteName = attributePoint["D9"]
            };

            Int32 i = 0;
            foreach (Point3D point in line.Points)
            {
                // A missing or unparseable D10 speed falls back to 0 on the first point and to the
                // first point's velocity on later points. Blanks written for NaN speeds therefore
                // repeat the starting speed.
                Double defaultSpeed = (i == 0 ? 0 : result.Points[0].Velocity);
                Double speed = SafeParse(point["D10"], defaultSpeed);
                result.AddPoint(point.X, point.Y, point.Z, speed);
                ++i;
            }

            return result;
        }

        private static Speed DoubleToSpeed(Double speed, Speed defaultValue)
        {
            // Zero, negative, NaN and infinite values return the supplied default. Any other value
            // is read as km/h, so 40 becomes 40 km/h.
            Boolean isSpeedValid = speed > 0 && !Double.IsNaN(speed) && !Double.IsInfinity(speed);
            if (!isSpeedValid)
            {
                return defaultValue;
            }

            return Speed.FromKMpH(speed);
        }

        /// <summary>
        /// Segments are visited in travel order, and their vertex lists are concatenated without
        /// removing shared junction points.
        /// </summary>
        private static Vector3[] CreatePoints(HaulRoute haulRoute, HaulPathType haulPathType, IList<HaulRouteVelocity> haulRouteVelocities, out IDictionary<Vector3, String> vectorWithSegmentName)
        {
            vectorWithSegmentName = new Dictionary<Vector3, String>();
            List<Vector3> plinePoints = new List<Vector3>();
            IEnumerable<HaulRouteSegment> segments = GetHaulRouteSegments(haulRoute, haulPathType);
            foreach (HaulRouteSegment haulRouteSegment in segments)
            {
                IList<Vector3> toAdd = HaulageGeometryHelper.GetPointsInHaulPathDirection(haulRouteSegment).ToVectors();

                // Extra vertices are inserted only when some velocity names a haul line, and then
                // only at the distances of velocities on this segment's line.
                if (haulRouteVelocities.Any(h => h.HaulLine != null))
                {
                    toAdd = AddPointAtDistance(toAdd, haulRouteVelocities.Where(h => h.HaulLine.Equals(haulRouteSegment.HaulLine)).Select(hrv => hrv.Distance));
                }
                // Existing keys are kept, so a junction vertex keeps the name of the first segment
                // that reached it.
                CreateVectorWithSegmentName(toAdd, haulRouteSegment.HaulLine, vectorWithSegmentName);
                plinePoints.AddRange(toAdd);
            }

            return plinePoints.ToArray();
        }

        private static void CreateVectorWithSegmentName(IEnumerable<Vector3> vectors, HaulLine haulLine, IDictionary<Vector3, String> vectorWithSegmentNames)
        {
            foreach (var vector in vectors)
            {
                if (!vectorWithSegmentNames.ContainsKey(vector))
                {
                    vectorWithSegmentNames.Add(vector, haulLine.Name);
                }
            }
        }

        /// <summary>
        /// Distances that already fall on a vertex are ignored. If none remain, the input list is
        /// returned unchanged.
        /// </summary>
        private static IList<Vector3> AddPointAtDistance(IList<Vector3> vectors, IEnumerable<Double> distances)
        {
            IPointsArray points = new PointsArray(vectors);
            List<Double> toAddSpeeds = new List<Double>();
            foreach (Double distance in distances)
            {
                Double speed = distance;
                if (Development.DistanceHelpers.FindIndex(vectors, speed) < 0)
                {
                    toAddSpeeds.Add(speed);
                }
            }
            if (toAddSpeeds.Any())
            {
                vectors = Development.DistanceHelpers.CreateExtraPointsOnDistances(points, toAddSpeeds.ToArray());
            }

            return vectors;
        }

        private static Double SafeParse(string text, Double defaultValue)
        {
            Double result;

            // A null text is parsed as an empty string, which fails and so takes the default.
            // Parsing uses the current culture.
            if (!double.TryParse(text ?? String.Empty, out result))
            {
                return defaultValue;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Hauls are computed once, however many reports are requested. The shared polyline
        /// sequence is lazy, so each of the three later writers re-enumerates it, regrouping and
        /// rebuilding polylines; segment numbers restart each time and come out the same.
        /// </summary>
        private static void CreateHaulageReports(Scenario scenario, string destinationPath, IProgressFeedback progress, params ReportTypes[] reportsToCreate)
        {
            UsageLogging.WriteFunctionStart("Create haulage report");
            CalculatedHaul[] hauls = GetCalculatedHauls(scenario, progress);

            OptionalSafeWrite(reportsToCreate.Contains(ReportTypes.DetailedCsv) && !progress.Cancelling,
                                      GetReportFilename(scenario, destinationPath, ReportTypes.DetailedCsv),
                                      scenario.WorkingDirectory,
                                      progress,
                                      writer => HaulageCSV.WriteToCSV(hauls, writer, progress));

            if (reportsToCreate.Contains(ReportTypes.SummaryCsv) || reportsToCreate.Contains(ReportTypes.RoutesAndSpeedsCsv) || reportsToCreate.Contains(ReportTypes.ResultsString))
            {
                IEnumerable<SegmentAndCalculatedHaul> segmentAndCalculatedHauls = HaulsToSegmentAndCalculatedHaul(hauls, progress);
                OptionalSafeWrite(reportsToCreate.Contains(ReportTypes.SummaryCsv) && !progress.Cancelling,
                                          GetReportFilename(scenario, destinationPath, ReportTypes.SummaryCsv),
                                          scenario.WorkingDirectory,
                                          progress,
                                          writer => HaulageCSV.WriteHaulRoutesToCSV(segmentAndCalculatedHauls, writer, progress));

                OptionalSafeWrite(reportsToCreate.Contains(ReportTypes.RoutesAndSpeedsCsv) && !progress.Cancelling,
                                          GetReportFilename(scenario, destinationPath, ReportTypes.RoutesAndSpeedsCsv),
                                          scenario.WorkingDirectory,
                                          progress,
                                          writer => HaulageCSV.WriteDistancesAndSpeedsToCSV(segmentAndCalculatedHauls, writer, progress));

                //Only save the string file if the haulage results has been calculated
                if (reportsToCreate.Contains(ReportTypes.ResultsString) && !progress.Cancelling)
                {
                    SaveHaulageStrings(segmentAndCalculatedHauls, progress, GetReportFilename(scenario, destinationPath, ReportTypes.ResultsString));
                }
            }
        }

        /// <summary>
        /// Read the material movement detailed report and compute the haul routes.  Strings cannot be generated
        /// without doing this, so even if we need to create a string file we need to do this operation.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes", MessageId = "je", Justification = "JobEventArgs instances are immutable.")]
        internal static CalculatedHaul[] GetCalculatedHauls(Scenario scenario, IProgressFeedback progress)
        {
            // A null scenario produces an empty array and so empty reports.
            if (scenario != null)
            {
                var periodCache = new PeriodCache();
                var locationCache = new LocationCache(scenario);
                IEnumerable<HauledMaterial> list =
                    HaulageCSV.ReadDetailedMaterialMovement(scenario, periodCache, locationCache);

                var calculator = new HaulageCalculator(list, new HaulRouteHelper(scenario));

                // ToArray runs all calculations now; if cancellation happens during this, only the
                // hauls finished so far are kept.
                return CalculateHaulDistances(calculator.BlocksHauled, calculator, progress).ToArray();
            }
            else
            {
                return new CalculatedHaul[0];
            }
        }

        /// <summary>
        /// Only IOException is caught and logged, so a failed write of one report does not stop the
        /// others; other exceptions propagate. Files are overwritten and written as UTF-8 without a
        /// byte order mark. Progress shows the file path relative to the working directory.
        /// </summary>
        private static void OptionalSafeWrite(Boolean shouldWrite, String filename, String relativeToPath, IProgressFeedback progress, Action<TextWriter> action)
        {
            try
            {
                if (shouldWrite)
                {
                    progress.SubTask = FileTools.GetRelativePath(filename, relativeToPath);
                    using (StreamWriter writer = new StreamWriter(filename, false, new UTF8Encoding(false)))
                    {
                        action(writer);
                    }
                }
            }
            catch (System.IO.IOException exception)
            {
                MSLog.Error("Can't create haulage report",
                                String.Format("Unable to create standard report \"{0}\". Please check the write permissions of the folder \"{1}\".", Path.GetFileName(filename), Path.GetDirectoryName(filename)), exception.Message);
            }
        }

        /// <summary>
        /// Lazy: nothing runs until the sequence is enumerated, and cancellation ends it early.
        /// </summary>
        private static IEnumerable<SegmentAndCalculatedHaul> HaulsToSegmentAndCalculatedHaul(IEnumerable<CalculatedHaul> hauls, IProgressFeedback progress)
        {
            foreach (var period in hauls.GroupBy(h => h.Period.Number))
            {
                if (progress.Cancelling)
                {
                    break;
                }

                // Segment numbers restart at 1 in each period.
                Int32 segmentNumber = 1;
                // Each OrderBy re-sorts the whole sequence, and LINQ sorts are stable. The last
                // key, destination number, is therefore primary, followed by destination location
                // name, material class, source number and source location name.
                foreach (var haul in period.OrderBy(h => h.Source.Location.Name)
                                           .OrderBy(h => h.Source.Number).OrderBy(h => h.MaterialClass)
                                           .OrderBy(h => h.Destination.Location.Name).OrderBy(h => h.Destination.Number))
                {
                    if (progress.Cancelling)
                    {
                        break;
                    }

                    Polyline polyline = HaulToPolyline(haul);
                    yield return new SegmentAndCalculatedHaul(haul, period.Key, segmentNumber++, polyline);
                }
            }
        }

        /// <summary>
        /// One string is added per distinct StringId. If cancelled before saving, nothing is
        /// written to the file.
        /// </summary>
        private static void SaveHaulageStrings(IEnumerable<SegmentAndCalculatedHaul> hauls, IProgressFeedback progress, string haulageFileName)
        {
            using (StringFileWriter writer = new StringFileWriter("haulagewriterdataset"))
            {
                foreach (var grouping in hauls.GroupBy(g => g.StringId))
                {
                    if (progress.Cancelling)
                    {
                        return;
                    }
                    writer.AddString(grouping.Key, grouping.Select(s => s.Polyline));
                }

                if (progress.Cancelling)
                {
                    return;
                }

                writer.Save(haulageFileName, GeometrySourceTypeInfoManager.DratatoStringFileTypeInfo);
            }
        }

        /// <summary>
        /// A new group starts whenever StringId differs from the previous element's, and that group
        /// is stored in the layer under that StringId.
        /// </summary>
        private static Layer HaulsToLayer(IEnumerable<SegmentAndCalculatedHaul> hauls, IProgressFeedback progress)
        {
            Layer layer = new Layer();
            PolylineGroup polylineGroup = null;
            Int32 stringId = -1;
            foreach (var seg in hauls)
            {
                if (progress.Cancelling)
                {
                    break;
                }

                if (polylineGroup == null || seg.StringId != stringId)
                {
                    polylineGroup = new PolylineGroup();
                    stringId = seg.StringId;
                    layer.PolylineGroups[stringId] = polylineGroup;
                }
                polylineGroup.Polylines.Add(seg.Polyline);
            }

            return layer;
        }

        /// <summary>
        /// Every path point becomes a polyline point. Only the first point carries the haul's
        /// attributes, with mass and volume to three decimals. Every point carries its speed in
        /// km/h as D10, left blank when the speed is NaN.
        /// </summary>
        private static Polyline HaulToPolyline(CalculatedHaul haul)
        {
            Polyline polyline = new Polyline();
            bool first = true;
            foreach (IHaulPathPoint hp in haul.HaulCycle.CompleteHaulPath.GetAllPoints())
            {
                Vector3 v = hp.Point;
                Point3D p = new Point3D(v.X, hp.Point.Y, hp.Point.Z);
                if (first)
                {
                    first = false;
                    p["D1"] = haul.Source.Location.Name;
                    p["D2"] = haul.Source.Number.ToString(CultureInfo.InvariantCulture);
                    p["D3"] = haul.Source.Group;
                    p["D4"] = haul.Destination.Location.Name;
                    p["D5"] = haul.Destination.Number.ToString(CultureInfo.InvariantCulture);
                    p["D6"] = haul.MaterialClass;
                    p["D7"] = haul.Mass.ToString("f3");
                    p["D8"] = haul.Volume.ToString("f3");
                    p["D9"] = haul.Route.Name;
                }

                p["D10"] = Speed.IsNaN(hp.Speed) ? String.Empty : hp.Speed.KilometresPerHour.ToString("f3");

                polyline.Points.Add(p);
            }
            return polyline;
        }

        /// <summary>
        /// Lazy: stops taking materials once cancellation is seen, skips materials without a
        /// source, and drops any for which no haul was found.
        /// </summary>
        private static IEnumerable<CalculatedHaul> CalculateHaulDistances(IEnumerable<HauledMaterial> list, HaulageCalculator calculator, IProgressFeedback progress)
        {
            return list.TakeWhile(_ => !progress.Cancelling).Where(route => route.Source != null).Select(route => CalculateHaulDistances(route, calculator)).Where(haul => haul != null);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Haulage calculation is complex and edge cases might exist that do not stop it - default to null")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed")]
        private static CalculatedHaul CalculateHaulDistances(HauledMaterial hauledMaterial, HaulageCalculator calculator)
        {
            lock (new Object())
            {
                CalculatedHaul haul = null;

                foreach (HaulRoute route in hauledMaterial.AvailableRoutes)
                {
                    HaulCycle haulCycle = calculator.GetHaulCycle(hauledMaterial, route);
                    if (haul == null || haulCycle.CombinedFullPath.TotalDistance < haul.TotalHaulDistance)
                    {
                        hauledMaterial.Route = haulCycle.HaulRoute;
                        haul = new CalculatedHaul(hauledMaterial, haulCycle);
                    }
                }

                return haul;
            }
        }
    }
}
