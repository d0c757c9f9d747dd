/*
 * Holds material quantities as a flat array of doubles whose slots, one per material class and
 * measure, are laid out by a MaterialTable; a null table and array mean no material, which is the
 * state of Empty. Reads go through Get, which returns the stored entry for an unweighted measure
 * and, for a weighted one, pairs the stored total with the class's mass, volume or length entry.
 * The indexers and totals build on Get, summing over classes and letting a background value stand
 * in only where a grade-calculating class has positive volume. Addition and subtraction convert to
 * the mutable CombinedQuantity, apply Add or Remove, and return it where an
 * ImmutableCombinedQuantity is expected, except the single-class subtraction, which edits a copied
 * array directly. The extension methods fold sequences into one quantity and throw
 * NegativeVolumeException when a class's volume is below zero.
 */
using System;
using MineSched.Results.Tables.Implementation;
using MineSched.Maths;
using MineSched.Results.Types.MaterialTypes;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;


using MineSched.MSTest;

namespace MineSched.Results.Helpers.Material
{
    /// <summary>
    /// Represents a combined quantity. This object is not efficient if the intention is to
    /// do algebraic manipulation of the quantities since such manipulation requires creating
    /// many temporary instances of these objects. For lots of manipulation, use CombinedQuantity.
    /// </summary>
    [Serializable]
    public class ImmutableCombinedQuantity
    {
        /// <summary>
        /// The empty combined quantity containing no material.
        /// </summary>
        public static readonly ImmutableCombinedQuantity Empty = new ImmutableCombinedQuantity();

        /// <summary>
        /// Table that maps each class and measure to a slot in values; null means the quantity
        /// holds nothing.
        /// </summary>
        internal MaterialTable family;
        /// <summary>
        /// Slot values indexed through family's storage indices; null alongside a null family for
        /// the empty quantity.
        /// </summary>
        internal double[] values = null;


        /// <summary>
        /// The array is stored without copying, so changing it afterwards changes this instance.
        /// </summary>
        internal ImmutableCombinedQuantity(MaterialTable family, double[] values)
        {
            this.family = family;
            this.values = values;
        }

        internal ImmutableCombinedQuantity()
        {
            // Do nothing
        }

        public CombinedQuantity AsCombinedQuantity()
        {
            return new CombinedQuantity(family, values, this);
        }

        public static implicit operator CombinedQuantity(ImmutableCombinedQuantity src)
        {
            return src.AsCombinedQuantity();
        }

        public Dictionary<MaterialClass, Quantity[]> AllQuantities
        {
            get
            {
                return GetAllQuantities();
            }
        }

        public Quantity this[MaterialClass materialClass, Measure measure]
        {
            get
            {
                // The condition passed to OrBackgroundValue is true only when the class calculates
                // grades and its own volume is above zero.
                return Get(materialClass, measure).OrBackgroundValue(() => materialClass.CalculateGrades && Get(materialClass, StandardMeasure.Volume).IsAboveZero);
            }
        }

        public Quantity this[Measure measure]
        {
            get
            {
                // With no table, the result is a zero of the requested measure rather than null.
                return family != null ? this[family.AllMaterials(), measure] : Quantity.Zero(measure);
            }
        }

        public Quantity this[MaterialClassSubset materialClasses, Measure measure]
        {
            get
            {
                // The background condition holds when at least one class in the subset calculates
                // grades and has positive volume.
                return Get(materialClasses, measure).OrBackgroundValue(() => materialClasses.Any(c => c.CalculateGrades && Get(c, StandardMeasure.Volume).IsAboveZero));
            }
        }

        public SingleMaterialClassCombinedQuantity this[MaterialClass materialClass]
        {
            get
            {
                // A fraction of 1.0 views the whole of the class's material.
                return new SingleMaterialClassCombinedQuantity(this, materialClass, 1.0);
            }
        }

        public CombinedQuantity this[MaterialClassSubset materialClasses]
        {
            get
            {
                // Copies each table measure for the subset's classes only; with no table the
                // result is an empty CombinedQuantity.
                CombinedQuantity rv = new CombinedQuantity();
                if (family != null)
                {
                    foreach (MaterialMeasure m in family.MaterialMeasures)
                    {
                        foreach (MaterialClass mc in materialClasses)
                        {
                            rv.Set(mc, Get(mc, m));
                        }
                    }
                }
                return rv;
            }
        }

