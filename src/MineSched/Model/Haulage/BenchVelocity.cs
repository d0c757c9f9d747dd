using MineSched.Maths;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// The full and empty truck speeds at one point of a bench line; null where none is set.
    /// </summary>
    public class BenchVelocity
    {
        public BenchVelocity(HaulLine haulLine, int pointIndex)
        {
            HaulLine = haulLine;
            PointIndex = pointIndex;
        }

        public HaulLine HaulLine { get; private set; }

        public int PointIndex { get; private set; }

        public string HaulLineName
        {
            get { return HaulLine != null ? HaulLine.Name : null; }
        }

        public double? FullVelocity { get; set; }

        public double? EmptyVelocity { get; set; }

        /// <summary>The point of the line at <see cref="PointIndex"/>.</summary>
        public Point3 Position
        {
            get { return HaulLine.Points[PointIndex]; }
        }
    }
}
