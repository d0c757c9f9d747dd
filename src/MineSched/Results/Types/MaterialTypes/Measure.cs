using System;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.Types.MaterialTypes
{
    /// <summary>
    /// Base class for all measures. StandardMeasure and the other subclasses are compared by
    /// reference.
    /// </summary>
    [Serializable]
    public class Measure
    {
        /// <summary>
        /// Excluded from serialization, so after binary deserialization this field holds null until
        /// it is rebuilt.
        /// </summary>
        [NonSerialized] public readonly Quantity Zero;

        // Access to the material table is provided purely to support internal MiniSched
        // table component building - users should not attempt to access this member
        // and it may be deleted in a future release of MiniSched
        internal MaterialTable MaterialTable;

        internal int MaterialTableIndex;

        internal Measure()
        {
            // Built from this instance, so every Zero is tied to its own measure.
            Zero = Quantity.CreateZeroInstance(this);
        }

        protected Measure(string name, AggregationType aggregation, WeightingType weightBy)
        {
            Name = name;
            Aggregation = aggregation;
            WeightBy = weightBy;
            Zero = Quantity.CreateZeroInstance(this);
        }

        public string Name { get; internal set; }

        public AggregationType Aggregation { get; internal set; }

        public WeightingType WeightBy { get; internal set; }

        public override string ToString()
        {
            return string.Format("{0}|{1}", GetType().Name, Name);
        }
    }
}
