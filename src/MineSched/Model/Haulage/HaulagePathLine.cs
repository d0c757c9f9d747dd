using System.Collections.Generic;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// The points of one haul line as a route runs it, with distances and speeds.
    /// </summary>
    public class HaulagePathLine
    {
        private readonly List<HaulagePathPoint> points = new List<HaulagePathPoint>();

        public HaulagePathLine(HaulLine haulLine)
        {
            HaulLine = haulLine;
        }

        public HaulLine HaulLine { get; private set; }

        public IList<HaulagePathPoint> Points { get { return points; } }

        public void AddPoint(HaulagePathPoint point)
        {
            points.Add(point);
        }
    }
}
