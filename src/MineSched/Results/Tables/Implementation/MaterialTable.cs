/*
 * Registers material classes and measures and lays out flat double arrays holding one value per
 * pair of material class and material measure. Every measure goes through AddMeasureCore, which
 * appends it to the measures list and sorts it by runtime type into the material, standard,
 * non-standard and ancillary lists. Array views of these lists are cached and reset to null on
 * each add, so the next read rebuilds them. Once CreateMaterialMeasureStore has run, adding any
 * measure throws, because stores are sized as class count times material measure count and every
 * index depends on that count. Get, Set, Add, the range and the copy helpers all use the same
 * row-major layout.
 */
#region Namespace Imports

using MineSched.Exceptions;
using MineSched.Reflection;
using MineSched.Results.Helpers.Material;
using MineSched.Results.IO;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Results.Types.MaterialTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using AncillaryActivityMeasure = MineSched.Results.Types.MaterialTypes.AncillaryActivityMeasure;

#endregion

namespace MineSched.Results.Tables.Implementation
{
    [Serializable]
    class MaterialTable : IMaterialTableReader, IMaterialTableWriter
    {
        /// <summary>
        /// Material classes in insertion order; each class's MaterialTableIndex equals its position
        /// here, which selects its block in a store.
        /// </summary>
        internal List<MaterialClass>
          materialClasses = new List<MaterialClass>();

        /// <summary>
        /// Every measure added through AddMeasureCore, material or ancillary, in insertion order.
        /// </summary>
        internal List<Measure>
             measures = new List<Measure>();

        /// <summary>
        /// Material measures only; their count is the width of each class's block in a store, and
        /// each one's MaterialTableIndex is its position in this list.
        /// </summary>
        internal List<MaterialMeasure>
            materialMeasures = new List<MaterialMeasure>();

        /// <summary>
        /// StandardMeasure instances among the material measures; together with nonStandardMeasures
        /// it covers every entry of materialMeasures.
        /// </summary>
        internal List<StandardMeasure>
            standardMeasures = new List<StandardMeasure>();

        internal List<MaterialMeasure>
            nonStandardMeasures = new List<MaterialMeasure>();

        /// <summary>
        /// Qualities are also material measures, so each one appears both here and in
        /// materialMeasures.
        /// </summary>
        internal List<Quality>
            qualities = new List<Quality>();

        /// <summary>
        /// Numeric user parameters are also added as material measures and take storage slots.
        /// </summary>
        internal List<NumericUserParameter>
            numericUserParameters = new List<NumericUserParameter>();

        internal List<AncillaryActivityMeasure>
            ancillaryActivityMeasures = new List<AncillaryActivityMeasure>();

        /// <summary>
        /// Text user parameters and user calculations are plain lists; they are not measures and
        /// get no storage index.
        /// </summary>
        internal List<TextUserParameter>
            textUserParameters = new List<TextUserParameter>();

        internal List<UserCalculation>
            userCalculations = new List<UserCalculation>();


        /// <summary>
        /// Cached array views; null means stale. Each is rebuilt on the next read of its property
        /// and reset whenever its list grows.
        /// </summary>
        internal MaterialClass[]
            materialClassesArray = null;

        internal Measure[]
            measuresArray = null;

        internal MaterialMeasure[]
            materialMeasuresArray = null;

        internal StandardMeasure[]
            standardMeasuresArray = null;

        internal MaterialMeasure[]
            nonStandardMeasuresArray = null;

        internal Quality[]
            qualitiesArray = null;

        /// <summary>
        /// Set by CreateMaterialMeasureStore and never cleared here; once true, AddMeasureCore
        /// refuses new measures.
        /// </summary>
        internal bool
            storeCreated = false;

        /// <summary>
        /// Standard measures are added first, so in every new table Volume, Mass and Length take
        /// material measure indexes 0, 1 and 2.
        /// </summary>
        public MaterialTable()
        {
            AddMaterialMeasure(StandardMeasure.Volume);
            AddMaterialMeasure(StandardMeasure.Mass);
            AddMaterialMeasure(StandardMeasure.Length);
        }

        #region MaterialClass
        public MaterialClass[] MaterialClasses
        {
            get
            {
                // Builds the array once and returns the same instance to every caller until the
                // next AddMaterialClass resets it.
                return materialClassesArray =
                    materialClassesArray
                    ?? materialClasses.ToArray();
            }
        }

