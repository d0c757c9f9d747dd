using System;
using System.Collections.Generic;

using MineSched.Maths;

namespace MineSched.Util.Geometry
{
    /// <summary>
    /// A point of a string, with the named attributes (D1, D2, ...) that string files store on
    /// each point. Points are equal when their coordinates are.
    /// </summary>
    public class Point3D : IAttributeStore
    {
        /// <summary>
        /// Points closer than this are coincident.
        /// </summary>
        public const double CoincidentTolerance = 0.001;

        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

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

        public Dictionary<string, string> Attributes
        {
            get { return attributes; }
        }

        IDictionary<string, string> IAttributeStore.Attributes
        {
            get { return attributes; }
        }

        /// <summary>
        /// The attribute's value; null when the point does not have it.
        /// </summary>
        public string this[string attribute]
        {
            get
            {
                string value;
                return attribute != null && attributes.TryGetValue(attribute, out value) ? value : null;
            }
            set
            {
                attributes[attribute] = value;
            }
        }

        /// <summary>
        /// Sets names[i] to values[i] for every value given; names without a value are left alone.
        /// </summary>
        public void SetAttributes(string[] names, string[] values)
        {
            int count = Math.Min(names.Length, values == null ? 0 : values.Length);
            for (int i = 0; i < count; i++)
            {
                attributes[names[i]] = values[i];
            }
        }

        public bool IsCoincident(Point3D other)
        {
            return other != null && DistanceTo(other) < CoincidentTolerance;
        }

        internal double DistanceTo(Point3D other)
        {
            double dx = X - other.X, dy = Y - other.Y, dz = Z - other.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public Vector3 ToVector3()
        {
            return new Vector3(X, Y, Z);
        }

        public Point3 ToPoint3()
        {
            return new Point3(X, Y, Z);
        }

        /// <summary>
        /// A copy with its own attributes.
        /// </summary>
        public Point3D Clone()
        {
            var clone = new Point3D(X, Y, Z);
            foreach (var attribute in attributes)
            {
                clone.attributes[attribute.Key] = attribute.Value;
            }

            return clone;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Point3D;
            return other != null && X == other.X && Y == other.Y && Z == other.Z;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
        }
    }
}
