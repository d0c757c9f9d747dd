/*
 * Represents a line segment by its centre, a unit direction and half its length, and measures the
 * shortest distance from it to a point or to another segment. The constructor converts two
 * endpoints into Origin, Direction and Extent, and P0 and P1 rebuild the endpoints from those.
 * Both Distance overloads express positions as signed parameters along Direction measured from
 * Origin. They clamp those parameters to the range -Extent to Extent and return the squared
 * distance, closest points and parameters in the two result structs. Each result struct's Distance
 * property takes the square root on demand.
 */
using System;
using MineSched.Reflection;

namespace MineSched.Maths
{
    public struct Segment
    {
        /// <summary>
        /// Compared against det, which for unit directions equals the squared sine of the angle
        /// between the segments, so directions closer than about 0.001 radians are handled by the
        /// parallel branch.
        /// </summary>
        public const double ZeroTolerance = 1e-06;

        #region Serialised
        /// <summary>
        /// Midpoint of the segment; every parameter returned by Distance is measured from here.
        /// </summary>
        public Vector3 Origin;
        /// <summary>
        /// Dot products in both Distance methods treat this as unit length, as the constructor
        /// makes it; with a non-unit value set directly, the parameters would no longer be lengths.
        /// </summary>
        public Vector3 Direction;
        /// <summary>
        /// Half the segment length, so valid parameters run from -Extent at P0 to +Extent at P1.
        /// </summary>
        public double Extent;
        #endregion

        /// <summary>
        /// For a = (0,0,0) and b = (4,0,0) this gives Origin (2,0,0), Direction (1,0,0) and Extent
        /// 2, and P0 and P1 then return a and b again.
        /// </summary>
        public Segment(Vector3 a, Vector3 b)
        {
            this.Origin = 0.5 * (a + b);
            this.Direction = (b - a).Normalised();
            this.Extent = 0.5 * (b - a).Length;
        }

        public Vector3 P0
        {
            get
            {
                return this.Origin - this.Direction * this.Extent;
            }
        }
        public Vector3 P1
        {
            get
            {
                return this.Origin + this.Direction * this.Extent;
            }
        }

        public double Length
        {
            get
            {
                return this.Extent * 2;
            }
        }

        /// <summary>
        /// Projects the point onto the infinite line, then clamps that parameter to the segment.
        /// With the segment from (0,0,0) to (4,0,0) and point (5,1,0), diff is (3,1,0) and
        /// Parameter 3 exceeds Extent 2, so ClosestPoint becomes (4,0,0) with Parameter 2 and
        /// DistanceSquared 1 + 1 = 2.
        /// </summary>
        public static SegmentPointDistance Distance(Segment segment, Vector3 point)
        {
            SegmentPointDistance result = new SegmentPointDistance();

            Vector3 diff = point - segment.Origin;
            result.Parameter = segment.Direction.Dot(diff);
            // A projection exactly equal to -Extent falls to the else branch, which yields the
            // same endpoint P0.
            if (-segment.Extent < result.Parameter)
            {
                if (result.Parameter < segment.Extent)
                {
                    result.ClosestPoint = segment.Origin + result.Parameter * segment.Direction;
                }
                else
                {
                    result.ClosestPoint = segment.Origin + segment.Extent * segment.Direction;
                    result.Parameter = segment.Extent;
                }
            }
            else
            {
                result.ClosestPoint = segment.Origin - segment.Extent * segment.Direction;
                result.Parameter = -segment.Extent;
            }

            diff = result.ClosestPoint - point;
            result.DistanceSquared = diff.LengthSquared;

            return result;
        }

