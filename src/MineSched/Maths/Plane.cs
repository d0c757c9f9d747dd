/*
 * Plane stored as a normal (X, Y, Z) and an offset D, so a point p lies on it when X·p.X + Y·p.Y +
 * Z·p.Z + D = 0. Constructors normalise the normal, which makes Distance a signed distance.
 * Equality compares the four numbers within Smidgen.Within00005.
 */
namespace MineSched.Maths
{
	using System;

	public struct Plane
    {
        public double X, Y, Z, D;

        /// <summary>
        /// Constant is the value n·p takes on the plane; for FromZ(3), D is -3 and Constant is 3.
        /// </summary>
        public double Constant { get { return -this.D; } }

        public Plane(Vector3 normal, Vector3 passesThrough)
		{
            normal = normal.Normalised();
			this.X = normal.X;
			this.Y = normal.Y;
			this.Z = normal.Z;
            this.D = -Vector3.Dot(passesThrough, normal);
		}

		/// <summary>
		/// Plane through three points
		/// </summary>
		/// <param name="a">The first point</param>
		/// <param name="b">The second point</param>
		/// <param name="c">The third point</param>
		/// <returns>The plane through the 3 points</returns>
		public static Plane From3Points(Vector3 a, Vector3 b, Vector3 c)
		{
			var v = a - b;
			// The normal is (a - b) × (c - b), so swapping two of the points flips its direction
			// and the sign of Distance.
			return new Plane(Vector3.Cross(v.Normalised(), (c - b).Normalised()).Normalised(), b);
		}

		/// <summary>
		/// Creates a plane at a given z-value.
		/// </summary>
		/// <param name="z">The z-value.</param>
		/// <returns>The plane.</returns>
		public static Plane FromZ(double z)
        {
            return new Plane(new Vector3(0, 0, 1), new Vector3(0, 0, z));
        }

        public double Distance(Vector3 p)
        {
            return
                (p.X * this.X) +
                (p.Y * this.Y) +
                (p.Z * this.Z) +
                this.D;
        }

        public Vector3 Normal
        {
            get
            {
                return new Vector3(this.X, this.Y, this.Z);
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (this.GetType() != obj.GetType()) return false;
            return this.Equals((Plane)obj);
        }

        public bool Equals(Plane other)
        {
            return Smidgen.Within00005.Equals(this.X, other.X) && Smidgen.Within00005.Equals(this.Y, other.Y) && Smidgen.Within00005.Equals(this.Z, other.Z) && Smidgen.Within00005.Equals(this.D, other.D);
        }

        public override int GetHashCode()
        {
            // Equality is tolerance-based, so no hash could agree with it, and hashing always
            // throws.
            throw new InvalidOperationException("Planes cannot generate hash codes");
        }

        public Plane Reversed()
        {
            // Negating all four values keeps the same points but flips the normal and the sign of
            // every distance.
            return new Plane()
            {
                X = -this.X,
                Y = -this.Y,
                Z = -this.Z,
                D = -this.D
            };
        }
    }
}
