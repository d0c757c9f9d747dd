// Stand-in for the Eyeshot renderer: points, vectors, planes, rotations and transformations.
using System;

namespace devDept.Geometry
{
    public class Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public double DistanceTo(Point2D other)
        {
            return Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y));
        }
    }

    public class Point3D
    {
        public Point3D()
        {
        }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Point3D operator +(Point3D a, Point3D b)
        {
            return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Point3D operator +(Point3D a, Vector3D b)
        {
            return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3D operator -(Point3D a, Point3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Point3D operator *(double s, Point3D p)
        {
            return new Point3D(s * p.X, s * p.Y, s * p.Z);
        }
    }

    /// <summary>A point carrying a vertex colour.</summary>
    public class PointRGB : Point3D
    {
        public PointRGB(double x, double y, double z, byte r, byte g, byte b)
            : base(x, y, z)
        {
            R = r;
            G = g;
            B = b;
        }

        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    public class Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        internal double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public void Normalize()
        {
            var length = Length;
            if (length > 0)
            {
                X /= length;
                Y /= length;
                Z /= length;
            }
        }

        public static Vector3D Subtract(Point3D a, Point3D b)
        {
            return a - b;
        }

        public static Vector3D operator *(double s, Vector3D v)
        {
            return new Vector3D(s * v.X, s * v.Y, s * v.Z);
        }

        internal static double Dot(Vector3D a, Vector3D b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        internal static Vector3D Cross(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
    }

    /// <summary>A plane through Origin with unit normal AxisZ.</summary>
    public class Plane
    {
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = origin;
            AxisZ = new Vector3D(normal.X, normal.Y, normal.Z);
            AxisZ.Normalize();
        }

        /// <summary>The plane through three points, its normal following (p2 - p1) x (p3 - p1).</summary>
        public Plane(Point3D p1, Point3D p2, Point3D p3)
            : this(p1, Vector3D.Cross(p2 - p1, p3 - p1))
        {
        }

        public Point3D Origin { get; private set; }
        public Vector3D AxisZ { get; private set; }

        public void Flip()
        {
            AxisZ = -1 * AxisZ;
        }
    }

    public class Segment3D
    {
        public Segment3D(Point3D p0, Point3D p1)
        {
            P0 = p0;
            P1 = p1;
        }

        public Point3D P0 { get; set; }
        public Point3D P1 { get; set; }

        /// <summary>Intersects the segment's line with the plane; false when they are parallel.</summary>
        public bool IntersectWith(Plane plane, out Point3D point)
        {
            var direction = P1 - P0;
            var denominator = Vector3D.Dot(plane.AxisZ, direction);
            if (Math.Abs(denominator) < 1e-12)
            {
                point = null;
                return false;
            }
            var t = Vector3D.Dot(plane.AxisZ, plane.Origin - P0) / denominator;
            point = P0 + t * direction;
            return true;
        }
    }

    /// <summary>
    /// A unit quaternion for camera rotations. An angle turns clockwise looking down the axis: the
    /// callers' view presets and orbit tool turn the camera frame with it (its X axis pointing from
    /// the target towards the viewer, Y to the right of the screen, Z up the screen).
    /// </summary>
    public class Quaternion
    {
        internal double W, X, Y, Z;

        internal Quaternion(double w, double x, double y, double z)
        {
            W = w;
            X = x;
            Y = y;
            Z = z;
        }

        public Quaternion(Vector3D axis, double angleInDegrees)
        {
            var unit = new Vector3D(axis.X, axis.Y, axis.Z);
            unit.Normalize();
            var half = -angleInDegrees * Math.PI / 360;
            var s = Math.Sin(half);
            W = Math.Cos(half);
            X = unit.X * s;
            Y = unit.Y * s;
            Z = unit.Z * s;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z,
                a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
                a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
                a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W);
        }

        /// <summary>The 4x4 matrix of the rotation (no translation).</summary>
        public void ToMatrix(out double[,] matrix)
        {
            var n = Math.Sqrt(W * W + X * X + Y * Y + Z * Z);
            double w = W / n, x = X / n, y = Y / n, z = Z / n;
            matrix = new double[4, 4];
            matrix[0, 0] = 1 - 2 * (y * y + z * z);
            matrix[0, 1] = 2 * (x * y - w * z);
            matrix[0, 2] = 2 * (x * z + w * y);
            matrix[1, 0] = 2 * (x * y + w * z);
            matrix[1, 1] = 1 - 2 * (x * x + z * z);
            matrix[1, 2] = 2 * (y * z - w * x);
            matrix[2, 0] = 2 * (x * z - w * y);
            matrix[2, 1] = 2 * (y * z + w * x);
            matrix[2, 2] = 1 - 2 * (x * x + y * y);
            matrix[3, 3] = 1;
        }

        /// <summary>The rotation whose matrix has the given unit columns.</summary>
        internal static Quaternion FromColumns(Vector3D c0, Vector3D c1, Vector3D c2)
        {
            double m00 = c0.X, m10 = c0.Y, m20 = c0.Z, m01 = c1.X, m11 = c1.Y, m21 = c1.Z, m02 = c2.X, m12 = c2.Y, m22 = c2.Z;
            var trace = m00 + m11 + m22;
            if (trace > 0)
            {
                var s = Math.Sqrt(trace + 1) * 2;
                return new Quaternion(s / 4, (m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s);
            }
            if (m00 > m11 && m00 > m22)
            {
                var s = Math.Sqrt(1 + m00 - m11 - m22) * 2;
                return new Quaternion((m21 - m12) / s, s / 4, (m01 + m10) / s, (m02 + m20) / s);
            }
            if (m11 > m22)
            {
                var s = Math.Sqrt(1 + m11 - m00 - m22) * 2;
                return new Quaternion((m02 - m20) / s, (m01 + m10) / s, s / 4, (m12 + m21) / s);
            }
            var t = Math.Sqrt(1 + m22 - m00 - m11) * 2;
            return new Quaternion((m10 - m01) / t, (m02 + m20) / t, (m12 + m21) / t, t / 4);
        }
    }

    /// <summary>A 4x4 affine transformation applied to column vectors.</summary>
    public class Transformation
    {
        internal double[,] Matrix = new double[4, 4];

        public Transformation()
        {
        }

        public Transformation(double[,] matrix)
        {
            Identity();
            for (int i = 0; i < matrix.GetLength(0); i++)
                for (int j = 0; j < matrix.GetLength(1); j++)
                    Matrix[i, j] = matrix[i, j];
        }

        public void Identity()
        {
            Matrix = new double[4, 4];
            for (int i = 0; i < 4; i++) Matrix[i, i] = 1;
        }

        public static Transformation operator *(Transformation a, Transformation b)
        {
            var result = new Transformation();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        result.Matrix[i, j] += a.Matrix[i, k] * b.Matrix[k, j];
            return result;
        }

        public static Vector3D operator *(Transformation t, Vector3D v)
        {
            var m = t.Matrix;
            return new Vector3D(
                m[0, 0] * v.X + m[0, 1] * v.Y + m[0, 2] * v.Z,
                m[1, 0] * v.X + m[1, 1] * v.Y + m[1, 2] * v.Z,
                m[2, 0] * v.X + m[2, 1] * v.Y + m[2, 2] * v.Z);
        }

        public static Point3D operator *(Transformation t, Point3D p)
        {
            var m = t.Matrix;
            return new Point3D(
                m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }
    }

    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz)
        {
            Identity();
            Matrix[0, 3] = dx;
            Matrix[1, 3] = dy;
            Matrix[2, 3] = dz;
        }

        public Translation(Vector3D delta)
            : this(delta.X, delta.Y, delta.Z)
        {
        }
    }

    /// <summary>A turn by the angle in radians, anticlockwise looking down the axis.</summary>
    public class Rotation : Transformation
    {
        public Rotation(double angleInRadians, Vector3D axis)
        {
            Identity();
            var k = new Vector3D(axis.X, axis.Y, axis.Z);
            k.Normalize();
            double c = Math.Cos(angleInRadians), s = Math.Sin(angleInRadians), t = 1 - c;
            Matrix[0, 0] = t * k.X * k.X + c;
            Matrix[0, 1] = t * k.X * k.Y - s * k.Z;
            Matrix[0, 2] = t * k.X * k.Z + s * k.Y;
            Matrix[1, 0] = t * k.X * k.Y + s * k.Z;
            Matrix[1, 1] = t * k.Y * k.Y + c;
            Matrix[1, 2] = t * k.Y * k.Z - s * k.X;
            Matrix[2, 0] = t * k.X * k.Z - s * k.Y;
            Matrix[2, 1] = t * k.Y * k.Z + s * k.X;
            Matrix[2, 2] = t * k.Z * k.Z + c;
        }
    }

    public class Scale : Transformation
    {
        public Scale(double factor)
        {
            Identity();
            Matrix[0, 0] = Matrix[1, 1] = Matrix[2, 2] = factor;
        }
    }

    /// <summary>A triangle by the indices of its three vertices.</summary>
    public class IndexTriangle
    {
        public IndexTriangle(int v1, int v2, int v3)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }

        public int V1 { get; set; }
        public int V2 { get; set; }
        public int V3 { get; set; }
    }

    public class SmoothTriangle : IndexTriangle
    {
        public SmoothTriangle(int v1, int v2, int v3)
            : base(v1, v2, v3)
        {
        }
    }
}
