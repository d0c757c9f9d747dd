using System.Drawing;
using devDept.Geometry;
using MineSched.Maths;
using Plane = MineSched.Maths.Plane;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// Conversions between the MineSched maths types and the Eyeshot geometry types. Coordinates are
	/// copied as they are; shifting by the datum is left to the callers.
	/// </summary>
	internal static class EyeshotHelper
	{
		public static Vector3 ToMineSchedVector(this Point3D point)
		{
			return new Vector3(point.X, point.Y, point.Z);
		}

		public static Vector3 ToMineSchedVector(this Vector3D vector)
		{
			return new Vector3(vector.X, vector.Y, vector.Z);
		}

		public static Point3D ToEyeshotPoint(this Vector3 vector)
		{
			return new Point3D(vector.X, vector.Y, vector.Z);
		}

		public static Vector3D ToEyeshotVector3(this Vector3 vector)
		{
			return new Vector3D(vector.X, vector.Y, vector.Z);
		}

		public static PointRGB ToEyeshotRGBPoint(this Vector3 vector, Color color)
		{
			return new PointRGB(vector.X, vector.Y, vector.Z, color.R, color.G, color.B);
		}

		public static Plane ToMineSched(this devDept.Geometry.Plane plane)
		{
			return new Plane(plane.AxisZ.ToMineSchedVector(), plane.Origin.ToMineSchedVector());
		}

		public static Segment3D ToEyeshot(this Segment segment)
		{
			return new Segment3D(segment.P0.ToEyeshotPoint(), segment.P1.ToEyeshotPoint());
		}
	}
}
