/*
 * Tolerance-based comparer for double and decimal values, with shared instances at fixed
 * tolerances. Every comparison comes down to Less, which needs y to exceed x by more than the
 * tolerance. Equals, Greater and Compare are built from Less, so values within the tolerance
 * compare equal. Hashing throws because this equality is not transitive.
 */
namespace MineSched.Maths
{
	using System;
	using System.Collections.Generic;

	public class Smidgen : IComparer<double>, IEqualityComparer<double>, IComparer<decimal>, IEqualityComparer<decimal>
    {
        public static readonly Smidgen Within05 = new Smidgen(0.5M);

        public static readonly Smidgen Within005 = new Smidgen(0.05M);

        public static readonly Smidgen Within0005 = new Smidgen(0.005M);

        public static readonly Smidgen Within00005 = new Smidgen(0.0005M);

        private double tolerance;

        private decimal toleranceDecimal;

        public static Smidgen Within(double tolerance)
        {
            return new Smidgen(tolerance);
        }

        public Smidgen(double tolerance)
        {
            this.tolerance = tolerance;
            // Converting NaN, an infinity or an out-of-range double to decimal throws
            // OverflowException.
            this.toleranceDecimal = (decimal)tolerance;
        }

        public Smidgen(decimal tolerance)
        {
            this.tolerance = (double)tolerance;
            this.toleranceDecimal = tolerance;
        }

        public bool Less(double x, double y)
        {
            // With tolerance 0.005, Less(1.0, 1.006) is true but Less(1.0, 1.004) is false.
            return this.tolerance < y - x;
        }

        public bool Less(decimal x, decimal y)
        {
            return this.toleranceDecimal < y - x;
        }

        public bool Greater(double x, double y)
        {
            // At tolerance 0.005, Greater(1.01, 1.0) is true, while Greater(1.003, 1.0) is false
            // because those values count as equal.
            return !this.Less(x, y) && !this.Equals(x, y);
        }

        public bool Greater(decimal x, decimal y)
        {
            return !this.Less(x, y) && !this.Equals(x, y);
        }

        public bool LessOrEqual(double x, double y)
        {
            return this.Less(x, y) || this.Equals(x, y);
        }

        public bool GreaterOrEqual(double x, double y)
        {
            // This also accepts x slightly below y, by up to the tolerance.
            return !this.Less(x, y);
        }

        public bool GreaterOrEqual(decimal x, decimal y)
        {
            return !this.Less(x, y);
        }

        public int Compare(double x, double y)
        {
            if (this.Less(x, y))
            {
                return -1;
            }

            if (this.Less(y, x))
            {
                return 1;
            }

            return 0;
        }

        public bool Equals(double x, double y)
        {
            // Equal means the two values differ by at most the tolerance either way. So at 0.005,
            // 1.0 equals 1.003 and 1.003 equals 1.006, yet 1.0 does not equal 1.006.
            return !this.Less(x, y) && !this.Less(y, x);
        }

        public bool Equals(decimal x, decimal y)
        {
            return !this.Less(x, y) && !this.Less(y, x);
        }

        public int GetHashCode(double obj)
        {
            throw new InvalidOperationException("Hash codes will not work with smidgen comparers");
        }

        int IComparer<decimal>.Compare(decimal x, decimal y)
        {
            if (this.Equals(x, y))
            {
                return 0;
            }

            if (this.Less(x, y))
            {
                return -1;
            }

            return 1;
        }

        int IEqualityComparer<decimal>.GetHashCode(decimal obj)
        {
            throw new InvalidOperationException("Hash codes will not work with smidgen comparers");
        }

        internal int Sign(double value)
        {
            // A value within the tolerance of zero gets sign 0, so under Within00005 a distance of
            // 1e-4 has sign 0.
            if (this.Equals(0, value))
            {
                return 0;
            }

            if (value < 0)
            {
                return -1;
            }

            return 1;
        }
    }
}
