/*
 * Models a haul route as an ordered list of points. Each point is either a free 3D position or a
 * point on a haul centreline. A path is built with Add, ThenGoTo, TravelAlong or Concatenate, then
 * Done freezes it and resolves a speed for every point. After that it answers distance, time and
 * gradient queries. Two consecutive points on the same centreline are measured along that
 * centreline, and GetAllPoints inserts the centreline vertices between them. Most queries throw
 * InvalidOperationException until Done has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;

namespace MineSched.Logic.Haulage
{

    class HaulPath
    {
        /// <summary>
        /// Set only by Done. Once it is true, the Add overloads throw, and the queries that check
        /// it are allowed to run.
        /// </summary>
        bool frozen;

        /// <summary>
        /// Instances come only from this class's static factories, so every path starts empty and
        /// unfrozen.
        /// </summary>
        private HaulPath()
        {
        }

        /// <summary>
        /// Sums segments from the first one whose start matches fromPoint, stopping at the first
        /// segment that starts at toPoint. For points A,B,C,D, asking for B to C adds only BC,
        /// while B to D adds BC+CD. It returns 0 if fromPoint is never matched or equals toPoint,
        /// and runs to the end if toPoint is never matched.
        /// </summary>
        public double DistanceBetween(Vector3 fromPoint, Vector3 toPoint)
        {
            bool include = false;

            double d = 0;
            for (int i = 1; i < points.Count; i++)
            {
                var a = points[i - 1];
                var b = points[i];

                // The include flag is set before the break check, so a segment starting at
                // fromPoint is counted unless it also starts at toPoint.
                if (include == false && Vector3.Equals(a.Point, fromPoint))
                    include = true;

                if (Vector3.Equals(a.Point, toPoint))
                    break;

                if (include)
                    d += a.DistanceTo(b);
            }

            return d;
        }

        /// <summary>
        /// Uses PathPoint.DistanceTo on the stored points only, without vertex expansion, and does
        /// not require the path to be frozen.
        /// </summary>
        public double TotalDistance
        {
            get
            {
                double d = 0;
                for (int i = 1; i < points.Count; i++)
                {
                    var a = points[i - 1];
                    var b = points[i];
                    d += a.DistanceTo(b);
                }

                return d;
            }
        }

        /// <summary>
        /// A vertex inserted by GetAllPoints. It uses the centreline point's own speed when defined
        /// and otherwise falls back to the speed passed in, which is the preceding stored point's
        /// speed.
        /// </summary>
        class TempPathPoint : IHaulPathPoint
        {
            private readonly PointOnHaulCentreline point;
            private readonly Speed speed;

            public TempPathPoint(PointOnHaulCentreline point, Speed speed)
            {
                this.point = point;
                this.speed = speed;
            }

            public Vector3 Point { get { return point.Point; } }

            public Speed Speed
            {
                get
                {
                    if (!Speed.IsNaN(point.Speed))
                        return point.Speed;
                    return speed;
                }
            }


            public PointOnHaulCentreline CentrelinePoint { get { return point; } }

            public override string ToString()
            {
                return point.ToString();
            }
        }

        /// <summary>
        /// A stored path point. Speed stays NaN until an override is given or Done writes the
        /// resolved value.
        /// </summary>
        class PathPoint : IHaulPathPoint
        {
            private readonly PointOnHaulCentreline pointOnHaulCentreline;
            private readonly Vector3 point;
            public PathPoint(PointOnHaulCentreline point)
            {
                this.point = point.Point;
                this.pointOnHaulCentreline = point;
                this.Speed = Speed.NaN;
            }

            public PathPoint(Vector3 point)
            {
                this.point = point;
                this.pointOnHaulCentreline = null;
                this.Speed = Speed.NaN;
            }

            public Vector3 Point
            {
                // A centreline-backed point reports the centreline point's position rather than a
                // copy taken at construction.
                get { return pointOnHaulCentreline == null ? point : pointOnHaulCentreline.Point; }
            }

            public HaulCentreline HaulCentreline
            {
                get { return pointOnHaulCentreline == null ? null : pointOnHaulCentreline.HaulCentreline; }
            }

            public PointOnHaulCentreline CentrelinePoint
            {
                get { return pointOnHaulCentreline; }
            }

            public Speed Speed { get; set; }

            public override string ToString()
            {
                if (pointOnHaulCentreline != null)
                    return pointOnHaulCentreline.ToString();
                else
                    return string.Format("{0:f3}|{1:f3}|{2:f3}", Point.X, Point.Y, Point.Z);
            }

            /// <summary>
            /// On the same centreline the distance is the absolute difference of along-centreline
            /// lengths, so lengths 120 and 45 give 75 in either direction. Any other pair is
            /// measured as a straight line.
            /// </summary>
            internal double DistanceTo(PathPoint nextPoint)
            {
                if (pointOnHaulCentreline != null && nextPoint.pointOnHaulCentreline != null &&
                    pointOnHaulCentreline.HaulCentreline.Equals(nextPoint.pointOnHaulCentreline.HaulCentreline))
                    return
                        Math.Abs(
                            nextPoint.pointOnHaulCentreline.LengthAlongFromStart -
                            pointOnHaulCentreline.LengthAlongFromStart);
                return (Point - nextPoint.Point).Length;
            }
        }

        /// <summary>
        /// List order is travel order. Every distance and time query walks it pairwise.
        /// </summary>
        private List<PathPoint> points = new List<PathPoint>();

        public Vector3 FirstPoint
        {
            get
            {
                // An empty path reports a default Vector3 instead of throwing.
                if (points.Count <= 0) return new Vector3();
                return points[0].Point;
            }
        }

        public Vector3 LastPoint
        {
            get
            {
                if (points.Count <= 0) return new Vector3();
                return points[points.Count - 1].Point;
            }
        }

        /// <summary>
        /// Times each leg of the expanded point list by the straight-line length at the speed of
        /// the leg's start point. It needs a frozen path because GetAllPoints throws otherwise.
        /// </summary>
        public TimeSpan TimeToHaul
        {
            get
            {
                double seconds = 0;
                var allPoints = GetAllPoints().ToArray();
                for (int i = 1; i < allPoints.Length; i++)
                {
                    var a = allPoints[i - 1];
                    var b = allPoints[i];
                    var distance = (b.Point - a.Point).Length;
                    seconds += a.Speed.TimeToTravelMetres(distance);
                }

                return TimeSpan.FromSeconds(seconds);
            }
        }

        public void Add(Vector3 point)
        {
            if (frozen)
                throw new InvalidOperationException();
            points.Add(new PathPoint(point));
        }

        public void Add(Vector3 point, Speed overrideSpeed)
        {
            if (frozen)
                throw new InvalidOperationException();
            // A non-NaN override takes precedence over any centreline speed when Done resolves
            // speeds.
            points.Add(new PathPoint(point) { Speed = overrideSpeed });
        }

        internal void Add(PointOnHaulCentreline point)
        {
            if (frozen)
                throw new InvalidOperationException();
            points.Add(new PathPoint(point));
        }
        /// <summary>
        /// Copies references to the parts' PathPoint objects into a new unfrozen path. A later Done
        /// on the result therefore writes speeds into objects the parts also hold.
        /// </summary>
        internal static HaulPath Concatenate(params HaulPath[] paths)
        {
            var result = new HaulPath();
            foreach (var pathPart in paths)
            {
                result.points.AddRange(pathPart.points);
            }

            return result;
        }

        /// <summary>
        /// Freezes first, so the path stays frozen even if validation below throws. For each point
        /// it picks the override speed, or the centreline point's speed when no override was set,
        /// passes the array to HaulageCalculator.FillSpeeds, and then writes the results back.
        /// Returns this for chaining.
        /// </summary>
        public HaulPath Done()
        {
            frozen = true;
            var speeds = points.Select(p =>
                Speed.IsNaN(p.Speed) && p.CentrelinePoint != null ? p.CentrelinePoint.Speed : p.Speed)
                .ToArray();
            HaulageCalculator.FillSpeeds(speeds);

            var countUndefined = speeds.Count(Speed.IsNaN);
            // All-NaN is accepted and so is none-NaN; a mix is rejected.
            if (countUndefined != 0 && countUndefined != points.Count)
                throw new Exception("Invalid haul, some (but not all) points have undefined speed.");

            for (int i = 0; i < points.Count; i++)
            {
                points[i].Speed = speeds[i];
            }

            return this;
        }

        /// <summary>
        /// Exposes the stored list as a read-only sequence, without the inserted centreline
        /// vertices.
        /// </summary>
        internal IEnumerable<IHaulPathPoint> Points { get { return points; } }

        internal static HaulPath TravelAlong(Vector3 start, params PointOnHaulCentreline[] points)
        {
            var ret = new HaulPath();
            ret.Add(start);
            ret.AddRange(points);
            return ret;
        }

        internal static HaulPath TravelAlong(PointOnHaulCentreline start, params PointOnHaulCentreline[] points)
        {
            var ret = new HaulPath();
            ret.Add(start);
            ret.AddRange(points);
            return ret;
        }

        internal HaulPath ThenTravelAlong(PointOnHaulCentreline start, params PointOnHaulCentreline[] points)
        {
            this.Add(start);
            this.AddRange(points);
            return this;
        }

        /// <summary>
        /// Adds one point built with indices 0,1 and 0, then one built with (i-1, i, 1) for each
        /// later index. An n-point centreline therefore yields n path points. With fewer than two
        /// centreline points the path stays empty.
        /// </summary>
        internal static HaulPath TravelAlongAllPoints(HaulCentreline centreline)
        {
            var ret = new HaulPath();
            if (centreline.Points.Length > 1)
            {
                ret.Add(new PointOnHaulCentreline(centreline, 0, 1, 0));
                for (int i = 1; i < centreline.Points.Length; i++)
                {
                    ret.Add(new PointOnHaulCentreline(centreline, i - 1, i, 1));
                }
            }

            return ret;
        }

        /// <summary>
        /// Adds only the start and end of the centreline. Because both lie on the same centreline,
        /// distances follow the centreline and GetAllPoints restores its vertices.
        /// </summary>
        internal static HaulPath TravelAlongBetweenEndPoints(HaulCentreline centreline)
        {
            var ret = new HaulPath();
            if (centreline.Points.Length > 1)
            {
                ret.Add(PointOnHaulCentreline.AtStart(centreline));
                ret.Add(PointOnHaulCentreline.AtEnd(centreline));
            }

            return ret;
        }

        internal HaulPath ThenGoTo(PointOnHaulCentreline point)
        {
            Add(point);
            return this;
        }

        internal HaulPath ThenGoTo(Vector3 point, Speed overrideSpeed)
        {
            Add(point, overrideSpeed);
            return this;
        }

        internal HaulPath ThenGoTo(Vector3 point)
        {
            points.Add(new PathPoint(point));
            return this;
        }

        /// <summary>
        /// Returns the earliest point that lies on a centreline, or null when none does.
        /// </summary>
        internal PointOnHaulCentreline GetFirstPointOn()
        {
            if (!frozen) throw new InvalidOperationException();

            for (int i = 0; i < points.Count; i++)
            {
                var point = points[i];
                if (point.HaulCentreline != null)
                {
                    return point.CentrelinePoint;
                }
            }

            return null;
        }
        internal PointOnHaulCentreline GetLastPointOn()
        {
            if (!frozen) throw new InvalidOperationException();

            for (int i = points.Count - 1; i >= 0; i--)
            {
                var point = points[i];
                if (point.HaulCentreline != null)
                {
                    return point.CentrelinePoint;
                }
            }

            return null;
        }

        /// <summary>
        /// Sums segments from the path start until one begins at toPoint. For A,B,C,D with toPoint
        /// C this gives AB+BC. An unmatched toPoint gives the total distance.
        /// </summary>
        internal double DistanceBefore(Vector3 toPoint)
        {
            if (!frozen) throw new InvalidOperationException();
            double distance = 0;
            for (int i = 1; i < points.Count; i++)
            {
                var p1 = points[i - 1];
                var p2 = points[i];

                if (Vector3.Equals(p1.Point, toPoint))
                    break;

                distance += p1.DistanceTo(p2);
            }

            return distance;
        }

        /// <summary>
        /// Once a segment starting at fromPoint is found, every later segment is counted. An
        /// unmatched fromPoint gives 0.
        /// </summary>
        internal double DistanceAfter(Vector3 fromPoint)
        {
            if (!frozen) throw new InvalidOperationException();
            var includeDistance = false;
            double distance = 0;
            for (int i = 1; i < points.Count; i++)
            {
                var p1 = points[i - 1];
                var p2 = points[i];

                if (Vector3.Equals(p1.Point, fromPoint))
                    includeDistance = true;

                if (includeDistance)
                    distance += p1.DistanceTo(p2);
            }

            return distance;
        }

        /// <summary>
        /// Counts only segments whose two ends both lie on the given centreline, compared with ==.
        /// </summary>
        internal double DistanceOn(HaulCentreline centreline)
        {
            if (!frozen) throw new InvalidOperationException();

            double distance = 0;
            for (int i = 1; i < points.Count; i++)
            {
                var p1 = points[i - 1];
                var p2 = points[i];

                if (p1.HaulCentreline != null && p1.HaulCentreline == centreline && p2.HaulCentreline != null &&
                    p2.HaulCentreline == centreline)
                    distance += p1.DistanceTo(p2);
            }

            return distance;
        }

        /// <summary>
        /// Copies the stored points into a new list. Between consecutive points on the same
        /// centreline it inserts the centreline vertices lying between them, so time and gradient
        /// follow the actual geometry.
        /// </summary>
        internal IList<IHaulPathPoint> GetAllPoints()
        {
            if (!frozen) throw new InvalidOperationException();
            if (points.Count == 0) return new List<IHaulPathPoint>();

            var ret = new List<IHaulPathPoint>();

            ret.Add(points[0]);

            for (int i = 1; i < points.Count; i++)
            {
                var p1 = points[i - 1];
                var p2 = points[i];

                if (p1.CentrelinePoint != null &&
                    p2.CentrelinePoint != null &&
                    p1.CentrelinePoint.HaulCentreline.Equals(p2.CentrelinePoint.HaulCentreline))
                {
                    var centreline = p1.CentrelinePoint.HaulCentreline;
                    var fromPoint = p1.CentrelinePoint;
                    var toPoint = p2.CentrelinePoint;

                    // Forward case: if fromPoint lies between vertices 2 and 3 and toPoint lies
                    // between 5 and 6, the loop runs from max(2,3)=3 to min(5,6)=5 and inserts
                    // vertices 3, 4 and 5.
                    if (fromPoint.LengthAlongFromStart < toPoint.LengthAlongFromStart)
                    {
                        var firstPointIndex1 = Math.Max(fromPoint.PointIndexBefore, fromPoint.PointIndexAfter);
                        var lastPointIndex1 = Math.Min(toPoint.PointIndexBefore, toPoint.PointIndexAfter);
                        for (int j = firstPointIndex1; j <= lastPointIndex1; j++)
                        {
                            ret.Add(new TempPathPoint(
                                new PointOnHaulCentreline(centreline, j, j + 1, 0), p1.Speed));
                        }
                    }
                    else if (fromPoint.LengthAlongFromStart > toPoint.LengthAlongFromStart)
                    {
                        var firstPointIndex = Math.Min(fromPoint.PointIndexBefore, fromPoint.PointIndexAfter);
                        var lastPointIndex = Math.Max(toPoint.PointIndexBefore, toPoint.PointIndexAfter);

                        for (int j = firstPointIndex; j >= lastPointIndex; j--)
                        {
                            ret.Add(new TempPathPoint(
                                new PointOnHaulCentreline(centreline, j, j - 1, 0), p1.Speed));
                        }
                    }
                }

                ret.Add(p2);
            }

            return ret;
        }

        /// <summary>
        /// An iterator, so the frozen check in GetAllPoints only fires when the result is first
        /// enumerated. It yields consecutive expanded pairs whose rise from the earlier point to
        /// the later one falls in the half-open range [gradientFrom, gradientTo). Each pair is
        /// ordered later point first.
        /// </summary>
        internal IEnumerable<Tuple<IHaulPathPoint, IHaulPathPoint>> GetPointsInGradientRange(double gradientFrom,
            double gradientTo)
        {
            IHaulPathPoint prev = null;
            foreach (var point in GetAllPoints())
            {
                double gradient;
                if (point != null && prev != null &&
                    (gradient = (point.Point - prev.Point).GetGradientPercent()) >= gradientFrom && gradient < gradientTo)
                {
                    yield return new Tuple<IHaulPathPoint, IHaulPathPoint>(point, prev);
                }

                prev = point;
            }
        }

        /// <summary>
        /// Adds the straight-line lengths of the matching pairs. The result is 0 if none match.
        /// </summary>
        internal double GetTotalDistanceInGradientRange(double gradientFrom, double gradientTo)
        {
            var subProfiles = GetPointsInGradientRange(gradientFrom, gradientTo);
            return subProfiles.Sum(pair => (pair.Item1.Point - pair.Item2.Point).Length);
        }

        /// <summary>
        /// Routes each point through Add, so a frozen path throws on the first point.
        /// </summary>
        private void AddRange(IEnumerable<PointOnHaulCentreline> pointsToAdd)
        {
            foreach (var point in pointsToAdd)
            {
                Add(point);
            }
        }
    }
}
