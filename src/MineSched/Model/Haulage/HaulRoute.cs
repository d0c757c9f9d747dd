using System.Linq;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// A truck's way from the benches to a destination and back: the lines it runs full and
    /// empty, the speeds along them, and the bench collections it picks up from.
    /// </summary>
    public class HaulRoute : INamedObject, System.ICloneable
    {
        private readonly FixedBindingList<HaulLine> fullHaulLines = new FixedBindingList<HaulLine>();
        private readonly FixedBindingList<HaulLine> emptyHaulLines = new FixedBindingList<HaulLine>();
        private readonly FixedBindingList<HaulRouteVelocity> fullVelocities = new FixedBindingList<HaulRouteVelocity>();
        private readonly FixedBindingList<HaulRouteVelocity> emptyVelocities = new FixedBindingList<HaulRouteVelocity>();
        private readonly FixedBindingList<HaulLineCollection> benchLineCollections = new FixedBindingList<HaulLineCollection>();
        private readonly FixedBindingList<BenchVelocity> benchVelocities = new FixedBindingList<BenchVelocity>();

        public string Name { get; set; }

        public TruckDefinition TruckDefinition { get; set; }

        public FixedBindingList<HaulLine> FullHaulLines { get { return fullHaulLines; } }

        public FixedBindingList<HaulLine> EmptyHaulLines { get { return emptyHaulLines; } }

        public FixedBindingList<HaulRouteVelocity> FullVelocities { get { return fullVelocities; } }

        public FixedBindingList<HaulRouteVelocity> EmptyVelocities { get { return emptyVelocities; } }

        public FixedBindingList<HaulLineCollection> BenchLineCollections { get { return benchLineCollections; } }

        public FixedBindingList<BenchVelocity> BenchVelocities { get { return benchVelocities; } }

        /// <summary>
        /// Returns a copy of the route on the same haul lines and bench collections, with its own
        /// velocities, so editing the copy's speeds leaves the original's alone.
        /// </summary>
        public object Clone()
        {
            var copy = new HaulRoute { Name = Name, TruckDefinition = TruckDefinition };
            System.Func<HaulRouteVelocity, HaulRouteVelocity> copyVelocity = v => new HaulRouteVelocity { HaulLine = v.HaulLine, Distance = v.Distance, TotalDistance = v.TotalDistance, Velocity = v.Velocity };
            copy.fullHaulLines.AddRange(fullHaulLines);
            copy.emptyHaulLines.AddRange(emptyHaulLines);
            copy.benchLineCollections.AddRange(benchLineCollections);
            copy.fullVelocities.AddRange(fullVelocities.Select(copyVelocity));
            copy.emptyVelocities.AddRange(emptyVelocities.Select(copyVelocity));
            copy.benchVelocities.AddRange(benchVelocities.Select(v => new BenchVelocity(v.HaulLine, v.PointIndex) { FullVelocity = v.FullVelocity, EmptyVelocity = v.EmptyVelocity }));
            return copy;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
