using System;

namespace Diagram
{
    /// <summary>
    /// A point (or offset) in diagram space, in double precision. Points add, subtract and scale
    /// like vectors, so the difference of two points is an offset that can be added to a third.
    /// </summary>
    public struct PointD : IEquatable<PointD>
    {
        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        /// <summary>
        /// Straight-line distance, e.g. (0,0) to (3,4) gives 5.
        /// </summary>
        public double DistanceTo(PointD other)
        {
            double dx = other.X - X;
            double dy = other.Y - Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public static PointD operator +(PointD a, PointD b)
        {
            return new PointD(a.X + b.X, a.Y + b.Y);
        }

        public static PointD operator -(PointD a, PointD b)
        {
            return new PointD(a.X - b.X, a.Y - b.Y);
        }

        public static PointD operator *(PointD a, double s)
        {
            return new PointD(a.X * s, a.Y * s);
        }

        public static PointD operator *(double s, PointD a)
        {
            return new PointD(a.X * s, a.Y * s);
        }

        public static bool operator ==(PointD a, PointD b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(PointD a, PointD b)
        {
            return !(a == b);
        }

        public bool Equals(PointD other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is PointD && this == (PointD)obj;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397);
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }
}
