/*
 * Holds a factor for one material class at a mining location in one period. The public constructor
 * copies its four arguments unchanged. The internal one leaves the references null and Factor at
 * zero for code in the assembly to set.
 */
#region Namespace Imports
using MineSched.Results.Types.MaterialTypes;
using System;

#endregion

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public class MiningLocationBlockFactor
    {
        public Period Period
        {
            get;
            internal set;
        }
        public MiningLocation MiningLocation
        {
            get;
            internal set;
        }
        public MaterialClass MaterialClass
        {
            get;
            internal set;
        }
        public Double Factor
        {
            get;
            internal set;
        }

        public MiningLocationBlockFactor(
            Period period,
            MiningLocation miningLocation,
            MaterialClass materialClass,
            Double factor)
        {
            this.Period = period;
            this.MiningLocation = miningLocation;
            this.MaterialClass = materialClass;
            this.Factor = factor;
        }

        internal MiningLocationBlockFactor()
        {

        }
    }
}
