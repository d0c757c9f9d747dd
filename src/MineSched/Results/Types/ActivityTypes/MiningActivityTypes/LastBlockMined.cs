/*
 * Pairs a period with the mining block recorded as last mined in it; values come from the public
 * constructor, or are left null by the internal one.
 */
#region Namespace Imports

using MineSched.Results.Types.LocationTypes.BlockTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes.MiningActivityTypes
{
    [Serializable]
    public class LastBlockMined
    {
        public Period Period
        {
            get;
            internal set;
        }
        public MiningBlock Block
        {
            get;
            internal set;
        }

        public LastBlockMined(
            Period period,
            MiningBlock block)
        {
            Period = period;
            Block = block;
        }

        internal LastBlockMined()
        {

        }
    }
}
