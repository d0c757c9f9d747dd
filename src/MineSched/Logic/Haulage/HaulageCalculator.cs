/*
 * Builds the loaded and empty travel paths of a haul cycle between a source block and a
 * destination block along a haul route. GetHaulCycle turns the route's full and empty haul lines
 * into centrelines with per-vertex speeds, gap-filled by FillSpeeds. It then picks where the truck
 * joins each centreline: a bench centreline at the source's elevation when one matches, else where
 * the ramp first reaches the source's level, else the ramp start. Fill destinations are entered
 * and left where the centreline crosses their level; these points come from plane intersection and
 * are cached per centreline and elevation in a dictionary that GetEndPoint and GetStartPoint both
 * use. The result is a HaulCycle of two paths, or of four when a bench is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Maths;
using MineSched.Maths.Intersections;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Util;
using Plane = MineSched.Maths.Plane;

namespace MineSched.Logic.Haulage
{
    internal class HaulageCalculator
    {
        /// <summary>
        /// Holds the materials passed in at construction and is exposed only through BlocksHauled;
        /// GetHaulCycle takes its material as an argument instead.
        /// </summary>
        private readonly List<HauledMaterial> blocksHauled = new List<HauledMaterial>();
        /// <summary>
        /// Caches entry and exit points keyed by centreline identity and block elevation, so
        /// repeated blocks on one level reuse a single plane intersection. GetEndPoint and
        /// GetStartPoint both read and write it.
        /// </summary>
        private readonly Dictionary<CentrelineAndElevation, PointOnHaulCentreline> elevationEnds =
            new Dictionary<CentrelineAndElevation, PointOnHaulCentreline>();
        /// <summary>
        /// Only the two-argument constructor sets this. CreateFullBenchHaulCentrelines dereferences
        /// it whenever a route has bench line collections, so bench routing needs that constructor.
        /// </summary>
        private readonly IHaulRouteHelper haulRouteHelper;

        public HaulageCalculator(IEnumerable<HauledMaterial> hauledMaterial)
        {
            blocksHauled.AddRange(hauledMaterial);
        }

        public HaulageCalculator(IEnumerable<HauledMaterial> hauledMaterial, IHaulRouteHelper haulRouteHelper)
        {
            blocksHauled.AddRange(hauledMaterial);
            this.haulRouteHelper = haulRouteHelper;
        }

        public IEnumerable<HauledMaterial> BlocksHauled
        {
            get { return blocksHauled; }
        }

        /// <summary>
        /// Returns where a loaded truck leaves the centreline for a block. For a fill block this is
        /// the last crossing of the horizontal plane at the block's centre Z, taken from the cache
        /// when present. Otherwise, or when the centreline never reaches that Z, it is the end of
        /// the centreline, which is then cached under the same key.
        /// </summary>
        public PointOnHaulCentreline GetEndPoint(HaulCentreline centreline, Block block)
        {
            PointOnHaulCentreline end = null;
            var key = new CentrelineAndElevation(centreline, block.Centre.Z);

            if (block.Location.IsFillLocation)
            {
                elevationEnds.TryGetValue(key, out end);

                if (end == null)
                {
                    // Scanning from the far end means that when the ramp passes this level more
                    // than once, the final crossing is used.
                    end = GetLastPointIntersectingPlane(centreline, Plane.FromZ(block.Centre.Z));
                    if (end != null)
                    {
                        elevationEnds[key] = end;
                    }
                }
            }

            // Reached for non-fill blocks and for fill blocks whose level is never crossed; the
            // cache entry is overwritten each time.
            if (end == null)
            {
                end = PointOnHaulCentreline.AtEnd(centreline);
                elevationEnds[key] = end;
            }
            return end;
        }

        /// <summary>
        /// Works like GetEndPoint for the empty leg. A fill block joins at the first crossing of
        /// its level, scanned from the start; any other block, or a level that is never crossed,
        /// starts at the centreline start.
        /// </summary>
        public PointOnHaulCentreline GetStartPoint(HaulCentreline centreline, Block block)
        {
            PointOnHaulCentreline start = null;
            var key = new CentrelineAndElevation(centreline, block.Centre.Z);

            if (block.Location.IsFillLocation)
            {
                elevationEnds.TryGetValue(key, out start);

                if (start == null)
                {
                    start = GetFirstPointIntersectingPlane(centreline, Plane.FromZ(block.Centre.Z));
                    if (start != null)
                    {
                        elevationEnds[key] = start;
                    }
                }
            }

            if (start == null)
            {
                start = PointOnHaulCentreline.AtStart(centreline);
                elevationEnds[key] = start;
            }
            return start;
        }

        /// <summary>
        /// Fills NaN gaps in place. A forward pass copies the last known speed into later gaps,
        /// then a backward pass copies the next known speed into leading gaps. For example [NaN, 5,
        /// NaN, 8, NaN] becomes [NaN, 5, 5, 8, 8] and then [5, 5, 5, 8, 8]; an all-NaN array stays
        /// unchanged.
        /// </summary>
        internal static void FillSpeeds(Speed[] speeds)
        {
            FillForwardSpeeds(speeds);
            FillBackwardSpeeds(speeds);
        }

        /// <summary>
        /// Destination must be non-null and the empty path must yield at least one speed, because
        /// emptyHaulSpeeds[0] is read as the speed of the last leg onto a fill block.
        /// </summary>
        internal HaulCycle GetHaulCycle(HauledMaterial hauledMaterial, HaulRoute route)
        {
            // Stays null unless the source is a mining block with no matching bench; in that case
            // it holds the leg from the block centre to the ramp.
            HaulPath blockHaulPath = null;

            IDictionary<Vector3, string> fullVectorSegmentNameDic;
            IDictionary<Vector3, string> emptyVectorSegmentNameDic;

            // The out dictionaries map each vertex to the name of the haul line segment it came
            // from, and they are carried into the centrelines.
            var fullPathVectorAndSpeeds =
                new List<Tuple<Vector3, Speed>>(
                    HaulageHelper.ConvertHaulLinesIntoVectorsWithSpeed(route, HaulPathType.Full, out fullVectorSegmentNameDic));
            var emptyPathVectorAndSpeeds =
                new List<Tuple<Vector3, Speed>>(
                    HaulageHelper.ConvertHaulLinesIntoVectorsWithSpeed(route, HaulPathType.Empty, out emptyVectorSegmentNameDic));

            // Passed to FindEmptyEndPoint, which then maps the full ramp point onto the empty
            // centreline by reversed distance rather than by proximity.
            bool isReversedSingleSegmentHaulPath = HaulageHelper.IsReversedSingleSegmentHaulPath(route);
            Speed[] fullHaulSpeeds = fullPathVectorAndSpeeds.Select(p => p.Item2).ToArray();
            Speed[] emptyHaulSpeeds = emptyPathVectorAndSpeeds.Select(p => p.Item2).ToArray();

            // Runs before the centrelines are built, so no vertex keeps a NaN speed unless the
            // whole path has none.
            FillSpeeds(fullHaulSpeeds);
            FillSpeeds(emptyHaulSpeeds);


            var fullHaulCentreline = CreateHaulCentreLine(fullPathVectorAndSpeeds.Select(p => p.Item1).ToArray(), fullHaulSpeeds,
                fullVectorSegmentNameDic);
            var emptyHaulCentreline = CreateHaulCentreLine(emptyPathVectorAndSpeeds.Select(p => p.Item1).ToArray(), emptyHaulSpeeds,
                emptyVectorSegmentNameDic);

            PointOnHaulCentreline fullRampPoint;
            HaulPath fullPath;
            HaulPath emptyPath;


            //Is open cut
            if (hauledMaterial.Source != null && hauledMaterial.Source.Location.IsMiningLocation)
            {
                // Bench centrelines are built only when the route lists bench lines; an empty list
                // makes the bench branch below skip.
                IEnumerable<HaulCentreline> fullBenchHaulCentrelines = new List<HaulCentreline>();

                if (route.BenchLineCollections.Any())
                {
                    fullBenchHaulCentrelines = CreateFullBenchHaulCentrelines(route);
                }
                PointOnHaulCentreline fullBenchPointOnCentreline;

                // A bench is used only if one starts at the source's elevation. Its nearest point
                // to the source becomes where the loaded truck joins it.
                if (fullBenchHaulCentrelines.Any() && TryGetBenchRouteForBlock(hauledMaterial.Source, fullBenchHaulCentrelines, out
                    fullBenchPointOnCentreline))
                {
                    var fullBenchHaulCentreline = fullBenchPointOnCentreline.HaulCentreline;

                    // The bench's last vertex gives the elevation at which the truck joins the
                    // main ramp.
                    var fullBenchHaulCentrelineEndPoint = fullBenchHaulCentreline.Points.Last();
                    var emptyHaulBenchCentreline = CreateEmptyBenchHaulCentreline(fullBenchHaulCentreline, route);

                    fullRampPoint = GetFullRampStartPointAtElevation(fullHaulCentreline, fullBenchHaulCentrelineEndPoint.Z);
                    // Loaded bench leg: from the source centre onto the bench, then along it to
                    // its end.
                    fullPath = HaulPath.TravelAlong(hauledMaterial.Source.Centre,
                        new[] {fullBenchPointOnCentreline, PointOnHaulCentreline.AtEnd(fullBenchHaulCentreline)});
                    var fullRampPath = AddDropOffPointToRampFullPath(fullRampPoint, hauledMaterial.Destination, emptyHaulSpeeds[0]);


                    // The empty ramp leg starts opposite the full ramp point, found by reversed
                    // distance on single reversed segment routes and by proximity otherwise.
                    var emptyRampPoint = FindEmptyEndPoint(isReversedSingleSegmentHaulPath, emptyHaulCentreline, fullRampPoint);
                    var emptyRampPath = AddStartPointToRampEmptyPath(emptyRampPoint, hauledMaterial.Destination);

                    // The empty bench is always the reverse of the full bench, so true forces the
                    // reversed mapping. This gives the point opposite where the loaded truck
                    // joined.
                    var emptyPointOnEmptyBenchCentreline = FindEmptyEndPoint(true, emptyHaulBenchCentreline,
                        fullBenchPointOnCentreline);
                    // Empty bench leg: from the ramp end of the reversed bench back to that point,
                    // then off to the source centre.
                    var emptyBenchPath = HaulPath.TravelAlong(PointOnHaulCentreline.AtStart(emptyHaulBenchCentreline),
                        new[] {emptyPointOnEmptyBenchCentreline}).ThenGoTo(hauledMaterial.Source.Centre);


                    return new HaulCycle(route, fullPath, fullRampPath, emptyRampPath, emptyBenchPath);
                }

                // With no matching bench, the truck joins the ramp where it first reaches the
                // source's level, or at whichever ramp end is nearer in Z, and drives straight
                // there from the block centre.
                fullRampPoint = GetFullRampStartPointAtElevation(fullHaulCentreline, hauledMaterial.Source.Centre.Z);
                blockHaulPath = HaulPath.TravelAlong(hauledMaterial.Source.Centre, new[] {fullRampPoint});
            }
            else
            {
                // Without a mining source the loaded truck starts at the beginning of the full
                // centreline.
                fullRampPoint = PointOnHaulCentreline.AtStart(fullHaulCentreline);
            }

            if (blockHaulPath != null)
            {
                var fullRampPath = AddDropOffPointToRampFullPath(fullRampPoint, hauledMaterial.Destination, emptyHaulSpeeds[0]);
                fullPath = HaulPath.Concatenate(blockHaulPath, fullRampPath);
            }
            else
            {
                fullPath = AddDropOffPointToRampFullPath(fullRampPoint, hauledMaterial.Destination, emptyHaulSpeeds[0]);
            }
            // The empty path runs from the destination to the point on the empty centreline
            // matching the loaded start, then to the source centre when there is one.
            var adjustedEmptyRampPoint = FindEmptyEndPoint(isReversedSingleSegmentHaulPath, emptyHaulCentreline, fullRampPoint);
            emptyPath = AddStartPointToRampEmptyPath(adjustedEmptyRampPoint, hauledMaterial.Destination);

            if (hauledMaterial.Source != null)
            {
                emptyPath.ThenGoTo(hauledMaterial.Source.Centre);
            }

            return new HaulCycle(route, fullPath, emptyPath);
        }

        /// <summary>
        /// Considers only bench centrelines whose first vertex is within the Smidgen.Within05
        /// tolerance of the block's centre Z, and ranks them by the distance from the block centre
        /// to the closest point on each. The list is sorted ascending, so TakeWhile always keeps
        /// the first entry and that entry's point is returned; OrderBy is stable, so equal
        /// distances keep their input order. Returns false with a null point when no centreline is
        /// on that level.
        /// </summary>
        internal bool TryGetBenchRouteForBlock(Block block, IEnumerable<HaulCentreline> benchFullRouteCentreLines,
            out PointOnHaulCentreline pointOnHaulCentreline)
        {
            pointOnHaulCentreline = null;
            var closeCentreline = benchFullRouteCentreLines
                .Where(centreline => Smidgen.Within05.Equals(block.Centre.Z, centreline.Points[0].Z))
                .Select(centreline => new {centreline, point = GetClosestPointOnHaulCentreline(block.Centre, centreline)})
                .Select(a => new {a.centreline, a.point, distance = (a.point.Point - block.Centre).Length})
                .OrderBy(a => a.distance)
                .Select(a => new {Centreline = a.centreline, Point = a.point, Distance = a.distance}).ToArray();

            if (closeCentreline.Any())
            {
                double shortest = closeCentreline[0].Distance;
                pointOnHaulCentreline = closeCentreline.TakeWhile(choice => Smidgen.Within05.Equals(choice.Distance, shortest))
                    .Select(choice => choice.Point).FirstOrDefault();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the return run of a bench by reversing its vertices. It applies empty-direction
        /// velocities from the bench velocities whose haul line name matches, by
        /// Scenario.NameComparer, the segment name stored for the full bench's first vertex. Speeds
        /// are gap-filled, and the full bench's vertex to segment-name map is reused.
        /// </summary>
        private HaulCentreline CreateEmptyBenchHaulCentreline(HaulCentreline fullBenchHaulCentreline, HaulRoute route)
        {
            var fullPoints = new List<Vector3>();
            var fullSpeeds = new List<Speed>();

            IEnumerable<Point3> reversedPointArray = fullBenchHaulCentreline.Points.ToPoints().Reverse();

            var emptypathVelocities = HaulageHelper.SetVelocityForPoints(reversedPointArray,
                route.BenchVelocities.Where(b => Scenario.NameComparer.Equals(b.HaulLineName, fullBenchHaulCentreline.VectorWithSegmentName[fullBenchHaulCentreline.Points.First()])),
                HaulPathType.Empty);

            fullPoints.AddRange(emptypathVelocities.Select(v => v.Item1));
            fullSpeeds.AddRange(emptypathVelocities.Select(v => v.Item2));

            var speedArray = fullSpeeds.ToArray();

            FillSpeeds(speedArray);

            return new HaulCentreline(new Centreline(fullPoints.ToArray()), speedArray, fullBenchHaulCentreline.VectorWithSegmentName);
        }

        /// <summary>
        /// Builds one loaded centreline per segment in the route's bench line collections. Each
        /// takes its speeds from the bench velocities for that segment's haul line, gap-filled by
        /// FillSpeeds.
        /// </summary>
        private IEnumerable<HaulCentreline> CreateFullBenchHaulCentrelines(HaulRoute haulRoute)
        {
            List<HaulRouteSegment> list = haulRouteHelper.GetSegmentsInCollections(haulRoute.BenchLineCollections).ToList();
            var createdCentrelines = new List<HaulCentreline>();
            foreach (var haulRouteSegment in list)
            {
                IDictionary<Vector3, string> segmentNameLookup;
                var fullPathVectorAndSpeeds = new List<Tuple<Vector3, Speed>>();
                fullPathVectorAndSpeeds.AddRange(HaulageHelper.ConvertHaulLineIntoVectorsWithSpeed(haulRouteSegment.HaulLine,
                    haulRoute.BenchVelocities.Where(b => b.HaulLine.Equals(haulRouteSegment.HaulLine)).ToList(), out segmentNameLookup));

                var fullPoints = new List<Vector3>();
                var fullSpeeds = new List<Speed>();
                fullPoints.AddRange(fullPathVectorAndSpeeds.Select(v => v.Item1));
                fullSpeeds.AddRange(fullPathVectorAndSpeeds.Select(v => v.Item2));

                var speedArray = fullSpeeds.ToArray();
                FillSpeeds(speedArray);
                createdCentrelines.Add(CreateHaulCentreLine(fullPoints.ToArray(), speedArray, segmentNameLookup));
            }
            return createdCentrelines;
        }

        /// <summary>
        /// For a fill block, the truck leaves the centreline at the last crossing of the block's
        /// level from GetEndPoint and finishes at the block centre at overrideSpeed. For any other
        /// block it runs to the end of the centreline.
        /// </summary>
        private HaulPath AddDropOffPointToRampFullPath(PointOnHaulCentreline rampPoint, Block destinationBlock, Speed overrideSpeed)
        {
            HaulPath fillPath;

            if (destinationBlock.Location.IsFillLocation)
            {
                fillPath = HaulPath.TravelAlong(rampPoint, new[] {GetEndPoint(rampPoint.HaulCentreline, destinationBlock)})
                    .ThenGoTo(destinationBlock.Centre, overrideSpeed);
            }
            else
            {
                fillPath = HaulPath.TravelAlong(rampPoint, new[] {PointOnHaulCentreline.AtEnd(rampPoint.HaulCentreline)});
            }

            return fillPath;
        }

        /// <summary>
        /// For a fill block, the truck starts at its centre, joins the centreline at the first
        /// crossing of the block's level from GetStartPoint, and travels on to rampPoint. Otherwise
        /// it travels from the centreline start to rampPoint.
        /// </summary>
        private HaulPath AddStartPointToRampEmptyPath(PointOnHaulCentreline rampPoint, Block destinationBlock)
        {
            HaulPath fillPath;
            if (destinationBlock.Location.IsFillLocation)
            {
                fillPath = HaulPath.TravelAlong(destinationBlock.Centre, new[] {GetStartPoint(rampPoint.HaulCentreline, destinationBlock)})
                    .ThenGoTo(rampPoint);
            }
            else
            {
                fillPath = HaulPath.TravelAlong(PointOnHaulCentreline.AtStart(rampPoint.HaulCentreline), new[] {rampPoint});
            }

            return fillPath;
        }

        /// <summary>
        /// When the route is reversed and the full point is not at its segment's far end, the empty
        /// centreline is treated as the full one run backwards. The point's distance from the full
        /// end is located on the empty line, and its in-segment fraction is mirrored. For example,
        /// on a full line of length 100, a point 30 from the start is sought 70 along the empty
        /// line, and a fraction of 0.25 becomes 0.75. Otherwise the closest point on the empty
        /// centreline is used.
        /// </summary>
        private static PointOnHaulCentreline FindEmptyEndPoint(bool isReversedRoute, HaulCentreline emptyCentreline,
            PointOnHaulCentreline fullStartPoint)
        {
            PointOnHaulCentreline emptyRampPoint;
            if (isReversedRoute && !Smidgen.Within00005.Equals(fullStartPoint.Fraction, 1))
            {
                var length = fullStartPoint.HaulCentreline.Centreline.Points.GetLengthAlong();
                var index = new PointsArray(emptyCentreline.Centreline.Points).FindIndexBefore(length - fullStartPoint.LengthAlongFromStart);
                emptyRampPoint = new PointOnHaulCentreline(emptyCentreline, index, index + 1, 1 - fullStartPoint.Fraction);
            }
            else
            {
                emptyRampPoint = GetClosestPointOnHaulCentreline(fullStartPoint.Point, emptyCentreline);
            }
            return emptyRampPoint;
        }


        private HaulCentreline CreateHaulCentreLine(Vector3[] vectors, Speed[] speeds,
            IDictionary<Vector3, string> vectorWithSegmentName)
        {
            var centreline = new Centreline(vectors);
            return new HaulCentreline(centreline, speeds, vectorWithSegmentName);
        }

        /// <summary>
        /// Starts with the centreline start and checks each segment, replacing the best only on a
        /// strictly shorter squared distance, so ties keep the earlier candidate. Segment.Distance
        /// gives a parameter measured from the segment's centre. Dividing it by the full length
        /// 2*Extent and adding 0.5 turns it into a fraction from the segment start: -Extent gives
        /// 0, 0 gives 0.5 and +Extent gives 1.
        /// </summary>
        private static PointOnHaulCentreline GetClosestPointOnHaulCentreline(Vector3 point, HaulCentreline centreline)
        {
            var closestPointOnHaulCentreline = PointOnHaulCentreline.AtStart(centreline);
            double shortestSquaredLength = (point - closestPointOnHaulCentreline.Point).LengthSquared;

            for (int i = 1; i < centreline.Points.Length; i++)
            {
                var segment = new Segment(centreline.Points[i - 1], centreline.Points[i]);
                SegmentPointDistance sectionDistance = Segment.Distance(segment, point);
                if (sectionDistance.DistanceSquared < shortestSquaredLength)
                {
                    shortestSquaredLength = sectionDistance.DistanceSquared;
                    closestPointOnHaulCentreline = new PointOnHaulCentreline(
                        centreline, i - 1, i, sectionDistance.Parameter / (2*segment.Extent) + 0.5);
                }
            }

            return closestPointOnHaulCentreline;
        }


        /// <summary>
        /// Walks segments backwards from the end and keeps the first one that meets the plane,
        /// which is the last crossing along the centreline. The point is built with its indices
        /// reversed, so its fraction runs from the later vertex. A result off the plane by more
        /// than Segment.ZeroToleranceSmidgen throws; no crossing returns null.
        /// </summary>
        private static PointOnHaulCentreline GetLastPointIntersectingPlane(HaulCentreline centreline, Plane plane)
        {
            PointOnHaulCentreline intersection = null;
            for (int i = centreline.Points.Length - 1; i > 0; i--)
            {
                Vector3 point1 = centreline.Points[i];
                Vector3 point0 = centreline.Points[i - 1];
                var fraction = LinePlane.IntersectGetFraction(point1, point0, plane);
                if (fraction != null)
                {
                    intersection = new PointOnHaulCentreline(centreline, i, i - 1, fraction.Value);
                    if (Segment.ZeroToleranceSmidgen.Equals(plane.Distance(intersection.Point), 0.0))
                    {
                        break;
                    }
                    throw new Exception("Haul centreline point invalid, point must be on plane.");
                }
            }
            return intersection;
        }

        /// <summary>
        /// After the forward pass, only leading NaNs remain, and each takes the first known speed
        /// after it.
        /// </summary>
        private static void FillBackwardSpeeds(Speed[] speeds)
        {
            var prev = Speed.NaN;
            for (int i = speeds.Length - 1; i >= 0; i--)
            {
                if (Speed.IsNaN(speeds[i]))
                {
                    speeds[i] = prev;
                }
                else
                {
                    prev = speeds[i];
                }
            }
        }

        /// <summary>
        /// Each NaN takes the nearest known speed before it; NaNs before the first known speed stay
        /// NaN.
        /// </summary>
        private static void FillForwardSpeeds(Speed[] speeds)
        {
            var prev = Speed.NaN;
            for (int i = 0; i < speeds.Length; i++)
            {
                if (Speed.IsNaN(speeds[i]))
                {
                    speeds[i] = prev;
                }
                else
                {
                    prev = speeds[i];
                }
            }
        }

        /// <summary>
        /// Uses the first crossing of the level. When the ramp never crosses it, the end nearer in
        /// Z is used, and a tie goes to the end. For example, with the start at Z 100, the end at Z
        /// 40 and z 120, the gaps are 20 and 80, so the start is chosen.
        /// </summary>
        private PointOnHaulCentreline GetFullRampStartPointAtElevation(HaulCentreline haulCentreline, double z)
        {
            var plane = Plane.FromZ(z);
            var firstPointAtElevation = GetFirstPointIntersectingPlane(haulCentreline, plane);
            if (firstPointAtElevation == null)
            {
                var pointAtStart = PointOnHaulCentreline.AtStart(haulCentreline);
                var pointAtEnd = PointOnHaulCentreline.AtEnd(haulCentreline);
                var isStartPointUntilzAt = Math.Abs(pointAtStart.Point.Z - z) < Math.Abs(pointAtEnd.Point.Z - z);
                firstPointAtElevation = isStartPointUntilzAt ? pointAtStart : pointAtEnd;
            }
            return firstPointAtElevation;
        }

        /// <summary>
        /// Scans forward, so the first segment that meets the plane gives the point, with its
        /// fraction measured from the segment's earlier vertex. The same tolerance check and throw
        /// apply as in the backward scan, and the result is null when nothing crosses.
        /// </summary>
        private static PointOnHaulCentreline GetFirstPointIntersectingPlane(HaulCentreline centreline, Plane plane)
        {
            PointOnHaulCentreline intersection = null;
            var points = centreline.Points;
            for (int i = 1; i < points.Length; i++)
            {
                Vector3 point1 = points[i - 1];
                Vector3 point0 = points[i];
                var fraction = LinePlane.IntersectGetFraction(point1, point0, plane);
                if (fraction != null)
                {
                    intersection = new PointOnHaulCentreline(centreline, i - 1, i, fraction.Value);
                    if (Segment.ZeroToleranceSmidgen.Equals(plane.Distance(intersection.Point), 0.0))
                    {
                        break;
                    }
                    throw new Exception("Haul centreline point invalid, point must be on plane.");
                }
            }
            return intersection;
        }

        /// <summary>
        /// Two keys match when they refer to the very same Points instance and their elevations
        /// agree within Smidgen.Within00005.
        /// </summary>
        private struct CentrelineAndElevation : IEquatable<CentrelineAndElevation>
        {
            private readonly HaulCentreline centreline;
            private readonly double elevation;

            public CentrelineAndElevation(HaulCentreline centreline, double elevation)
                : this()
            {
                this.centreline = centreline;
                this.elevation = elevation;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                return Equals((CentrelineAndElevation) obj);
            }

            public override int GetHashCode()
            {
                return centreline.Points.GetHashCode() ^ elevation.GetHashCode();
            }

            public bool Equals(CentrelineAndElevation other)
            {
                // Comparing Points by reference makes two centrelines built separately from equal
                // vertices distinct keys.
                return (ReferenceEquals(centreline.Points, other.centreline.Points)) &&
                       (Smidgen.Within00005.Equals(elevation, other.elevation));
            }
        }
    }
}
