using MineSched.Maths;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// A point of a <see cref="HaulagePathLine"/>; the speed is null where none is set there.
    /// </summary>
    public class HaulagePathPoint
    {
        public HaulagePathPoint(HaulagePathLine line, Point3 point, double? velocity)
        {
            Line = line;
            Point = point;
            Velocity = velocity;
        }

        public HaulagePathLine Line { get; private set; }

        public Point3 Point { get; private set; }

        public double? Velocity { get; set; }

        /// <summary>The distance along the line from its first point.</summary>
        public double DistanceFromPoint { get; set; }

        /// <summary>The distance from the start of the route.</summary>
        public double TotalDistance { get; set; }

        /// <summary>The rise from the previous point.</summary>
        public double DeltaZ { get; set; }

        public double GradientFraction { get; set; }
    }
}
