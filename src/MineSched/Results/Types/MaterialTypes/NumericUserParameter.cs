/*
 * A material measure for a user-supplied number, always aggregated as an average with a
 * caller-chosen weighting, plus a background value.
 */
using System;

namespace MineSched.Results.Types.MaterialTypes
{
    [Serializable]
    public class NumericUserParameter : MaterialMeasure
    {
        public double BackgroundValue { get; internal set; }

        #region Core

        /// <summary>
        /// BackgroundValue is only stored here; nothing in this class applies it to missing data.
        /// </summary>
        public NumericUserParameter(string name, WeightingType weightBy, double backgroundValue)
            : base(name, AggregationType.Average, weightBy)
        {
            BackgroundValue = backgroundValue;
        }

        #endregion
        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal NumericUserParameter()
        {
        }

        #endregion
    }
}
