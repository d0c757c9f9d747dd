namespace MineSched.Maths.Intersections
{
	using System;

	/// <summary>
	/// Intersections between line, segment and plane.
	/// </summary>
    public static class LinePlane
    {
        /// <summary>
        /// Intersects the specified plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <returns>The intersection.</returns>
        public static Vector3? Intersect(this Plane plane, Line line)
        {
            return line.Intersect(plane);
        }

        /// <summary>
        /// Intersects the specified plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <returns>The intersection.</returns>
        public static Vector3? Intersect(this Line line, Plane plane)
        {
            double normalDotDir = line.Direction * plane.Normal;
            double distanceToOrigin = plane.Distance(line.Origin);

            // If the dot product of the line direction and plane normal is 
            // non-zero, the line intersects the plane
            // Else, either the line lies in the plane, or it is parallel to it
            if (Math.Abs(normalDotDir) > 1e-6)
            {
                // Steps back along the direction by signed distance over the rate of approach.
                // Example: origin at distance 2 from the plane, normalDotDir 0.5, gives a step of
                // 4 units.
                return line.Origin - distanceToOrigin / normalDotDir * line.Direction;
            }
            else if (Math.Abs(distanceToOrigin) <= 1e-6)
            {
                // The line lies in the plane, so any point of it qualifies; the origin is
                // returned.
                return line.Origin;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Intersects the get fraction.
        /// </summary>
        /// <param name="segment">The segment.</param>
        /// <param name="plane">The plane.</param>
        public static double? IntersectGetFraction(this Segment segment, Plane plane)
        {
            return IntersectGetFraction(segment.P0, segment.P1, plane);
        }

        /// <summary>
        /// Intersects the get fraction.
        /// </summary>
        /// <param name="p0">The p0.</param>
        /// <param name="p1">The p1.</param>
        /// <param name="plane">The plane.</param>
        public static double? IntersectGetFraction(Vector3 p0, Vector3 p1, Plane plane)
        {
            double signedDist0 = plane.Distance(p0);
            double signedDist1 = plane.Distance(p1);
            int sign0 = Segment.ZeroToleranceSmidgen.Sign(signedDist0);
            int sign1 = Segment.ZeroToleranceSmidgen.Sign(signedDist1);
            // Both ends lie in the plane, so there is no single crossing point and null is
            // returned.
            if (0 == sign0 && 0 == sign1)
            {
                return null;
            }

            // An end lying in the plane counts as the crossing; p0 is checked first, so p0 wins
            // when both tests could apply.
            if (0 == sign0)
            {
                return 0.0;
            }

            if (0 == sign1)
            {
                return 1.0;
            }

            // Ends on opposite sides. Example: distances 1 and -3 give 1 / (1 + 3) = 0.25.
            if (sign0 != sign1)
            {
                return Math.Abs(signedDist0) / (Math.Abs(signedDist0) + Math.Abs(signedDist1));
            }

            // Both ends strictly on the same side, so there is no crossing.
            return null;
        }

        /// <summary>
        /// Intersects the specified plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <returns>The intersection.</returns>
        public static Vector3? Intersect(this Segment segment, Plane plane)
        {
            double? fraction = IntersectGetFraction(segment, plane);
            if (fraction != null)
            {
                // Relies on Mix taking the fraction first, 0 giving P0 and 1 giving P1, to match
                // IntersectGetFraction.
                return Vector3.Mix(fraction.Value, segment.P0, segment.P1);
            }

            return null;
        }
    }
}
