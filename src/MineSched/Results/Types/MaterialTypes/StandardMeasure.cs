/*
 * Provides three shared measures, Mass, Volume and Length, all summed and unweighted, each created
 * once by the static constructor.
 */
using System;

namespace MineSched.Results.Types.MaterialTypes
{
    [Serializable]
    public class StandardMeasure : MaterialMeasure
    {
        /// <summary>
        /// Runs before the type is first used, so these properties are non-null unless reassigned
        /// through their internal setters. MaterialMovement and StartingSockpileBalance compare
        /// against these exact instances by reference.
        /// </summary>
        static StandardMeasure()
        {
            Mass = new StandardMeasure("Mass");
            Volume = new StandardMeasure("Volume");
            Length = new StandardMeasure("Length");
        }

        public static StandardMeasure Mass { get; internal set; }

        public static StandardMeasure Volume { get; internal set; }

        public static StandardMeasure Length { get; internal set; }

        #region Reflection

        internal StandardMeasure(string name)
            : base(name, AggregationType.Sum, WeightingType.None)
        {
        }

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal StandardMeasure()
        {
        }

        #endregion
    }
}