        public Quantity this[string measureName]
        {
            get
            {
                // Returns null here, unlike this[Measure], which returns a zero quantity when
                // there is no table.
                if (family == null)
                {
                    return null;
                }
                var measure = family.MaterialMeasures.FirstOrDefault(m => m.Name == measureName);
                // Calls Get directly, so no background value is applied, unlike the
                // this[MaterialClassSubset, Measure] indexer.
                return this.Get(family.AllMaterials(), measure);
            }
        }

        public Quantity this[string materialClassName, string measureName]
        {
            get
            {
                if (family == null)
                {
                    return null;
                }
                var measure = family.MaterialMeasures.FirstOrDefault(m => m.Name == measureName);
                var materialClass = family.MaterialClasses.FirstOrDefault(m => m.Name == materialClassName);
                // Both names are matched exactly against the table; as with this[string], no
                // background value is applied.
                return Get(materialClass, measure);
            }
        }

        public Quantity TotalVolume
        {
            get
            {
                return this[StandardMeasure.Volume];
            }
        }

        public Quantity TotalMass
        {
            get
            {
                return this[StandardMeasure.Mass];
            }
        }

        public Quantity TotalLength
        {
            get
            {
                return this[StandardMeasure.Length];
            }
        }

        public bool HasVolume
        {
            get
            {
                return TotalVolume.IsAboveZero;
            }
        }

        public bool HasVolumeApproximate
        {
            get
            {
                // Compares through Smidgen.Within00005 instead of IsAboveZero as HasVolume does.
                return Smidgen.Within00005.Greater(TotalVolume.Value, 0);
            }
        }

        public bool HasNegativeVolume
        {
            get
            {
                // Plain comparison of the total with no tolerance.
                return TotalVolume.Value < 0;
            }
        }

        public bool HasAnyNegativeValues
        {
            get
            {
                if (values == null)
                {
                    return false;
                }
                // Checks every stored slot, for every class and measure, not only volumes.
                return values.Any(v => v < 0);
            }
        }

        public Quantity Get(MaterialClass materialClass, Measure measure)
        {
            if (family == null || values == null)
            {
                return Quantity.Zero(measure);
            }
            // Unweighted measures are read straight from their slot; a stored zero gives
            // Quantity.Zero rather than FromAggregate.
            if (measure.WeightBy == WeightingType.None)
            {
                double value = family.Get(values, materialClass, measure);
                if (value != 0)
                {
                    return Quantity.FromAggregate(value, measure);
                }
                return Quantity.Zero(measure);
            }
            // A class that does not calculate grades has no averaged values, so these read as
            // zero.
            if (!materialClass.CalculateGrades && measure.Aggregation == AggregationType.Average)
            {
                return Quantity.Zero(measure);
            }
            // Mass is the default weight for any WeightBy value the switch does not list.
            MaterialMeasure weightByMeasure = StandardMeasure.Mass;
            switch (measure.WeightBy)
            {
                case WeightingType.Mass:
                    weightByMeasure = StandardMeasure.Mass;
                    break;
                case WeightingType.Volume:
                    weightByMeasure = StandardMeasure.Volume;
                    break;
                case WeightingType.Length:
                    weightByMeasure = StandardMeasure.Length;
                    break;
            }
            double weightedValue = family.Get(values, materialClass, weightByMeasure);
            double totalValue = family.Get(values, materialClass, measure);
            // Zero is returned only when both slots are zero; a class with total 5 and weight 0
            // still goes to FromAveragedWeightedValue.
            if (totalValue != 0 || weightedValue != 0)
            {
                return Quantity.FromAveragedWeightedValue(totalValue, weightedValue, measure);
            }
            return Quantity.Zero(measure);
        }

        /// <summary>
        /// For a measure that is not a Sum, classes that do not calculate grades are left out, and
        /// the rest are combined with the Quantity + operator.
        /// </summary>
        public Quantity Get(MaterialClass[] materialClasses, Measure measure)
        {
            Quantity rv = Quantity.Zero(measure);
            foreach (MaterialClass materialClass in materialClasses)
            {
                if (measure.Aggregation == AggregationType.Sum || materialClass.CalculateGrades)
                {
                    rv += Get(materialClass, measure);
                }
            }
            return rv;
        }