        #endregion

        #region Measure
        public Measure[] Measures
        {
            get
            {
                return measuresArray =
                    measuresArray
                    ?? measures.ToArray();
            }
        }

        #endregion

        #region MaterialMeasure
        public MaterialMeasure[] MaterialMeasures
        {
            get
            {
                return materialMeasuresArray =
                    materialMeasuresArray
                    ?? materialMeasures.ToArray();
            }
        }

        #endregion

        #region StandardMeasure
        public StandardMeasure[] StandardMeasures
        {
            get
            {
                return standardMeasuresArray =
                    standardMeasuresArray
                    ?? standardMeasures.ToArray();
            }
        }

        #endregion

        #region NonStandardMeasure
        public MaterialMeasure[] NonStandardMeasures
        {
            get
            {
                return nonStandardMeasuresArray =
                    nonStandardMeasuresArray
                    ?? nonStandardMeasures.ToArray();
            }
        }

        #endregion

        #region Quality
        public Quality[] Qualities
        {
            get
            {
                return qualitiesArray =
                    qualitiesArray
                    ?? qualities.ToArray();
            }
        }

        #endregion

        #region UserParameter
        public IEnumerable<NumericUserParameter> NumericUserParameters
        {
            get { return numericUserParameters.AsIndexedEnumerable(); }
        }

        public IEnumerable<TextUserParameter> TextUserParameters
        {
            get { return textUserParameters.AsIndexedEnumerable(); }
        }

        public IEnumerable<UserCalculation> UserCalculations
        {
            get { return userCalculations; }
        }

        #endregion

        #region AncillaryActivityMeasure
        public IEnumerable<AncillaryActivityMeasure> AncillaryActivityMeasures
        {
            get { return ancillaryActivityMeasures.AsIndexedEnumerable(); }
        }

        #endregion

        #region MaterialClass
        public void AddMaterialClass(MaterialClass value)
        {
            // The index is the count before the add, so classes are numbered 0, 1, 2 in order and
            // each owns the block at index times material measure count.
            value.MaterialTableIndex = materialClasses.Count;
            value.MaterialTable = this;
            materialClasses.Add(value);
            materialClassesArray = null;
        }

        #endregion

        #region Quality
        public void AddQuality(Quality value)
        {
            // Registered as a material measure first, so it gets a storage index and joins the
            // measure lists before the quality list.
            AddMaterialMeasure(value);

            qualities.Add(value);
            qualitiesArray = null;
        }

        #endregion

        #region NumericUserParameter
        public void AddNumericUserParameter(NumericUserParameter value)
        {
            AddMaterialMeasure(value);

            numericUserParameters.Add(value);
        }

        #endregion

        #region MaterialMeasure
        void AddMaterialMeasure(MaterialMeasure value)
        {
            // Set before AddMeasureCore appends to materialMeasures, so the index equals the
            // measure's position in that list.
            value.MaterialTableIndex = materialMeasures.Count;
            value.MaterialTable = this;

            AddMeasureCore(value);
        }

        void AddMeasureCore(Measure value)
        {
            // Adding a measure after a store exists would widen each class's block and shift every
            // index, so stores already created would no longer line up; the add is refused
            // instead.
            if (storeCreated)
            {
                throw new InvalidOperationException(
                    string.Format(
                        "You cannot add measures after any " +
                        "CombinedQuantities ahve been created. " +
                        "Trying to add measure {0} to existing measures {1}",
                        value.Name,
                        string.Join(",", measures.Select(m => m.Name))
                        )
                    );
            }

            measures.Add(value);
            measuresArray = null;

            // Sorts the value by runtime type and invalidates each cached array whose list
            // changed.
            var m = value as MaterialMeasure;

            if (m != null)
            {
                materialMeasures.Add(m);
                materialMeasuresArray = null;

                var s = value as StandardMeasure;

                if (s != null)
                {
                    standardMeasures.Add(s);
                    standardMeasuresArray = null;
                }
                else
                {
                    nonStandardMeasures.Add(m);
                    nonStandardMeasuresArray = null;
                }
            }

            // Checked separately from the material-measure test above, so the ancillary list is
            // filled only according to this type test.
            var a = value as AncillaryActivityMeasure;

            if (a != null)
            {
                ancillaryActivityMeasures.Add(a);
            }
        }

