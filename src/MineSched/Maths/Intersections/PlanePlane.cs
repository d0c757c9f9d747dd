/*
 * Intersects two planes and reports whether they coincide, are parallel and apart, or meet in a
 * line. Intersect does the work and fills a Result whose Type says whether Line or Plane holds the
 * answer. IntersectForLine wraps it and keeps only the line case.
 */
namespace MineSched.Maths.Intersections
{
	using System;
	using Maths;

    public static class PlanePlane
    {
        public static Line? IntersectForLine(this Maths.Plane a, Maths.Plane b)
        {
            Result result;
            Intersect(a, b, out result);
            return result.Type == IntersectionType.Line ? new Line(result.Line.Origin, result.Line.Direction) : (Line?)null;
        }

        public enum IntersectionType
        {
            Empty,
            Plane,
            Line
        }

        public struct Result
        {
            public IntersectionType Type;
            public Line Line;
            public Maths.Plane Plane;
        }

        public static bool Intersect(this Maths.Plane a, Maths.Plane b, out Result result)
        {
            result = new Result();
            double dot, offset, factor, constantA, constantB;
            var n0 = a.Normal;
            dot = n0.Dot(b.Normal);
            // With unit normals, a |dot| near 1 means the planes are parallel. When the normals
            // point opposite ways, the constants are added, because flipping a plane negates both
            // its normal and its constant.
            if (Math.Abs(dot) >= 0.999999)
            {
                if (dot >= 0)
                {
                    offset = a.Constant - b.Constant;
                }
                else
                {
                    offset = a.Constant + b.Constant;
                }
                if (Math.Abs(offset) < 1e-6)
                {
                    result.Type = IntersectionType.Plane;
                    result.Plane = a;
                    return true;
                }
                result.Type = IntersectionType.Empty;
                return false;
            }
            // The origin c_a·n_a + c_b·n_b solves n_a·p = c_a and n_b·p = c_b together. The factor
            // 1/(1 - dot²) stays finite because the parallel case has already returned.
            factor = 1 / (1 - dot * dot);
            constantA = (a.Constant - dot * b.Constant) * factor;
            constantB = (b.Constant - dot * a.Constant) * factor;

            result.Type = IntersectionType.Line;
            result.Line.Origin = constantA * a.Normal + constantB * b.Normal;
            result.Line.Direction = Vector3.Cross(a.Normal, b.Normal).Normalised();
            return true;
        }


    }
}