        public Quantity Get(MaterialClassSubset materialClasses, Measure measure)
        {
            Quantity rv = Quantity.Zero(measure);
            // Walks the whole family in table order and keeps only classes the subset's indexer
            // marks as included.
            foreach (MaterialClass materialClass in materialClasses.Family.MaterialClasses)
            {
                if (materialClasses[materialClass])
                {
                    if (measure.Aggregation == AggregationType.Sum || materialClass.CalculateGrades)
                    {
                        rv += Get(materialClass, measure);
                    }
                }
            }
            return rv;
        }

        /// <summary>
        /// Scales every slot, totals and weights alike, so a fraction of 0.25 turns a volume of 40
        /// into 10; a null array stays null and the table is kept.
        /// </summary>
        public ImmutableCombinedQuantity GetFraction(double fraction)
        {
            double[] resultValues = null;
            if (values != null)
            {
                resultValues = new double[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    resultValues[i] = fraction * values[i];
                }
            }
            return new ImmutableCombinedQuantity(family, resultValues);
        }

        public override string ToString()
        {
            List<string> materialClassStrings = new List<string>();
            // With no data the text is the prefix followed by nothing.
            if (family == null || values == null)
            {
                return string.Format("Combined material: {0}", string.Empty);
            }
            foreach (MaterialClass mc in family.MaterialClasses)
            {
                // Volume, mass and length are printed first for each class, then every measure in
                // the table's list.
                materialClassStrings.Add(string.Format("{0}:{1} = {2}", mc.Name, "Volume", values[family.GetMaterialMeasureStorageIndex(mc, StandardMeasure.Volume)]));
                materialClassStrings.Add(string.Format("{0}:{1} = {2}", mc.Name, "Mass", values[family.GetMaterialMeasureStorageIndex(mc, StandardMeasure.Mass)]));
                materialClassStrings.Add(string.Format("{0}:{1} = {2}", mc.Name, "Length", values[family.GetMaterialMeasureStorageIndex(mc, StandardMeasure.Length)]));
                foreach (MaterialMeasure mm in family.MaterialMeasures)
                {
                    materialClassStrings.Add(string.Format("{0}:{1} = {2}", mc.Name, mm.Name, values[family.GetMaterialMeasureStorageIndex(mc, mm)]));
                }
            }
            return string.Format("Combined material: {0}", string.Join(",", materialClassStrings.ToArray()));
        }

        public static ImmutableCombinedQuantity operator +(ImmutableCombinedQuantity lhs, ImmutableCombinedQuantity rhs)
        {
            // The result is returned as a CombinedQuantity and converted back to the immutable
            // type by the return.
            CombinedQuantity result = lhs.AsCombinedQuantity();
            result.Add(rhs);
            return result;
        }

        public static ImmutableCombinedQuantity operator +(ImmutableCombinedQuantity lhs, CombinedQuantity rhs)
        {
            CombinedQuantity result = lhs.AsCombinedQuantity();
            result.Add(rhs);
            return result;
        }

        public static ImmutableCombinedQuantity operator -(ImmutableCombinedQuantity lhs, ImmutableCombinedQuantity rhs)
        {
            CombinedQuantity result = lhs.AsCombinedQuantity();
            result.Remove(rhs);
            return result;
        }

        public static ImmutableCombinedQuantity operator -(ImmutableCombinedQuantity lhs, SingleMaterialClassCombinedQuantity rhs)
        {
            // A zero fraction returns the left operand itself, not a copy.
            double fraction = rhs.Fraction;
            if (fraction == 0)
            {
                return lhs;
            }
            double[] rhsValues = rhs.Original.values;
            lhs.family.IsNotNull();
            lhs.values.IsNotNull();
            rhs.Original.IsNotNull();
            rhs.Original.family.IsNotNull();
            rhsValues.IsNotNull();
            double[] values = new double[lhs.values.Length];
            // Works on a copy so lhs keeps its values.
            Array.Copy(lhs.values, values, values.Length);
            // Only the slots that belong to rhs's material class are touched, using lhs's table to
            // find them and the same indices into rhs's array, so both must share one layout.
            Tuple<int, int> range = lhs.family.GetMaterialMeasureStorageRange(rhs.MaterialClass);
            for (int i = range.Item1; i < range.Item2; i++)
            {
                // Subtracts the scaled share: with fraction 0.5, an rhs slot of 20 lowers the
                // matching lhs slot by 10.
                values[i] -= rhsValues[i] * fraction;
            }
            return new ImmutableCombinedQuantity(lhs.family, values);
        }