        /// <summary>
        /// Minimises the quadratic s0*s0 + 2*a01*s0*s1 + s1*s1 + 2*b0*s0 + 2*b1*s1 + c, the squared
        /// length of (Origin0 + s0*Direction0) - (Origin1 + s1*Direction1), over the rectangle
        /// where each parameter lies within its segment's Extent. Non-parallel segments are
        /// classified by where the unconstrained minimum falls relative to that rectangle; parallel
        /// ones are solved separately.
        /// </summary>
        public static SegmentSegmentDistance Distance(Segment segment0, Segment segment1)
        {
            Vector3 diff = segment0.Origin - segment1.Origin;
            double a01 = -segment0.Direction.Dot(segment1.Direction);
            double b0 = diff.Dot(segment0.Direction);
            double b1 = -diff.Dot(segment1.Direction);
            double c = diff.LengthSquared;
            // Equals 1 minus the squared cosine of the angle between the unit directions; it is 0
            // for parallel segments, where the two parameters cannot be determined independently.
            double det = Math.Abs(1 - a01 * a01);
            double s0, s1, sqrDist;

            if (det >= ZeroTolerance)
            {
                // Segments are not parallel.
                s0 = a01 * b1 - b0;
                s1 = a01 * b0 - b1;
                // s0 and s1 here are the unconstrained minimiser multiplied by det, so comparing
                // them with Extent times det tests the region without dividing until region 0 is
                // known.
                double extDet0 = segment0.Extent * det;
                double extDet1 = segment1.Extent * det;

                if (s0 >= -extDet0)
                {
                    if (s0 <= extDet0)
                    {
                        if (s1 >= -extDet1)
                        {
                            if (s1 <= extDet1)  // region 0
                            {
                                // Only the interior region needs the true minimiser, so the
                                // division by det happens here alone; det is at least
                                // ZeroTolerance on this branch, so it cannot be zero.
                                double invDet = 1 / det;
                                s0 *= invDet;
                                s1 *= invDet;
                                // Evaluates the full quadratic at the interior point, as both
                                // parameters are free.
                                sqrDist = s0 * (s0 + a01 * s1 + 2 * b0) +
                                    s1 * (a01 * s0 + s1 + 2 * b1) + c;
                            }
                            else  // region 3
                            {
                                // Region 3: s1 lies past the +Extent end of segment1, so s1 is
                                // pinned there and s0 is chosen as the minimiser of the quadratic
                                // with s1 fixed, tmp0 = -(a01*s1 + b0), clamped to segment0.
                                s1 = segment1.Extent;
                                double tmp0 = -(a01 * s1 + b0);
                                if (tmp0 < -segment0.Extent)
                                {
                                    s0 = -segment0.Extent;
                                    // With s1 fixed the quadratic is s0*(s0 - 2*tmp0) plus the s1
                                    // terms, so a clamped s0 is substituted there; at the
                                    // unclamped minimum s0 = tmp0 this reduces to -s0*s0 plus the
                                    // s1 terms.
                                    sqrDist = s0 * (s0 - 2 * tmp0) +
                                        s1 * (s1 + 2 * b1) + c;
                                }
                                else if (tmp0 <= segment0.Extent)
                                {
                                    s0 = tmp0;
                                    sqrDist = -s0 * s0 + s1 * (s1 + 2 * b1) + c;
                                }
                                else
                                {
                                    s0 = segment0.Extent;
                                    sqrDist = s0 * (s0 - 2 * tmp0) +
                                        s1 * (s1 + 2 * b1) + c;
                                }
                            }
                        }
                        else  // region 7
                        {
                            // Region 7 mirrors region 3 with s1 pinned to the -Extent end of
                            // segment1.
                            s1 = -segment1.Extent;
                            double tmp0 = -(a01 * s1 + b0);
                            if (tmp0 < -segment0.Extent)
                            {
                                s0 = -segment0.Extent;
                                sqrDist = s0 * (s0 - 2 * tmp0) +
                                    s1 * (s1 + 2 * b1) + c;
                            }
                            else if (tmp0 <= segment0.Extent)
                            {
                                s0 = tmp0;
                                sqrDist = -s0 * s0 + s1 * (s1 + 2 * b1) + c;
                            }
                            else
                            {
                                s0 = segment0.Extent;
                                sqrDist = s0 * (s0 - 2 * tmp0) +
                                    s1 * (s1 + 2 * b1) + c;
                            }
                        }
                    }
                    else
                    {
                        if (s1 >= -extDet1)
                        {
                            if (s1 <= extDet1)  // region 1
                            {
                                // Region 1 swaps roles: s0 is pinned to +Extent and s1 takes the
                                // clamped minimiser tmp1 = -(a01*s0 + b1), evaluated with the
                                // symmetric formulas.
                                s0 = segment0.Extent;
                                double tmp1 = -(a01 * s0 + b1);
                                if (tmp1 < -segment1.Extent)
                                {
                                    s1 = -segment1.Extent;
                                    sqrDist = s1 * (s1 - 2 * tmp1) +
                                        s0 * (s0 + 2 * b0) + c;
                                }
                                else if (tmp1 <= segment1.Extent)
                                {
                                    s1 = tmp1;
                                    sqrDist = -s1 * s1 + s0 * (s0 + 2 * b0) + c;
                                }
                                else
                                {
                                    s1 = segment1.Extent;
                                    sqrDist = s1 * (s1 - 2 * tmp1) +
                                        s0 * (s0 + 2 * b0) + c;
                                }
                            }
                            else  // region 2
                            {
                                // Region 2 is a corner: s1 is pinned first, and only if the best
                                // s0 would pass segment0's +Extent is s0 pinned there and s1
                                // recomputed along that edge.
                                s1 = segment1.Extent;
                                double tmp0 = -(a01 * s1 + b0);
                                if (tmp0 < -segment0.Extent)
                                {
                                    s0 = -segment0.Extent;
                                    sqrDist = s0 * (s0 - 2 * tmp0) +
                                        s1 * (s1 + 2 * b1) + c;
                                }
                                else if (tmp0 <= segment0.Extent)
                                {
                                    s0 = tmp0;
                                    sqrDist = -s0 * s0 + s1 * (s1 + 2 * b1) + c;
                                }
                                else
                                {
                                    s0 = segment0.Extent;
                                    double tmp1 = -(a01 * s0 + b1);
                                    if (tmp1 < -segment1.Extent)
                                    {
                                        s1 = -segment1.Extent;
                                        sqrDist = s1 * (s1 - 2 * tmp1) +
                                            s0 * (s0 + 2 * b0) + c;
                                    }
                                    else if (tmp1 <= segment1.Extent)
                                    {
                                        s1 = tmp1;
                                        sqrDist = -s1 * s1 + s0 * (s0 + 2 * b0) + c;
                                    }
                                    else
                                    {
                                        s1 = segment1.Extent;
                                        sqrDist = s1 * (s1 - 2 * tmp1) +
                                            s0 * (s0 + 2 * b0) + c;
                                    }
                                }
                            }
                        }
                        else  // region 8
                        {
                            // Region 8 treats the opposite corner the same way, starting from s1 =
                            // -Extent and falling back to s0 = +Extent.
                            s1 = -segment1.Extent;
                            double tmp0 = -(a01 * s1 + b0);
                            if (tmp0 < -segment0.Extent)
                            {
                                s0 = -segment0.Extent;
                                sqrDist = s0 * (s0 - 2 * tmp0) +
                                    s1 * (s1 + 2 * b1) + c;
                            }
                            else if (tmp0 <= segment0.Extent)
                            {
                                s0 = tmp0;
                                sqrDist = -s0 * s0 + s1 * (s1 + 2 * b1) + c;
                            }
                            else
                            {
                                s0 = segment0.Extent;
                                double tmp1 = -(a01 * s0 + b1);
                                // The clamp tests here run from the upper end down, but the three
                                // outcomes give the same values as the ordering used in the other
                                // branches.
                                if (tmp1 > segment1.Extent)
                                {
                                    s1 = segment1.Extent;
                                    sqrDist = s1 * (s1 - 2 * tmp1) +
                                        s0 * (s0 + 2 * b0) + c;
                                }
                                else if (tmp1 >= -segment1.Extent)
                                {
                                    s1 = tmp1;
                                    sqrDist = -s1 * s1 + s0 * (s0 + 2 * b0) + c;
                                }
                                else
                                {
                                    s1 = -segment1.Extent;
                                    sqrDist = s1 * (s1 - 2 * tmp1) +
                                        s0 * (s0 + 2 * b0) + c;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (s1 >= -extDet1)
                    {
                        if (s1 <= extDet1)  // region 5
                        {
                            // Region 5 mirrors region 1 with s0 pinned to -Extent.
                            s0 = -segment0.Extent;
                            double tmp1 = -(a01 * s0 + b1);
                            if (tmp1 < -segment1.Extent)
                            {
                                s1 = -segment1.Extent;
                                sqrDist = s1 * (s1 - 2 * tmp1) +
                                    s0 * (s0 + 2 * b0) + c;
                            }
                            else if (tmp1 <= segment1.Extent)
                            {
                                s1 = tmp1;
                                sqrDist = -s1 * s1 + s0 * (s0 + 2 * b0) + c;
                            }
                            else
                            {
                                s1 = segment1.Extent;
                                sqrDist = s1 * (s1 - 2 * tmp1) +
                                    s0 * (s0 + 2 * b0) + c;
                            }
                        }
                        else  // region 4
                        {
                            // Regions 4 and 6 handle the corners on the negative side of segment0,
                            // pinning s1 first and falling back to s0 = -Extent with s1
                            // recomputed.
                            s1 = segment1.Extent;
                            double tmp0 = -(a01 * s1 + b0);
                            if (tmp0 > segment0.Extent)
                            {
                                s0 = segment0.Extent;
                                sqrDist = s0 * (s0 - 2 * tmp0) +
                                    s1 * (s1 + 2 * b1) + c;
                            }
                            else if (tmp0 >= -segment0.Extent)
                            {
                                s0 = tmp0;
                                sqrDist = -s0 * s0 + s1 * (s1 + 2 * b1) + c;
                            }
                            else
                            {
                                s0 = -segment0.Extent;
                                double tmp1 = -(a01 * s0 + b1);
                                if (tmp1 < -segment1.Extent)
                                {
                                    s1 = -segment1.Extent;
                                    sqrDist = s1 * (s1 - 2 * tmp1) +
                                        s0 * (s0 + 2 * b0) + c;
                                }
                                else if (tmp1 <= segment1.Extent)
                                {
                                    s1 = tmp1;
                                    sqrDist = -s1 * s1 + s0 * (s0 + 2 * b0) + c;
                                }
                                else
                                {
                                    s1 = segment1.Extent;
                                    sqrDist = s1 * (s1 - 2 * tmp1) +
                                        s0 * (s0 + 2 * b0) + c;
                                }
                            }
                        }
                    }
                    else   // region 6
                    {
                        s1 = -segment1.Extent;
                        double tmp0 = -(a01 * s1 + b0);
                        if (tmp0 > segment0.Extent)
                        {
                            s0 = segment0.Extent;
                            sqrDist = s0 * (s0 - 2 * tmp0) +
                                s1 * (s1 + 2 * b1) + c;
                        }
                        else if (tmp0 >= -segment0.Extent)
                        {
                            s0 = tmp0;
                            sqrDist = -s0 * s0 + s1 * (s1 + 2 * b1) + c;
                        }
                        else
                        {
                            s0 = -segment0.Extent;
                            double tmp1 = -(a01 * s0 + b1);
                            if (tmp1 < -segment1.Extent)
                            {
                                s1 = -segment1.Extent;
                                sqrDist = s1 * (s1 - 2 * tmp1) +
                                    s0 * (s0 + 2 * b0) + c;
                            }
                            else if (tmp1 <= segment1.Extent)
                            {
                                s1 = tmp1;
                                sqrDist = -s1 * s1 + s0 * (s0 + 2 * b0) + c;
                            }
                            else
                            {
                                s1 = segment1.Extent;
                                sqrDist = s1 * (s1 - 2 * tmp1) +
                                    s0 * (s0 + 2 * b0) + c;
                            }
                        }
                    }
                }
            }
            else
            {
                // Segments are parallel.
                double e0pe1 = segment0.Extent + segment1.Extent;
                // sign is -1 when the directions point opposite ways (a01 > 0 means their dot
                // product is negative) and +1 otherwise, so segment1's parameters can be mapped
                // onto segment0's direction.
                double sign = (a01 > 0 ? -1 : 1);
                // Averages the projections of diff onto both directions, aligned by sign; lambda
                // is then the offset along the shared direction, clamped to the combined half
                // length.
                double b0Avr = 0.5 * ((b0) - sign * (b1));
                double lambda = -b0Avr;
                if (lambda < -e0pe1)
                {
                    lambda = -e0pe1;
                }
                else if (lambda > e0pe1)
                {
                    lambda = e0pe1;
                }

                // Splits lambda between the segments in proportion to their extents, which works
                // out to s0 = lambda*e0/(e0+e1): with extents 1 and 3 and lambda 2, s0 is 0.5 and
                // s1 is -sign*1.5.
                s1 = -sign * lambda * segment1.Extent / e0pe1;
                s0 = lambda + sign * s1;
                // The same quadratic evaluated along the shared direction, where the cross term
                // collapses into lambda.
                sqrDist = lambda * (lambda + 2 * b0Avr) + c;
            }

            SegmentSegmentDistance result = new SegmentSegmentDistance();
            result.ClosestPointA = segment0.Origin + s0 * segment0.Direction;
            result.ClosestPointB = segment1.Origin + s1 * segment1.Direction;
            result.ParameterA = s0;
            result.ParameterB = s1;
            // Abs keeps DistanceSquared non-negative when rounding leaves sqrDist a little below
            // zero, so Distance does not take the square root of a negative number.
            result.DistanceSquared = Math.Abs(sqrDist);

            return result;
        }

        /// <summary>
        /// Built from ZeroTolerance, so both refer to the same 1e-06 value.
        /// </summary>
        public static Smidgen ZeroToleranceSmidgen = new Smidgen(ZeroTolerance);
    }

    /// <summary>
    /// Result of the segment-to-segment query. ParameterA and ParameterB are signed offsets from
    /// each segment's Origin along its Direction, within its Extent, so ClosestPointA equals Origin
    /// + ParameterA * Direction.
    /// </summary>
    public struct SegmentSegmentDistance
    {
        public double DistanceSquared;
        public Vector3 ClosestPointA;
        public double ParameterA;
        public Vector3 ClosestPointB;
        public double ParameterB;

        public double Distance
        {
            get
            {
                // Computed on each access from the stored square rather than kept as a field.
                return Math.Sqrt(this.DistanceSquared);
            }
        }
    }

    /// <summary>
    /// Result of the point query; Parameter lies within -Extent to Extent of the segment and
    /// locates ClosestPoint along it.
    /// </summary>
    public struct SegmentPointDistance
    {
        public double DistanceSquared;
        public Vector3 ClosestPoint;
        public double Parameter;

        public double Distance
        {
            get
            {
                return Math.Sqrt(this.DistanceSquared);
            }
        }
    }
}
