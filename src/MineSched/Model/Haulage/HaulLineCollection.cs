namespace MineSched.Model.Haulage
{
    /// <summary>
    /// A named group of haul lines: either ramp lines, which routes run along, or bench lines,
    /// which trucks use on the benches between blocks and the ramp.
    /// </summary>
    public class HaulLineCollection : INamedObject
    {
        public enum Types
        {
            Ramp,
            Bench
        }

        public const string DefaultCollectionName = "Default";
        public const string DefaultBenchCollectionName = "DefaultBench";

        public HaulLineCollection(string name, Types collectionType)
        {
            Name = name;
            CollectionType = collectionType;
        }

        public string Name { get; set; }

        public Types CollectionType { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
