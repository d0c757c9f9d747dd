using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// One haul of a schedule's haulage results: material moved in a period from a source block
    /// to a destination, along a path of points with the truck speed at each.
    /// </summary>
    public class HaulageResultLine : INamedObject
    {
        private readonly List<HaulageResultPoint> points = new List<HaulageResultPoint>();

        public int Period { get; set; }

        public string HaulRouteName { get; set; }

        public string Source { get; set; }

        public int SourceBlock { get; set; }

        public string SourceGroup { get; set; }

        public string Destination { get; set; }

        public int DestinationBlock { get; set; }

        public string MaterialClass { get; set; }

        public double Volume { get; set; }

        public double Mass { get; set; }

        public IList<HaulageResultPoint> Points { get { return points; } }

        /// <summary>The mean speed over the points; 0 for a line without points.</summary>
        public double Velocity
        {
            get { return points.Count > 0 ? points.Average(p => p.Velocity) : 0; }
        }

        /// <summary>A haul is known by its route.</summary>
        public string Name { get { return HaulRouteName; } }

        public void AddPoint(double x, double y, double z, double velocity)
        {
            points.Add(new HaulageResultPoint(this, new Point3(x, y, z), velocity));
        }
    }
}
