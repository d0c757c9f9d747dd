/*
 * Records what fraction of a block a resource completed in a period. The constructor that fills
 * the values is protected, so outside the assembly only subclasses can create filled instances.
 * The internal empty constructor leaves references null and FractionComplete zero.
 */
#region Namespace Imports
using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes.MiningActivityTypes
{
    [Serializable]
    public class BlockFraction
    {
        public Period Period
        {
            get;
            internal set;
        }
        public Block Block
        {
            get;
            internal set;
        }
        public Resource Resource
        {
            get;
            internal set;
        }
        public Double FractionComplete
        {
            get;
            internal set;
        }

        protected BlockFraction(
            Period period,
            Block block,
            Resource resource,
            Double fractionComplete)
        {
            Period = period;
            Block = block;
            Resource = resource;
            FractionComplete = fractionComplete;
        }

        internal BlockFraction()
        {

        }
    }
}
