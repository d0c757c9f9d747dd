/*
 * Pairs a mining location with a text user parameter and a string value. Unlike the numeric
 * counterpart it has no effective date. Values are kept exactly as passed.
 */
namespace MineSched.Results.Types.LocationTypes
{
    using System;
    using MineSched.Results.Types.MaterialTypes;

    [Serializable]
    public class MiningLocationTextUserParameterValue
    {
        public MiningLocation MiningLocation { get; internal set; }
        public TextUserParameter TextUserParameter { get; internal set; }
        /// <summary>
        /// May be null. Nothing here falls back to the parameter's BackgroundValue.
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Constructor intended for public user code
        /// </summary>>
        public MiningLocationTextUserParameterValue(
            MiningLocation miningLocation,
            TextUserParameter textUserParameter,
            string value)
        {
            this.MiningLocation = miningLocation;
            this.TextUserParameter = textUserParameter;
            this.Value = value;
        }
        
        /// <summary>
        /// Reflection constructor: only called reflectively &aring; la MiniSchedPersistence
        /// </summary>
        [Reflection]
        internal MiningLocationTextUserParameterValue()
        {
        }
    }
}
