/*
 * Extension helpers for angles, Point3/Vector3 conversion, gradients, clamping, rounding, NaN
 * replacement, mean and standard deviation, XY bounds and plan areas. Most members stand alone.
 * AreaXY is the exception: it relies on ToIntPoint and ClipperIntegerScale to move coordinates
 * between doubles and Clipper's integer grid and back.
 */
namespace MineSched.Maths
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ClipperLib;

    public static class MathsExtensions
    {
        /// <summary>
        /// Coordinates are multiplied by this and truncated to long for Clipper, giving a grid of
        /// 1/4096 units; AreaXY divides areas by the literal 4096.0 squared, so that literal and
        /// this value must stay equal.
        /// </summary>
        private const double ClipperIntegerScale = 4096;

        public static double ToDegrees(this double rad)
        {
            return rad * 180 / Math.PI;
        }

        public static double ToRadians(this double deg)
        {
            return deg * Math.PI / 180;
        }

        public static Point3 ToPoint3(this Vector3 vector)
        {
            return new Point3(vector.X, vector.Y, vector.Z);
        }

        public static Vector3 ToVector3(this Point3 point)
        {
            return new Vector3(point.X, point.Y, point.Z);
        }

        public static IList<Point3> ToPoints(this IEnumerable<Vector3> vectors)
        {
            return vectors.Select(ToPoint3).ToArray();
        }

        public static IList<Vector3> ToVectors(this IEnumerable<Point3> points)
        {
            return points.Select(ToVector3).ToArray();
        }

        /// <summary>
        /// Represent the gradient of the vector as a fraction.
        /// </summary>
        /// <param name="direction">The vector.</param>
        /// <returns>The vertical rise over the horizontal run, or 0 if either is 0.</returns>
        public static double GetGradientFraction(this Vector3 direction)
        {
            // Example: (3, 4, 5) has a horizontal run of 5 if LengthXY is the XY length, so it
            // gives 1.0, or 100 percent; a negative Z gives a negative gradient. A vertical vector
            // gives 0, not infinity.
            var xyLength = direction.LengthXY;
            if (xyLength > 0 && Math.Abs(direction.Z) > 0)
            {
                return direction.Z / xyLength;
            }

            return 0;
        }

        /// <summary>
        /// Represent the gradient of the vector as a percent.
        /// </summary>
        /// <param name="direction">The vector.</param>
        /// <returns>The gradient fraction as a percentage.</returns>
        public static double GetGradientPercent(this Vector3 direction)
        {
            return GetGradientFraction(direction) * 100;
        }

        public static int Clamp(this int number, int low, int high)
        {
            // Equal bounds are allowed and return that bound; for example 15 clamped to 0..10
            // gives 10.
            if (low > high)
            {
                throw new ArgumentOutOfRangeException("low", "The value for low bound must be less than that given for high bound.");
            }

            return Math.Min(Math.Max(number, low), high);
        }

        public static double Clamp(this double number, double low, double high)
        {
            if (low > high)
            {
                throw new ArgumentOutOfRangeException("low", "The value for low bound must be less than that given for high bound.");
            }

            return Math.Min(Math.Max(number, low), high);
        }

        /// <summary>
        /// Uses Math.Floor, so it rounds toward negative infinity rather than toward zero: 1.239 to
        /// 2 places gives 1.23, but -1.234 gives -1.24.
        /// </summary>
        public static double RoundDown(this double value, int decimalPlaces)
        {
            value = value * Math.Pow(10, decimalPlaces);
            value = Math.Floor(value) / Math.Pow(10, decimalPlaces);
            return value;
        }

        /// <summary>
        /// Only NaN is replaced; positive and negative infinity pass through unchanged.
        /// </summary>
        public static double EnsureNotNaN(this double value, double replacementValue = 0)
        {
            if (!double.IsNaN(value))
            {
                return value;
            }

            return replacementValue;
        }

        /// <summary>
        /// Ensures that a null value is returned if null was passed, even
        /// if the replacement value is not 0.
        /// </summary>
        /// <param name="value">The value to process.</param>
        /// <param name="replacementValue">The ValueToReuse</param>
        /// <returns>The replacement value if the value is NaN otherwise the value</returns>
        public static double? EnsureNotNaN(this double? value, double replacementValue = 0)
        {
            // Null stays a null
            if (!value.HasValue)
            {
                return value;
            }

            // Otherwise call the non nullable version.
            return EnsureNotNaN(value.Value, replacementValue);
        }

        /// <summary>
        /// Population figures (divides by the count, not count minus one), computed in two passes,
        /// so the sequence is enumerated twice and a lazy source runs twice. Example:
        /// 2,4,4,4,5,5,7,9 gives mean 5 and deviation 2. An empty sequence gives 0/0, so both
        /// results are NaN.
        /// </summary>
        public static MeanAndStdDev GetDeviation(this IEnumerable<double> values)
        {
            int len = 0;
            double sum = 0;
            double sumOfSquares = 0;

            foreach (System.Double doub in values)
            {
                var d = (double)doub;

                ++len;
                sum += d;
            }

            var avg = sum / len;

            foreach (System.Double doub in values)
            {
                var d = (double)doub;

                sumOfSquares += (d - avg) * (d - avg);
            }

            var standardDeviation = System.Math.Sqrt(sumOfSquares / len);

            return new MeanAndStdDev(avg, standardDeviation);
        }

        /// <summary>
        /// Shoelace formula on X and Y only, with Z ignored; the absolute value makes the winding
        /// direction irrelevant. Example: (0,0),(1,0),(1,1),(0,1) sums 0+1+1+0 = 2, giving area 1.
        /// A null or empty array gives 0.
        /// </summary>
        public static double PolygonalAreaXY(this Vector3[] polygon)
        {
            var areaXY = 0.0;
            if (polygon != null && polygon.Length > 0)
            {
                int iterationLimit;
                // When the last point repeats the first (within the Smidgen.Within00005
                // tolerance), that closing point is skipped, because the final pair already ends
                // on it; otherwise the loop runs one extra step to close the ring.
                if (Smidgen.Within00005.Equals(0, (polygon[0] - polygon[polygon.Length - 1]).Length))
                {
                    iterationLimit = polygon.Length - 1;
                }
                else
                {
                    iterationLimit = polygon.Length;
                }

                for (int loopCount = 0; loopCount < iterationLimit; loopCount++)
                {
                    // The modulo only matters on the last step of an open ring, where it pairs the
                    // final point with point 0.
                    var pCount = loopCount % polygon.Length;
                    var qCount = (loopCount + 1) % polygon.Length;

                    areaXY += polygon[pCount].X * polygon[qCount].Y;
                    areaXY -= polygon[pCount].Y * polygon[qCount].X;
                }

                areaXY = System.Math.Abs(areaXY / 2);
            }

            return areaXY;
        }
        
        /// <summary>
        /// Plan area of the mesh's up-facing triangles, unioned so overlapping triangles count
        /// once. Coordinates are shifted to the mesh centre before scaling, which keeps the integer
        /// values small.
        /// </summary>
        public static double AreaXY(this TriangleMesh mesh, Action<Polygon2D> debugCallback = null)
        {
            var clipper = new Clipper();
            var origin = mesh.Centre;
            foreach (IndexedTriangle tri in mesh.Triangles)
            {
                var p = mesh.Points[tri.A];
                var q = mesh.Points[tri.B];
                var r = mesh.Points[tri.C];
                
                // With p=(1,0), q=(0,0), r=(0,1) this cross product has Z = 1, so a positive Z
                // marks p, q, r as clockwise in plan; vertical and down-facing triangles fall
                // below the 0.001 threshold and are skipped.
                Vector3 normal = Vector3.Cross((p - q).Normalised(), (r - q).Normalised());
                if (normal.Z > 0.001) // Only add the up facing triangles.
                {
                    // Passing p, r, q reverses that clockwise order to counter-clockwise, giving
                    // positive winding so the pftPositive fill in the union includes each
                    // triangle.
                    clipper.AddPolygon(new List<IntPoint> { ToIntPoint(p - origin), ToIntPoint(r - origin), ToIntPoint(q - origin) }, PolyType.ptClip);
                }
            }

            var finalContours = new List<List<IntPoint>>();

            clipper.Execute(ClipType.ctUnion, finalContours, PolyFillType.pftPositive, PolyFillType.pftPositive);
            // Clipper.Area is signed: outer contours are positive and holes negative, so summing
            // them subtracts holes. Dividing by the square of the scale converts the result back
            // to original units.
            var area = finalContours.Select(poly => Clipper.Area(poly) / (4096.0 * 4096.0)).Sum();

            if (debugCallback != null)
            {
                foreach (var polygon in finalContours)
                {
                    // Each contour is converted back to doubles and shifted back by the centre, so
                    // its points lie at the centre's height.
                    debugCallback(new Polygon2D(polygon.Select(p => origin + new Vector3(p.X / ClipperIntegerScale, p.Y / ClipperIntegerScale, 0)).ToArray()));
                }
            }
            
            return area;
        }
        
        /// <summary>
        /// Only X and Y are tracked; both outputs have Z = 0. A null or empty input gives default
        /// vectors for both.
        /// </summary>
        public static void GetBounds(this IEnumerable<Vector3> points, out Vector3 min, out Vector3 max)
        {
            // Materialised once so the input is not enumerated again.
            var ps = points != null ? points.ToArray() : new Vector3[0];
            if (ps.Length > 0)
            {
                // Starting from the extreme doubles means the first point sets all four values;
                // double.MinValue is the most negative double.
                var minX = double.MaxValue;
                var maxX = double.MinValue;
                var minY = double.MaxValue;
                var maxY = double.MinValue;
                foreach (var point in ps)
                {
                    // Uses the Smidgen.Within0005 tolerant comparisons instead of plain < and >.
                    if (Smidgen.Within0005.Greater(point.X, maxX))
                    {
                        maxX = point.X;
                    }

                    if (Smidgen.Within0005.Less(point.X, minX))
                    {
                        minX = point.X;
                    }

                    if (Smidgen.Within0005.Greater(point.Y, maxY))
                    {
                        maxY = point.Y;
                    }

                    if (Smidgen.Within0005.Less(point.Y, minY))
                    {
                        minY = point.Y;
                    }
                }

                min = new Vector3(minX, minY, 0);
                max = new Vector3(maxX, maxY, 0);
                return;
            }

            min = default(Vector3);
            max = default(Vector3);
        }

        /// <summary>
        /// Drops Z and truncates toward zero: X = 1.0001 becomes 4096.4096, which truncates to
        /// 4096.
        /// </summary>
        private static IntPoint ToIntPoint(Vector3 p) => new IntPoint((long)(p.X * ClipperIntegerScale), (long)(p.Y * ClipperIntegerScale));
    }
}
