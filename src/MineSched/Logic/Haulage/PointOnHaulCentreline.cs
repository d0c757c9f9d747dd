/*
 * Marks a position on a haul centreline as two point indices and a fraction between them. From
 * this it derives the position's coordinates, its distance from the first point, its travel speed
 * and a readable label. AtStart and AtEnd place Fraction 0 at the before point and 1 at the after
 * point, and the two indices may run in either direction along the line.
 */
using System;
using System.Linq;
using MineSched.Maths;

namespace MineSched.Logic.Haulage
{
    internal class PointOnHaulCentreline
    {
        public readonly HaulCentreline HaulCentreline;
        public readonly int PointIndexBefore;
        public readonly int PointIndexAfter;
        /// <summary>
        /// 0 means at the before point and 1 means at the after point.
        /// </summary>
        public readonly double Fraction;

        public PointOnHaulCentreline(HaulCentreline centreline, int pointIndexBefore, int pointIndexAfter, double fraction)
        {
            HaulCentreline = centreline;
            PointIndexBefore = pointIndexBefore;
            PointIndexAfter = pointIndexAfter;
            Fraction = fraction;
        }

        public Vector3 Point
        {
            get { return Vector3.Mix(Fraction, HaulCentreline.Points[PointIndexBefore], HaulCentreline.Points[PointIndexAfter]); }
        }

        public double LengthAlongFromStart
        {
            get
            {
                var length = 0.0;
                // Sums whole segments up to the one joining the two indices, in either order, and
                // then adds the covered part of that segment. If no adjacent pair of indices
                // matches, the full line length is returned.
                for(int index=1; index < HaulCentreline.Points.Length; index++)
                {
                    var previousPointIndexForSegment = index-1;
                    var pointIndexForSegment = index;
                    var startPointForSegment = HaulCentreline.Points[previousPointIndexForSegment];
                    var endPointForSegment = HaulCentreline.Points[pointIndexForSegment];
                    var isTargetSegment = (previousPointIndexForSegment == PointIndexBefore && pointIndexForSegment == PointIndexAfter) ||
                                          (previousPointIndexForSegment == PointIndexAfter && pointIndexForSegment == PointIndexBefore);

                    if (isTargetSegment)
                    {
                        // The partial length is measured from the lower-index point, so a reversed
                        // pair uses 1 - Fraction. For example, with points (0,0,0), (10,0,0),
                        // (10,5,0), before 2, after 1 and Fraction 0.4, the first segment adds 10,
                        // then 0.6 of the length-5 segment adds 3, giving 13.
                        var fractionOnSegment = PointIndexBefore <= PointIndexAfter ? Fraction : 1 - Fraction;
                        var partialLengthOnSegment = (Vector3.Mix(fractionOnSegment, startPointForSegment, endPointForSegment) - startPointForSegment).Length;
                        length += partialLengthOnSegment;
                        break;
                    }
                    length += (endPointForSegment - startPointForSegment).Length;
                }
                return length;
            }
        }

        public Speed Speed
        {
            get
            {
                // Near either end, the speed of that end point is used. Inside a segment, the
                // speed stored at the segment's lower-index point is used.
                if (Smidgen.Within00005.Equals(1, Fraction)) return HaulCentreline.Speeds[PointIndexAfter];
                if (Smidgen.Within00005.Equals(0, Fraction)) return HaulCentreline.Speeds[PointIndexBefore];
                return HaulCentreline.Speeds[Math.Min(PointIndexBefore, PointIndexAfter)];
            }
        }

        internal static PointOnHaulCentreline AtStart(HaulCentreline centreline)
        {
            return new PointOnHaulCentreline(centreline, 0, 1, 0);
        }

        internal static PointOnHaulCentreline AtEnd(HaulCentreline centreline)
        {
            return new PointOnHaulCentreline(centreline, centreline.Points.Length - 2, centreline.Points.Length - 1, 1);
        }

        public override string ToString()
        {
            var vectors = HaulCentreline.Centreline;
            var indexBefore = PointIndexBefore;
            var indexAfter = PointIndexAfter;
            if (vectors.Length <= indexBefore) indexBefore = PointIndexBefore;
            if (vectors.Length <= indexAfter) indexAfter = PointIndexAfter;
            // Labels use the segment name recorded for the point's vector and a 1-based index,
            // giving "A|3" at a point or "0.40 between A|2 and B|3" inside a segment.
            if (Smidgen.Within00005.Equals(0, Fraction)) return string.Format("{0}|{1}", GetSegmentNameByVector(vectors[PointIndexBefore]), PointIndexBefore + 1);
            if (Smidgen.Within00005.Equals(1, Fraction)) return string.Format("{0}|{1}", GetSegmentNameByVector(vectors[indexAfter]), PointIndexAfter + 1);
            return string.Format("{0:f2} between {1}|{2} and {3}|{4}", Fraction, GetSegmentNameByVector(vectors[indexBefore]), PointIndexBefore + 1, GetSegmentNameByVector(vectors[indexAfter]), PointIndexAfter + 1);
        }

        private string GetSegmentNameByVector(Vector3 vector3)
        {
            string name;
            // A vector with no recorded segment name gives an empty name.
            if (!HaulCentreline.VectorWithSegmentName.TryGetValue(vector3, out name)) name = string.Empty;
            return name;
        }
    }
}
