using System;
using System.Collections.Generic;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Helpers
{
    /// <summary>
    /// The block factors of the results, looked up by period, mining location and material class.
    /// A combination with no factor has factor 1.
    /// </summary>
    public class MiningLocationBlockFactorCache
    {
        private readonly Dictionary<Tuple<Period, MiningLocation, MaterialClass>, double> factors
            = new Dictionary<Tuple<Period, MiningLocation, MaterialClass>, double>();

        public MiningLocationBlockFactorCache(IScheduleResultsReader results)
        {
            foreach (var f in results.LocationTable.MiningLocationBlockFactors)
            {
                factors[Tuple.Create(f.Period, f.MiningLocation, f.MaterialClass)] = f.Factor;
            }
        }

        /// <summary>
        /// Takes the location's block factors for the period off mined material: every measure of a
        /// material class is divided by the class's factor, so averages keep their value. Returns
        /// a new quantity; a factor of zero leaves the class as it is.
        /// </summary>
        public CombinedQuantity Unapply(Period period, MiningLocation location, CombinedQuantity material)
        {
            if (material.family == null)
            {
                return new CombinedQuantity();
            }
            return new ImmutableCombinedQuantity[] { material }.AggregateWithFactor((mc, m) =>
            {
                double factor;
                return factors.TryGetValue(Tuple.Create(period, location, mc), out factor) && factor != 0 ? 1.0 / factor : 1.0;
            });
        }
    }
}