        #endregion

        #region TextUserParameter
        public void AddTextUserParameter(TextUserParameter value)
        {
            textUserParameters.Add(value);
        }
        #endregion

        #region UserCalculation
        public void AddUserCalculation(UserCalculation value)
        {
            userCalculations.Add(value);
        }
        #endregion

        #region AncillaryActivityMeasure
        /// <summary>
        /// Goes straight to AddMeasureCore, so unlike AddMaterialMeasure it does not set
        /// MaterialTableIndex or MaterialTable on the value.
        /// </summary>
        public void AddAncillaryActivityMeasure(
            AncillaryActivityMeasure value)
        {
            AddMeasureCore(value);
        }

        #endregion

        /// <summary>
        /// One slot per class and material measure pair: 3 classes and 5 measures give 15 doubles,
        /// all zero. Calling this locks the measure set.
        /// </summary>
        internal Double[] CreateMaterialMeasureStore()
        {
            storeCreated = true;

            return new Double
            [
                    materialClasses.Count
                * materialMeasures.Count
            ];
        }

        /// <summary>
        /// values must be a store laid out by this table, and mc and m must belong to it; the only
        /// check is the array's own bounds check.
        /// </summary>
        internal double Get(
            Double[] values,
            MaterialClass mc,
            Measure m)
        {
            var i = GetMaterialMeasureStorageIndex(mc, m);

            return values[i];
        }

        internal void Set(
            Double[] values,
            MaterialClass mc,
            Measure m,
            Double value)
        {
            var i = GetMaterialMeasureStorageIndex(mc, m);

            values[i] = value;
        }

        internal void Add(
            Double[] values,
            MaterialClass mc,
            Measure m,
            Double value)
        {
            var i = GetMaterialMeasureStorageIndex(mc, m);

            values[i] += value;
        }

        /// <summary>
        /// Half-open range [start, end) of one class's block; with 5 material measures the class at
        /// index 2 spans 10 up to 15.
        /// </summary>
        internal Tuple<int, int> GetMaterialMeasureStorageRange(
            MaterialClass mc)
        {
            return Tuple.Create
                (
                      mc.MaterialTableIndex
                    * materialMeasures.Count,

                    (mc.MaterialTableIndex  + 1)
                    * materialMeasures.Count
                );
        }

        /// <summary>
        /// Row-major layout: class index times material measure count plus measure index. For
        /// example, with 5 measures, class 2 and measure 3 give 2 × 5 + 3 = 13.
        /// </summary>
        internal int GetMaterialMeasureStorageIndex(
            MaterialClass mc,
            Measure m)
        {
            return
                  mc.MaterialTableIndex
                * materialMeasures.Count +
                m.MaterialTableIndex;
        }

        /// <summary>
        /// Copies each listed class's whole block between two stores with the same layout; blocks
        /// of other classes in dest are left unchanged.
        /// </summary>
        internal void CopyMaterialClassValues(
            double[] src,
            double[] dest,
            MaterialClassSubset materials)
        {
            var n = materialMeasures.Count;

            foreach (var mc in materials)
            {
                Array.Copy
                    (
                        src,
                        mc.MaterialTableIndex * n,
                        dest,
                        mc.MaterialTableIndex * n,
                        n
                    );
            }
        }

        internal void CopyMaterialClassValues(
            double[] src,
            double[] dest,
            MaterialClass mc)
        {
            var n = materialMeasures.Count;

            Array.Copy
                (
                    src,
                    mc.MaterialTableIndex * n,
                    dest,
                    mc.MaterialTableIndex * n,
                    n
                );
        }

        /// <summary>
        /// Creates a new store, which locks the measure set, and fills every slot from the callback
        /// in class-then-measure order.
        /// </summary>
        internal Double[] CreateFactors(
            Func<MaterialClass, Measure, Double> getFactors)
        {
            var factors = CreateMaterialMeasureStore();

            foreach (var mc in MaterialClasses)
            {
                foreach (var m in materialMeasures)
                {
                    var i = GetMaterialMeasureStorageIndex(mc, m);

                    factors[i] = getFactors(mc, m);
                }
            }

            return factors;
        }
    }
}
