/*
 * Assigns a numeric user parameter value to a mining location, with a DateEffective timestamp. The
 * public constructor stores all four values as given, without validation. The reflection
 * constructor leaves them unset for persistence to fill.
 */
namespace MineSched.Results.Types.LocationTypes
{
    using System;
    using MineSched.Results.Types.MaterialTypes;

    [Serializable]
    public class MiningLocationNumericUserParameterValue
    {
        public MiningLocation MiningLocation { get; internal set; }
        public NumericUserParameter NumericUserParameter { get; internal set; }
        public double Value { get; internal set; }
        /// <summary>
        /// DateTime is a value type, so an instance from the reflection constructor holds
        /// DateTime.MinValue until set.
        /// </summary>
        public System.DateTime DateEffective { get; internal set; }

        /// <summary>
        /// Constructor intended for public user code
        /// </summary>>
        public MiningLocationNumericUserParameterValue(
            MiningLocation miningLocation,
            NumericUserParameter numericUserParameter,
            double value,
            System.DateTime dateEffective)
        {
            this.MiningLocation = miningLocation;
            this.NumericUserParameter = numericUserParameter;
            this.Value = value;
            this.DateEffective = dateEffective;
        }
        
        /// <summary>
        /// Reflection constructor: only called reflectively &aring; la MiniSchedPersistence
        /// </summary>
        [Reflection]
        internal MiningLocationNumericUserParameterValue()
        {
        }
    }
}
