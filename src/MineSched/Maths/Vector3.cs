namespace MineSched.Maths
{
    using System;

    /// <summary>
    /// A point or direction in 3D. Angles are in degrees; an azimuth is measured clockwise from
    /// north (+Y), so azimuth 90 points east (+X). Equality is exact, so a vector can be a key.
    /// </summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        public double X, Y, Z;

        public Vector3(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public double Length
        {
            get { return Math.Sqrt(this.LengthSquared); }
        }

        public double LengthSquared
        {
            get { return (this.X * this.X) + (this.Y * this.Y) + (this.Z * this.Z); }
        }

        /// <summary>
        /// Length in plan, ignoring Z.
        /// </summary>
        public double LengthXY
        {
            get { return Math.Sqrt((this.X * this.X) + (this.Y * this.Y)); }
        }

        /// <summary>
        /// Angle above the horizontal, negative when pointing down; 0 for a zero vector.
        /// </summary>
        public double InclineDegrees
        {
            get { return Math.Atan2(this.Z, this.LengthXY) * 180 / Math.PI; }
        }

        /// <summary>
        /// The unit vector in this direction; a zero vector stays zero.
        /// </summary>
        public Vector3 Normalised()
        {
            var length = this.Length;
            return length > 0 ? this / length : this;
        }

        public double Dot(Vector3 other)
        {
            return Dot(this, other);
        }

        public double DistanceTo(Vector3 other)
        {
            return (other - this).Length;
        }

        /// <summary>
        /// Rotates this vector by the angle in degrees about the axis through the origin,
        /// anticlockwise looking down the axis.
        /// </summary>
        public Vector3 RotateAround(Vector3 axis, double angle)
        {
            return Rotate(this, axis, angle);
        }

        public static double Dot(Vector3 a, Vector3 b)
        {
            return (a.X * b.X) + (a.Y * b.Y) + (a.Z * b.Z);
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(
                (a.Y * b.Z) - (a.Z * b.Y),
                (a.Z * b.X) - (a.X * b.Z),
                (a.X * b.Y) - (a.Y * b.X));
        }

        /// <summary>
        /// Linear interpolation: a at fraction 0, b at fraction 1.
        /// </summary>
        public static Vector3 Mix(double fraction, Vector3 a, Vector3 b)
        {
            return a + (fraction * (b - a));
        }

        /// <summary>
        /// The angle between the two directions in degrees, from 0 to 180; 0 when either is zero.
        /// </summary>
        public static double AngleBetween(Vector3 a, Vector3 b)
        {
            var lengths = a.Length * b.Length;
            if (lengths == 0)
            {
                return 0;
            }

            return Math.Acos(Math.Max(-1, Math.Min(1, Dot(a, b) / lengths))) * 180 / Math.PI;
        }

        /// <summary>
        /// The horizontal unit vector for an azimuth in degrees.
        /// </summary>
        public static Vector3 GetDirectionForAzimuth(double azimuth)
        {
            var radians = azimuth * Math.PI / 180;
            return new Vector3(Math.Sin(radians), Math.Cos(radians), 0);
        }

        /// <summary>
        /// Rotates v by the angle in degrees about the axis through the origin (Rodrigues'
        /// formula), anticlockwise looking down the axis.
        /// </summary>
        public static Vector3 Rotate(Vector3 v, Vector3 axis, double angle)
        {
            var k = axis.Normalised();
            var radians = angle * Math.PI / 180;
            var cos = Math.Cos(radians);
            var sin = Math.Sin(radians);
            return (cos * v) + (sin * Cross(k, v)) + ((Dot(k, v) * (1 - cos)) * k);
        }

        /// <summary>
        /// The axis and angle in degrees of the rotation carrying the direction from onto the
        /// direction to. Opposite directions turn 180 degrees about any axis square to them.
        /// </summary>
        public static void GetAxisAndAngleToRotate(Vector3 from, Vector3 to, out double angle, out Vector3 axis)
        {
            angle = AngleBetween(from, to);
            axis = Cross(from, to).Normalised();
            if (axis.LengthSquared == 0)
            {
                axis = Cross(from, Math.Abs(from.X) < Math.Abs(from.Z) ? new Vector3(1, 0, 0) : new Vector3(0, 0, 1)).Normalised();
            }
        }

        public static Vector3 Min(Vector3 a, Vector3 b)
        {
            return new Vector3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));
        }

        public static Vector3 Max(Vector3 a, Vector3 b)
        {
            return new Vector3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vector3 operator *(double s, Vector3 v)
        {
            return new Vector3(s * v.X, s * v.Y, s * v.Z);
        }

        public static Vector3 operator *(Vector3 v, double s)
        {
            return s * v;
        }

        /// <summary>
        /// The dot product.
        /// </summary>
        public static double operator *(Vector3 a, Vector3 b)
        {
            return Dot(a, b);
        }

        public static Vector3 operator /(Vector3 v, double s)
        {
            return new Vector3(v.X / s, v.Y / s, v.Z / s);
        }

        public bool Equals(Vector3 other)
        {
            return this.X.Equals(other.X) && this.Y.Equals(other.Y) && this.Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3 && this.Equals((Vector3)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = this.X.GetHashCode();
                hash = (hash * 397) ^ this.Y.GetHashCode();
                return (hash * 397) ^ this.Z.GetHashCode();
            }
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}, {1}, {2})", this.X, this.Y, this.Z);
        }
    }
}
