/*
 * Measure subtype for material attributes. Its public constructor forwards name, aggregation and
 * weighting to Measure, which also creates the measure's Zero quantity.
 */
using System;

namespace MineSched.Results.Types.MaterialTypes
{
    [Serializable]
    public class MaterialMeasure : Measure
    {
        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal MaterialMeasure()
        {
        }

        #endregion

        #region Core

        public MaterialMeasure(string name, AggregationType aggregation, WeightingType weightBy)
            : base(name, aggregation, weightBy)
        {
        }

        #endregion
    }
}
