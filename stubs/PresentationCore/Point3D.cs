// Stand-in for WPF's System.Windows.Media.Media3D.Point3D (PresentationCore), which Mono does not
// ship: a point in 3D space, equal to another with the same coordinates.
using System.Globalization;

namespace System.Windows.Media.Media3D
{
    /// <summary>
    /// Compares coordinates exactly. Unlike WPF, ToString always separates them with commas, even
    /// where the decimal separator is a comma.
    /// </summary>
    public struct Point3D : IEquatable<Point3D>
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public bool Equals(Point3D other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            return obj is Point3D && Equals((Point3D)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        }

        public static bool operator ==(Point3D a, Point3D b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Point3D a, Point3D b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0},{1},{2}", X, Y, Z);
        }
    }
}
