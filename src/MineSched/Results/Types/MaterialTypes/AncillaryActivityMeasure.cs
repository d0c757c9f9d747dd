/*
 * A quality measure whose units text becomes its name. It is always aggregated by sum and never
 * weighted.
 */
using System;

namespace MineSched.Results.Types.MaterialTypes
{
    [Serializable]
    public class AncillaryActivityMeasure : Quality
    {
        #region Core

        public AncillaryActivityMeasure(string units)
            : base(units, AggregationType.Sum, WeightingType.None)
        {
        }

        #endregion

        #region Reflection

        [Reflection]
        internal AncillaryActivityMeasure()
        {
        }

        #endregion
    }
}
