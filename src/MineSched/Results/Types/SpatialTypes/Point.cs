/*
 * A point with three coordinates held in public, mutable fields. The internal constructor leaves
 * X, Y and Z at 0.
 */
using System;

namespace MineSched.Results.Types.SpatialTypes
{
    [System.Serializable]
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
        internal Point() { }
    }
}
