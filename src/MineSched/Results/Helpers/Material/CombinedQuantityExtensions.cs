/*
 * Combines many CombinedQuantity instances into one ImmutableCombinedQuantity, either plainly or
 * with a multiplier per slot. Also removes negative class volumes that are close to zero and
 * raises NegativeVolumeException for larger ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Maths;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Helpers.Material
{
    /// <summary>
    /// Extension methods on CombinedQuantity
    /// </summary>
    public static class CombinedQuantityExtensions
    {
        /// <summary>
        /// Sums with Add into a fresh instance and returns it through the implicit conversion; an
        /// empty sequence gives ImmutableCombinedQuantity.Empty.
        /// </summary>
        public static ImmutableCombinedQuantity Aggregate(this IEnumerable<CombinedQuantity> quantities)
        {
            var result = new CombinedQuantity();
            foreach (var quantity in quantities)
            {
                result.Add(quantity);
            }
            return result;
        }

        public static ImmutableCombinedQuantity AggregateWithFactor(this IEnumerable<CombinedQuantity> quantities, Func<MaterialClass, Measure, double> getFactor)
        {
            var result = new CombinedQuantity();
            // Factors are built once from the first item's family, so every item must share that
            // layout; on an empty sequence First throws.
            var factors = quantities.First().family.CreateFactors(getFactor);
            foreach (var quantity in quantities)
            {
                result.Add(quantity, factors);
            }
            return result;
        }

        /// <summary>
        /// Changes the given instance and returns it. A class whose volume is below zero but within
        /// the Smidgen.Within00005 tolerance has every measure set to zero; a larger negative
        /// volume throws.
        /// </summary>
        public static CombinedQuantity AdjustNegativeVolumes(this CombinedQuantity combinedQuantity)
        {
            if (combinedQuantity.family != null)
            {
                foreach (var mc in combinedQuantity.family.MaterialClasses)
                {
                    var volume = combinedQuantity[mc, StandardMeasure.Volume];
                    var isValueZeroOrAbove = volume.IsZeroOrAbove;
                    var valueApproximatelyZero = Smidgen.Within00005.Equals(volume.Value, 0);

                    if (!isValueZeroOrAbove)
                    {
                        if (valueApproximatelyZero)
                        {
                            foreach (var materialMeasures in combinedQuantity.family.MaterialMeasures)
                            {
                                combinedQuantity.Set(mc, Quantity.Zero(materialMeasures));
                            }
                        }
                        else
                        {
                            throw new NegativeVolumeException(mc, volume);
                        }
                    }
                }
            }
            return combinedQuantity;
        }
    }
    public class NegativeVolumeException : MineSchedException
    {
        public readonly MaterialClass MaterialClass;
        public readonly Quantity Volume;

        /// <summary>
        /// Keeps the class and volume found, and adds the class name to ErrorInfo.MaterialClasses.
        /// </summary>
        public NegativeVolumeException(MaterialClass materialClass, Quantity volume)
            : base(() => "Negative volume found for material class '{0}'. Volume = {1}", materialClass.Name, volume.Value)
        {
            MaterialClass = materialClass;
            Volume = volume;
            ErrorInfo.MaterialClasses.Add(materialClass.Name);
        }
    }

}
