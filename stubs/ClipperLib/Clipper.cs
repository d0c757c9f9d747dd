// Stand-in for ClipperLib, the polygon clipper once embedded in MineSched.Maths (only its ClipperException
// remains there). It keeps the names and calls the project makes and hands the clipping on to the
// served Clipper2 package.
namespace ClipperLib
{
    using System.Collections.Generic;
    using System.Linq;
    using Clipper2Lib;

    /// <summary>A point with whole-number coordinates.</summary>
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            this.X = x;
            this.Y = y;
        }
    }

    public enum PolyType
    {
        ptClip,
    }

    public enum ClipType
    {
        ctUnion,
    }

    public enum PolyFillType
    {
        pftPositive,
    }

    /// <summary>Collects polygons and clips them.</summary>
    public class Clipper
    {
        private readonly Clipper64 clipper = new Clipper64();

        public bool AddPolygon(List<IntPoint> polygon, PolyType polyType)
        {
            this.clipper.AddClip(new Paths64 { ToPath(polygon) });
            return true;
        }

        /// <summary>
        /// Clipper2 takes one fill rule for subject and clip polygons alike; the subject's is used.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            var result = new Paths64();
            var done = this.clipper.Execute(Clipper2Lib.ClipType.Union, FillRule.Positive, result);
            solution.Clear();
            solution.AddRange(result.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()));
            return done;
        }

        /// <summary>
        /// The signed area; positive for a polygon wound anticlockwise with Y up.
        /// </summary>
        public static double Area(List<IntPoint> polygon)
        {
            return Clipper2Lib.Clipper.Area(ToPath(polygon));
        }

        private static Path64 ToPath(List<IntPoint> polygon)
        {
            return new Path64(polygon.Select(p => new Point64(p.X, p.Y)));
        }
    }
}
