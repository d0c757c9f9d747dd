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
    /// The process factors of the results, looked up by period, process, material class and
    /// measure. A combination with no factor has factor 1.
    /// </summary>
    public class ProcessFactorCache
    {
        private readonly Dictionary<Tuple<Period, Process, MaterialClass, Measure>, double> factors
            = new Dictionary<Tuple<Period, Process, MaterialClass, Measure>, double>();

        public ProcessFactorCache(IScheduleResultsReader results)
        {
            foreach (var f in results.LocationTable.ProcessFactors)
            {
                factors[Tuple.Create(f.Period, f.Process, f.MaterialClass, (Measure)f.Measure)] = f.Factor;
            }
        }

        /// <summary>
        /// Returns a new quantity with each material class and measure of the material multiplied
        /// by the process's factor for the period; the material itself is not changed.
        /// </summary>
        public CombinedQuantity Apply(Period period, Process process, CombinedQuantity material)
        {
            if (material.family == null)
            {
                return new CombinedQuantity();
            }
            return new ImmutableCombinedQuantity[] { material }.AggregateWithFactor((mc, m) =>
            {
                double factor;
                return factors.TryGetValue(Tuple.Create(period, process, mc, m), out factor) ? factor : 1.0;
            });
        }
    }
}
