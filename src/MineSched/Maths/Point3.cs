/*
 * Immutable 3D point with a coincidence test and Euclidean distance.
 */
namespace MineSched.Maths
{
	using System;

	public struct Point3
    {
        public readonly double X, Y, Z;

        public Point3(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public bool IsCoincident(Point3 point)
        {
            var dx = point.X - this.X;
            var dy = point.Y - this.Y;
            var dz = point.Z - this.Z;

            // Each axis is checked on its own against 1e-6, so points up to about 1.7e-6 apart in
            // space still count as coincident.
            return Math.Abs(dx) < 0.000001 && Math.Abs(dy) < 0.000001 && Math.Abs(dz) < 0.000001;
        }

        public double DistanceTo(Point3 point)
        {
            var dx = point.X - this.X;
            var dy = point.Y - this.Y;
            var dz = point.Z - this.Z;

            return Math.Sqrt((dx * dx) + (dy * dy) + (dz * dz));
        }
    }
}
