/*
 * A mutable single-precision 2-D vector with length, dot product, addition, subtraction and
 * scaling by a float on either side, where every operator returns a new value and leaves its
 * operands unchanged.
 */
using System;

namespace Arrows
{
    /// <summary>
    /// A 2-D vector in single precision, for laying out arrows in screen or diagram space.
    /// </summary>
    public struct Vector
    {
        public float X;
        public float Y;

        public Vector(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float Length
        {
            // Squares and sums in float, then takes the root in double and casts back; for example
            // (3, 4) gives 25 and then 5.
            get { return (float)Math.Sqrt(X * X + Y * Y); }
        }

        public static float DotProduct(Vector a, Vector b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.X + b.X, a.Y + b.Y);
        }

        public static Vector operator -(Vector a, Vector b)
        {
            return new Vector(a.X - b.X, a.Y - b.Y);
        }

        public static Vector operator *(float s, Vector a)
        {
            return new Vector(s * a.X, s * a.Y);
        }

        /// <summary>
        /// Mirrors the scalar-first overload, so both s * v and v * s compile and give the same
        /// result.
        /// </summary>
        public static Vector operator *(Vector a, float s)
        {
            return new Vector(s * a.X, s * a.Y);
        }
    }
}