        public static ImmutableCombinedQuantity operator -(ImmutableCombinedQuantity lhs, CombinedQuantity rhs)
        {
            CombinedQuantity result = lhs.AsCombinedQuantity();
            result.Remove(rhs);
            return result;
        }

        /// <summary>
        /// Keyed by class, each array follows the table's measure order and goes through the
        /// indexer, so background values apply.
        /// </summary>
        private Dictionary<MaterialClass, Quantity[]> GetAllQuantities()
        {
            Dictionary<MaterialClass, Quantity[]> rv = new Dictionary<MaterialClass, Quantity[]>();
            if (family != null)
            {
                foreach (MaterialClass materialClass in family.MaterialClasses)
                {
                    List<Quantity> quantities = new List<Quantity>();
                    foreach (MaterialMeasure measure in family.MaterialMeasures)
                    {
                        quantities.Add(this[materialClass, measure]);
                    }
                    rv[materialClass] = quantities.ToArray();
                }
            }
            return rv;
        }
    }

    public static class ImmutableCombinedQuantityExtensions
    {
        public static ImmutableCombinedQuantity Aggregate(this IEnumerable<ImmutableCombinedQuantity> quantities)
        {
            // An empty sequence gives an empty CombinedQuantity.
            CombinedQuantity existing = new CombinedQuantity();
            foreach (ImmutableCombinedQuantity quantity in quantities)
            {
                existing.Add(quantity);
            }
            return existing;
        }

        public static ImmutableCombinedQuantity AggregateWithFactor(this IEnumerable<ImmutableCombinedQuantity> quantities, Func<MaterialClass, Measure, double> getFactor)
        {
            CombinedQuantity existing = new CombinedQuantity();
            // The factor array is built once from the first element's table and applied to every
            // element; First throws InvalidOperationException on an empty sequence, and the
            // sequence is enumerated twice.
            double[] factors = quantities.First().family.CreateFactors(getFactor);
            foreach (ImmutableCombinedQuantity quantity in quantities)
            {
                existing.Add(quantity, factors);
            }
            return existing;
        }

        /// <summary>
        /// In strict mode any negative class volume throws; otherwise a negative volume is
        /// tolerated when Smidgen.Within00005 treats it as equal to zero.
        /// </summary>
        public static void EnsurePositiveVolumes(this ImmutableCombinedQuantity combinedQuantity, bool strict = true)
        {
            if (combinedQuantity.family != null)
            {
                foreach (var materialClass in combinedQuantity.family.MaterialClasses)
                {
                    // Read through the indexer, so a background value can replace the stored
                    // volume.
                    var volume = combinedQuantity[materialClass, StandardMeasure.Volume];
                    bool isNotPositive = !volume.IsZeroOrAbove;
                    bool isWithinSmidgen = Smidgen.Within00005.Equals(volume.Value, 0);
                    if (isNotPositive)
                    {
                        if (strict || !isWithinSmidgen)
                        {
                            throw new NegativeVolumeException(materialClass, volume);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same check as above but for the one class of a single-class view, skipped when the
        /// view's original has no table.
        /// </summary>
        public static void EnsurePositiveVolumes(this SingleMaterialClassCombinedQuantity combinedQuantity, bool strict = true)
        {
            if (combinedQuantity.Original.family != null)
            {
                var volume = combinedQuantity[StandardMeasure.Volume];
                bool isNotPositive = !volume.IsZeroOrAbove;
                bool isWithinSmidgen = Smidgen.Within00005.Equals(volume.Value, 0);
                if (isNotPositive)
                {
                    if (strict || !isWithinSmidgen)
                    {
                        throw new NegativeVolumeException(combinedQuantity.MaterialClass, volume);
                    }
                }
            }
        }

        /// <summary>
        /// Same check for the swollen single-class view, guarded by its Family property instead of
        /// an original's table.
        /// </summary>
        public static void EnsurePositiveVolumes(this SwollenSingleMaterialClassCombinedQuantity combinedQuantity, bool strict = true)
        {
            if (combinedQuantity.Family != null)
            {
                var volume = combinedQuantity[StandardMeasure.Volume];
                bool isNotPositive = !volume.IsZeroOrAbove;
                bool isWithinSmidgen = Smidgen.Within00005.Equals(volume.Value, 0);
                if (isNotPositive)
                {
                    if (strict || !isWithinSmidgen)
                    {
                        throw new NegativeVolumeException(combinedQuantity.MaterialClass, volume);
                    }
                }
            }
        }
    }
}
