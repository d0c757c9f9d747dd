/*
 * Polygon in the XY plane that tests convexity and fan-triangulates convex input. Both methods use
 * the Z of the cross product at each vertex triple, with indexes wrapping modulo the point count.
 * Both treat near-zero values, which mean collinear points, as no turn, using the shared
 * Tolerance.
 */
namespace MineSched.Maths
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class Polygon2D : IEnumerable<Vector3>
	{
		internal static Smidgen Tolerance = Smidgen.Within(0.0000001);

		private readonly Vector3[] points;

		public Polygon2D(Vector3[] points)
		{
			this.points = points;
		}

		public bool IsConvex
		{
			get
			{
				if (this.points.Length < 3)
				{
					return false;
				}

				var firstZ = 0.0;

				for (int i = 0; i < this.points.Length; i++)
				{
					var a = this.points[i];
					var b = this.points[(i + 1) % this.points.Length];
					var c = this.points[(i + 2) % this.points.Length];
					var lastCross = Vector3.Cross((a - b), (c - b));
					var z = lastCross.Z;
					// The first real turn sets the reference sign; later straight turns are
					// skipped, and a turn of the other sign fails the test.
					if (Tolerance.Equals(0, firstZ))
					{
						firstZ = z;
						continue;
					}

					if (Tolerance.Equals(0, z))
					{
						continue;
					}

					if (Math.Sign(firstZ) != Math.Sign(z))
					{
						return false;
					}
				}

				// If every triple is collinear, firstZ stays zero and the polygon does not count
				// as convex.
				return !Tolerance.Equals(0, firstZ);
			}
		}

		public void TriangulateConvex(out Vector3[] newPoints, out IndexedTriangle[] newTriangles)
		{
			int firstConvexIndex = -1;
			for (int i = 0; i < this.points.Length; i++)
			{
				var a = this.points[i];
				var b = this.points[(i + 1) % this.points.Length];
				var c = this.points[(i + 2) % this.points.Length];
				double z = Vector3.Cross((a - b), (c - b)).Z;
				if (Tolerance.Equals(0, z))
				{
					continue;
				}

				// The rotation starts at the middle vertex of the first real turn, so the fan apex
				// at index 0 is a corner and not a point on a straight edge.
				firstConvexIndex = i + 1;
				break;
			}

			if (firstConvexIndex < 0 || this.points.Length < 3)
			{
				newPoints = new Vector3[0];
				newTriangles = new IndexedTriangle[0];
			}
			else
			{
				var lnewPoints = new List<Vector3>();
				for (int index = 0; index < this.points.Length; index++)
				{
					var v = this.points[(index + firstConvexIndex) % this.points.Length];
					lnewPoints.Add(v);
				}

				newPoints = lnewPoints.ToArray();
				// A fan over n points gives n - 2 triangles; five points give (0,1,2), (0,2,3) and
				// (0,3,4).
				newTriangles = new IndexedTriangle[newPoints.Length - 2];
				for (int index = 2; index < newPoints.Length; index++)
				{
					newTriangles[index - 2] = new IndexedTriangle(0, index - 1, index);
				}
			}
		}

		#region IEnumerable<Vector3> Members

		public IEnumerator<Vector3> GetEnumerator()
		{
			IEnumerable<Vector3> enumerable = this.points;
			return enumerable.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.points.GetEnumerator();
		}

		#endregion
	}
}
