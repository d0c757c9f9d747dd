namespace MineSched.Results.Types.MaterialTypes
{
    using System;

    /// <summary>
    /// Quality represents a measure of some material attribute. This is intended
    /// to be used to create explicit measures that MiniSched can return in its
    /// material table results. These built-in quality measures include:
    /// StandardMeasureMass, StandardMeasureVolume, StandardMeasureLength and 
    /// various statistics that may be requested in MaterialTableOptions.
    /// 
    /// User provided quality measures may be derived from NumericUserParameter
    /// instances to facilitate the direct comparison of user supplied measures
    /// with MiniSched measures in the MaterialTable results. In addition, a 
    /// custom class may be derived from the Quality class itself if the statistics
    /// which are included in the MaterialTable by default are not acceptable.
    /// To accomplish this, derive a new class from Quality and implement the
    /// ToHashCode, Equals and Format methods.
    /// </summary>
    [Serializable]
    public class Quality : MaterialMeasure
    {
        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal Quality()
        {
        }

        #endregion

        #region Core

        /// <summary>
        /// Name, aggregation and weighting are passed straight through. No validation is done here.
        /// </summary>
        public Quality(string name, AggregationType aggregation, WeightingType weightBy)
            : base(name, aggregation, weightBy)
        {
        }

        #endregion
    }
}
