/*
 * Stores a mix of material as one flat array of doubles, with one slot per measure for each
 * material class of a MaterialTable. Each class's slots start at the offset given by
 * GetMaterialMeasureStorageRange. Readers go through Get and the indexers, which turn stored
 * values into a Quantity, either as a plain aggregate or as a weighted average over mass, length
 * or volume. Writers such as Add, Remove, Set and SwellVolume first call EnsureMutable, so an
 * array already passed to an ImmutableCombinedQuantity by AsImmutableCombinedQuantity is replaced
 * by a copy before it changes. With a null family and null values the instance is empty, and Get
 * and this[Measure] read it as zero.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MaterialTypes;
using SerializationException = System.Runtime.Serialization.SerializationException;

namespace MineSched.Results.Helpers.Material
{
    public class CombinedQuantity
    {
        //Fields stored next are for one ImmutableCombinedQuantity and can be shared if immutableCombinedQuantity != null
        internal MaterialTable family;
        /// <summary>
        /// Slot for a measure of a class is the start of that class's storage range plus the
        /// measure's MaterialTableIndex; Set and Add(MaterialClass, Quantity) write each Quantity's
        /// WeightedValue here.
        /// </summary>
        private double[] values;

        [System.NonSerialized]
        internal ImmutableCombinedQuantity immutableCombinedQuantity;
        [System.NonSerialized]
        private object lockObj = new object();

        /// <summary>
        /// Make empty
        /// </summary>
        public CombinedQuantity()
        {
        }

        /// <summary>
        /// Falls back to a fresh store from family when values is null; with both null the instance
        /// stays empty.
        /// </summary>
        internal CombinedQuantity(MaterialTable family, double[] values)
        {
            this.family = family;
            this.values = values ?? family?.CreateMaterialMeasureStore();
        }

        /// <summary>
        /// Builds an instance already tied to an immutable view, so its first write copies values
        /// instead of changing the array the view was given.
        /// </summary>
        internal CombinedQuantity(MaterialTable family, double[] values, ImmutableCombinedQuantity immutableCombinedQuantity)
        {
            this.family = family;
            this.values = values;
            this.immutableCombinedQuantity = immutableCombinedQuantity;
        }

        /// <summary>
        /// Copy-on-write step, done only when a view exists: it detaches the view and replaces
        /// values with an element-by-element copy, so later writes go to the copy and not to the
        /// array the view holds. Without a view it does nothing, so calling it before every write
        /// costs little.
        /// </summary>
        internal void EnsureMutable()
        {
            lock (lockObj)
            {
                if (immutableCombinedQuantity != null)
                {
                    immutableCombinedQuantity = null;
                    if (values != null)
                    {
                        var n = new double[values.Length];
                        for (int i = 0; i < n.Length; i++)
                        {
                            n[i] = values[i];
                        }
                        values = n;
                    }
                }
            }
        }

        /// <summary>
        /// Empty instances map to ImmutableCombinedQuantity.Empty; otherwise one view is built on
        /// first use and returned to every later caller until a write clears it.
        /// </summary>
        public ImmutableCombinedQuantity AsImmutableCombinedQuantity()
        {
            if (family == null || values == null)
                return ImmutableCombinedQuantity.Empty;

            lock (lockObj)
            {
                if (immutableCombinedQuantity == null)
                {
                    immutableCombinedQuantity = new ImmutableCombinedQuantity(family, values);
                }
                return immutableCombinedQuantity;
            }
        }

        /// <summary>
        /// src is dereferenced, so a null CombinedQuantity cannot be converted.
        /// </summary>
        public static implicit operator ImmutableCombinedQuantity(CombinedQuantity src)
        {
            return src.AsImmutableCombinedQuantity();
        }

        public Dictionary<MaterialClass, Quantity[]> AllQuantities => GetAllQuantities();

        /// <summary>
        /// Get's result is passed to OrBackgroundValue with a condition that is true only when the
        /// class calculates grades and has volume above zero; it is a lambda, so the volume is read
        /// only if OrBackgroundValue calls it.
        /// </summary>
        public Quantity this[MaterialClass materialClass, Measure measure]
            => Get(materialClass, measure).OrBackgroundValue(() => materialClass.CalculateGrades && Get(materialClass, StandardMeasure.Volume).IsAboveZero);

        public Quantity this[Measure measure]
        {
            // Totals the measure over every material class of the family; with no family the
            // result is a zero of that measure.
            get { return (family != null) ? this[family.AllMaterials(), measure] : Quantity.Zero(measure); }
        }

        /// <summary>
        /// Works like the single-class indexer, but the condition holds if any class in the subset
        /// calculates grades and has volume above zero.
        /// </summary>
        public Quantity this[MaterialClassSubset materialClasses, Measure measure]
            => Get(materialClasses, measure).OrBackgroundValue(() => materialClasses.Any(c => c.CalculateGrades && Get(c, StandardMeasure.Volume).IsAboveZero));

        /// <summary>
        /// Goes through the immutable view, so it creates and caches that view, and the next write
        /// on this instance copies values.
        /// </summary>
        public SingleMaterialClassCombinedQuantity this[MaterialClass materialClass]
            => AsImmutableCombinedQuantity()[materialClass];

        public CombinedQuantity this[MaterialClassSubset materialClasses]
        {
            get
            {
                // The result gets a new array of the same length, filled only with the subset's
                // slots by CopyMaterialClassValues; with no family it stays empty.
                var result = new CombinedQuantity();
                if (family != null)
                {
                    result.family = family;
                    result.values = new double[values.Length];
                    family.CopyMaterialClassValues(values, result.values, materialClasses);
                }
                return result;
            }
        }

        public Quantity this[string measureName]
        {
            get
            {
                // Returns null, not a zero Quantity, when there is no family.
                if (family == null)
                    return null;

                // Takes the first measure whose name matches exactly.
                MaterialMeasure materialMeasure= family.MaterialMeasures.FirstOrDefault(m => m.Name == measureName);
                return this[family.AllMaterials(), materialMeasure];
            }
        }

        public Quantity this[string materialClassName, string measureName]
        {
            get
            {
                if (family == null)
                    return null;

                MaterialMeasure materialMeasure = family.MaterialMeasures.FirstOrDefault(m => m.Name == measureName);
                // Class lookup, like the measure lookup above, takes the first exact name match.
                MaterialClass materialClass = family.MaterialClasses.FirstOrDefault(m => m.Name == materialClassName);
                return this[materialClass, materialMeasure];
            }
        }
 
        public Quantity TotalVolume => this[StandardMeasure.Volume];
        public Quantity TotalMass => this[StandardMeasure.Mass];
        public Quantity TotalLength => this[StandardMeasure.Length];

        public bool HasVolume => TotalVolume.IsAboveZero;

        /// <summary>
        /// Unlike HasVolume, compares the total volume with zero through the Smidgen.Within00005
        /// tolerance instead of exactly.
        /// </summary>
        public bool HasVolumeApproximate
            => Smidgen.Within00005.Greater(TotalVolume.Value, 0);

        public bool HasNegativeVolume => TotalVolume.WeightedValue < 0;
        /// <summary>
        /// Scans the raw store, so a negative slot in any class or measure counts.
        /// </summary>
        public bool HasAnyNegativeValues
            => values != null && values.Any(v => v < 0);

        /// <summary>
        /// Unweighted measures come straight from the store. Weighted ones pass the stored value
        /// and the class's stored weight to FromAveragedWeightedValue, with mass, length or volume
        /// as the weight according to WeightBy.
        /// </summary>
        public Quantity Get(MaterialClass materialClass, Measure measure)
        {
            if (family == null || values == null)
                return Quantity.Zero(measure);

            if (measure.WeightBy == WeightingType.None)
            {
                return Quantity.FromAggregate(family.Get(values, materialClass, measure), measure);
            }

            // Averages for classes that do not calculate grades are reported as zero instead of
            // being computed.
            if (!materialClass.CalculateGrades && measure.Aggregation == AggregationType.Average)
                return Quantity.Zero(measure);

            // Mass stays the weight for any WeightBy value other than Length or Volume.
            MaterialMeasure weightedBy = StandardMeasure.Mass;

            switch (measure.WeightBy)
            {
                case WeightingType.Mass:
                    weightedBy = StandardMeasure.Mass;
                    break;
                case WeightingType.Length:
                    weightedBy = StandardMeasure.Length;
                    break;
                case WeightingType.Volume:
                    weightedBy = StandardMeasure.Volume;
                    break;
            }

            var weight = family.Get(values, materialClass, weightedBy);
            var agg = family.Get(values, materialClass, measure);
            return Quantity.FromAveragedWeightedValue(agg, weight, measure);
        }

        /// <summary>
        /// Sums per-class results; for any aggregation other than Sum, classes that do not
        /// calculate grades are skipped.
        /// </summary>
        public Quantity Get(MaterialClass[] materialClasses, Measure measure)
        {
            var result = Quantity.Zero(measure);
            foreach (var materialClass in materialClasses)
            {
                if (measure.Aggregation != AggregationType.Sum && !materialClass.CalculateGrades)
                    continue;
                result += Get(materialClass, measure);
            }
            return result;
        }

        /// <summary>
        /// Walks the family's class order and keeps only members of the subset, skipping classes by
        /// the same rule for non-Sum measures as the array overload.
        /// </summary>
        public Quantity Get(MaterialClassSubset materialClasses, Measure measure)
        {
            var result = Quantity.Zero(measure);
            foreach (var materialClass in materialClasses.Family.MaterialClasses)
            {
                if (!materialClasses[materialClass])
                    continue;
                if (measure.Aggregation != AggregationType.Sum && !materialClass.CalculateGrades)
                    continue;
                result += Get(materialClass, measure);
            }
            return result;
        }

        /// <summary>
        /// Scales every slot, weighted sums and weights alike, so the ratio of a weighted sum to
        /// its weight is kept; e.g. fraction 0.5 on [4, 10] gives [2, 5]. If values is null but
        /// family is set, the constructor gives the result a fresh store.
        /// </summary>
        public CombinedQuantity GetFraction(double fraction)
        {
            double[] fractionValues = null;
            if (values != null)
            {
                fractionValues = new double[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    fractionValues[i] = fraction*values[i];
                }
            }
            return new CombinedQuantity(family, fractionValues);
        }

        /// <summary>
        /// Add other to this. Use clones if needed. 
        /// </summary>
        public void Add(CombinedQuantity other)
        {
            // Adds slot by slot, and an empty instance first takes other's family and a zeroed
            // array. The loop runs over other's length, so both must use the same layout.
            if (other.values == null)
                return;
            EnsureMutable();
            if (values == null)
            {
                family = other.family;
                values = new double[other.values.Length];
            }
            for (int i = 0; i < other.values.Length; i++)
            {
                values[i] += other.values[i];
            }
        }

        /// <summary>
        /// Add other to this. Use clones if needed. 
        /// </summary>
        public void Add(SingleMaterialClassCombinedQuantity other)
        {
            if (other.Family == null)
                return;

            // Only the class's slots are added, each scaled by other.Fraction; e.g. Fraction 0.5
            // with a stored volume of 20 adds 10.
            var otherValues = other.Original.values;

            if (otherValues == null)
                return;

            EnsureMutable();

            if (values == null)
            {
                family = other.Family;
                values = new double[otherValues.Length];
            }

            // The range comes from this instance's family, which must therefore match other's
            // layout.
            var range = family.GetMaterialMeasureStorageRange(other.MaterialClass);
            for (var i = range.Item1; i < range.Item2; i++)
            {
                values[i] +=  otherValues[i]*other.Fraction;
            }
        }

        /// <summary>
        /// Add other to this. Use clones if needed. 
        /// </summary>
        internal void Add(CombinedQuantity other, double[] factors)
        {
            // factors is indexed like values, with one multiplier per slot, such as the array
            // AggregateWithFactor builds with CreateFactors.
            if (other.values == null)
                return;
            EnsureMutable();
            if (values == null)
            {
                family = other.family;
                values = new double[other.values.Length];
            }
            for (int i = 0; i < other.values.Length; i++)
            {
                values[i] += other.values[i]*factors[i];
            }
        }

        /// <summary>
        /// Add other to this. Use clones if needed. 
        /// </summary>
        public void Add(SwollenSingleMaterialClassCombinedQuantity other)
        {
            // Adds one class from the underlying source, scaled by its fraction and, for volume
            // and volume-weighted measures, also by SwellFactor; e.g. volume 10, fraction 0.5 and
            // SwellFactor 1.2 add 6, while a mass of 10 adds 5.
            if (other.Family == null)
                return;

            EnsureMutable();

            if (values == null)
            {
                family = other.Family;
                values = other.Family.CreateMaterialMeasureStore();
            }

            var range = family.GetMaterialMeasureStorageRange(other.MaterialClass);
            foreach (var mm in family.MaterialMeasures)
            {
                var index = range.Item1 + mm.MaterialTableIndex;
                var volumeIncrease = (mm == StandardMeasure.Volume || mm.WeightBy == WeightingType.Volume) ? other.SwellFactor : 1;
                values[index] += other.Original.Original.values[index]*other.Original.Fraction * volumeIncrease;
            }
        }

        public void Remove(CombinedQuantity other)
        {
            // Subtracts slot by slot, so an empty instance ends up holding other negated; negative
            // results are kept as they are.
            if (other.values == null)
                return;
            EnsureMutable();
            if (values == null)
            {
                family = other.family;
                values = new double[other.values.Length];
            }
            for (int i = 0; i < other.values.Length; i++)
            {
                values[i] -= other.values[i];
            }
        }

        public void Remove(SingleMaterialClassCombinedQuantity other)
        {
            // Subtracts by adding the result of other.GetFraction(-1).
            Add(other.GetFraction(-1));
        }

        /// <summary>
        /// Not thread safe, since "this" is not ready-only while "destination" may be.
        /// </summary>
        public void MoveFractionTo(double fraction, CombinedQuantity destination)
        {
            // Takes the fraction out of this and puts the same amounts into destination; e.g.
            // fraction 0.25 of a volume of 8 leaves 6 here and adds 2 there.
            var f = GetFraction(fraction);
            Remove(f);
            destination.Add(f);
        }

        public void Set(MaterialClass materialClass, Quantity quantity)
        {
            // Overwrites the slot for the quantity's measure in materialClass with its
            // WeightedValue, after detaching any view and, if this is empty, creating a store from
            // the class's table.
            EnsureMutable();
            EnsureHasValue(materialClass);
            family.Set(values, materialClass, quantity.Units, quantity.WeightedValue);
        }

        public void Add(MaterialClass materialClass, Quantity quantity)
        {
            // Same preparation as Set, but adds the WeightedValue to the slot instead of replacing
            // it.
            EnsureMutable();
            EnsureHasValue(materialClass);
            family.Add(values, materialClass, quantity.Units, quantity.WeightedValue);
        }

        private void EnsureHasValue(MaterialClass materialClass)
        {
            // Runs only on an empty instance, so a non-empty one keeps its family even if
            // materialClass comes from another table.
            if (values == null)
            {
                values = materialClass.MaterialTable.CreateMaterialMeasureStore();
                family = materialClass.MaterialTable;
            }
        }

        internal void CopyFractionTo(double fraction, CombinedQuantity destination)
        {
            // Like MoveFractionTo, but leaves this unchanged.
            var f = GetFraction(fraction);
            destination.Add(f);
        }

        public void Set(CombinedQuantity src)
        {
            // Makes this a copy of src with its own array; an empty src empties this.
            EnsureMutable();
            if (src.values == null)
            {
                values = null;
                family = null;
            }
            else
            {
                family = src.family;
                values = new double[src.values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = src.values[i];
                }
            }
        }

        public CombinedQuantity Clone()
        {
            // The clone gets its own array and the same family reference, and no view is attached;
            // an empty source gives an empty clone.
            var result = new CombinedQuantity();
            if (values != null)
            {
                result.values = new double[values.Length];
                result.family = family;
                for (int i = 0; i < values.Length; i++)
                {
                    result.values[i] = values[i];
                }
            }
            return result;
        }

        internal void SwellVolume(MaterialClass mc, double factor)
        {
            // Multiplies the class's volume and every volume-weighted slot by factor; e.g. factor
            // 1.2 turns volume 10 into 12. A factor of exactly 1 or an empty store skips the work,
            // including the copy in EnsureMutable.
            if (values != null && factor != 1)
            {
                EnsureMutable();
                values[family.GetMaterialMeasureStorageIndex(mc, StandardMeasure.Volume)]*=factor;
                foreach (var mm in family.MaterialMeasures)
                {
                    if (mm.WeightBy == WeightingType.Volume)
                        values[family.GetMaterialMeasureStorageIndex(mc, mm)] *= factor;
                }
            }
        }

        internal void SwellVolume(Dictionary<MaterialClass, double> factors)
        {
            if (values != null)
            {
                // Applies each class's factor in turn; classes missing from the dictionary are
                // left as they are.
                foreach (var kvp in factors)
                {
                    SwellVolume(kvp.Key, kvp.Value);
                }
            }
        }

        public static CombinedQuantity operator +(CombinedQuantity lhs, CombinedQuantity rhs)
        {
            // Each operator works on a clone of lhs, so lhs is left unchanged.
            var result = lhs.Clone();
            result.Add(rhs);
            return result;
        }
        public static CombinedQuantity operator -(CombinedQuantity lhs, CombinedQuantity rhs)
        {
            var result = lhs.Clone();
            result.Remove(rhs);
            return result;
        }

        public static CombinedQuantity operator +(CombinedQuantity lhs, ImmutableCombinedQuantity rhs)
        {
            var result = lhs.Clone();
            result.Add(rhs);
            return result;
        }
        public static CombinedQuantity operator -(CombinedQuantity lhs, ImmutableCombinedQuantity rhs)
        {
            var result = lhs.Clone();
            result.Remove(rhs);
            return result;
        }

        public override string ToString()
        {
            var strList=new List<string>();
            if (family != null)
            {
                // For each class, lists volume, mass and length first, then every measure of the
                // family.
                foreach (MaterialClass mc in family.MaterialClasses)
                {
                    strList.Add(string.Format("{0}:{1} = {2}",mc.Name,"Volume",values[family.GetMaterialMeasureStorageIndex(mc,StandardMeasure.Volume)]));
                    strList.Add(string.Format("{0}:{1} = {2}", mc.Name, "Mass", values[family.GetMaterialMeasureStorageIndex(mc, StandardMeasure.Mass)]));
                    strList.Add(string.Format("{0}:{1} = {2}", mc.Name, "Length", values[family.GetMaterialMeasureStorageIndex(mc, StandardMeasure.Length)]));
                    foreach (MaterialMeasure mm in family.MaterialMeasures)
                    {
                        strList.Add(string.Format("{0}:{1} = {2}", mc.Name, mm.Name, values[family.GetMaterialMeasureStorageIndex(mc, mm)]));
                    }
                }
            }

            return string.Format("Combined material: {0}", string.Join(",",strList.ToArray()));
        }

        private Dictionary<MaterialClass, Quantity[]> GetAllQuantities()
        {
            // Builds one array per class, in the order of family.MaterialMeasures, reading through
            // the two-key indexer so its background-value rule applies; with no family the
            // dictionary is empty.
            var quantities = new Dictionary<MaterialClass, Quantity[]>();
            if (family != null)
            {
                foreach (MaterialClass mc in family.MaterialClasses)
                {
                    var quantity=new List<Quantity>();
                    foreach (MaterialMeasure m in family.MaterialMeasures)
                    {
                        quantity.Add(this[mc,m]);
                    }
                    quantities[mc] = quantity.ToArray();
                }
            }

            return quantities;
        }

        public void AddMany(IEnumerable<System.Tuple<MaterialClass, Quantity[]>> quantities)
        {
            // family and values must already exist, since this method creates neither.
            EnsureMutable();
            var current = new double[family.MaterialMeasures.Length];

            foreach (var q in quantities)
            {
                var mc = q.Item1;
                var range = family.GetMaterialMeasureStorageRange(mc);
                // The buffer is cleared for each tuple and filled by MaterialTableIndex, so a
                // measure given twice keeps only its last value before the buffer is added to the
                // class's range.
                System.Array.Clear(current, 0, current.Length);
                
                // Fill array with weighted Quantity.Values
                foreach (var quantity in q.Item2)
                {
                    current[quantity.Units.MaterialTableIndex] = quantity.WeightedValue;
                }

                // add to values
                for (int i = 0; i < current.Length; i++)
                {
                    values[i + range.Item1] += current[i];
                }
            }
        }

        public void AddManyRemoveSwell(IEnumerable<System.Tuple<MaterialClass, Quantity[], double>> quantities)
        {
            foreach (var q in quantities)
            {
                var mc = q.Item1;
                double swellFactor = q.Item3;

                // Volume and volume-weighted measures are divided by the tuple's swell factor
                // before being added, e.g. factor 1.25 turns volume 10 into 8. Other measures are
                // added unchanged.
                foreach (var quantity in q.Item2)
                {
                    Quantity replacementQuantity;
                    if (quantity.Units == StandardMeasure.Volume || quantity.Units.WeightBy == WeightingType.Volume)
                    {
                        var factor = 1.0;
                        factor = 1 / swellFactor;
                        if (quantity.Units.Aggregation == AggregationType.Sum)
                        {
                            replacementQuantity = Quantity.FromAggregate(quantity.WeightedValue*factor,quantity.Units);
                        }
                        else
                        {
                            // Both the weighted value and the weight are divided, so the average
                            // they give is unchanged.
                            replacementQuantity = Quantity.FromAveragedWeightedValue(quantity.WeightedValue * factor, quantity.Weight * factor, quantity.Units);
                        }
                    }
                    else
                    {
                        replacementQuantity = quantity;
                    }
                    Add(mc, replacementQuantity);
                }

            }
        }
    }
}
