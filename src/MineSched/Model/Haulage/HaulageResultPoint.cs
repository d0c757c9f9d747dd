using MineSched.Maths;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// One point of a haulage result line's path, with the truck speed there.
    /// </summary>
    public class HaulageResultPoint
    {
        public HaulageResultPoint(HaulageResultLine line, Point3 point, double velocity)
        {
            Line = line;
            Point = point;
            Velocity = velocity;
        }

        /// <summary>The result line the point lies on.</summary>
        public HaulageResultLine Line { get; private set; }

        public Point3 Point { get; private set; }

        public double X { get { return Point.X; } }

        public double Y { get { return Point.Y; } }

        public double Z { get { return Point.Z; } }

        public double Velocity { get; private set; }
    }
}
