
namespace MineSched.Model.Haulage
{
    /// <summary>
    /// A truck's way from the benches to a destination and back: the lines it runs full and
    /// empty, the speeds along them, and the bench collections it picks up from.
    /// </summary>
    public class HaulRoute : INamedObject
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

        public override string ToString()
        {
            return Name;
        }
    }
}
