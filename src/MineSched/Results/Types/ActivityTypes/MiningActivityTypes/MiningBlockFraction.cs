/*
 * Records how much of one mining block a resource completed in a period. The public constructor
 * passes all four values to BlockFraction and also keeps the block under its concrete MiningBlock
 * type. The reflection constructor leaves everything unset for persistence to fill.
 */
using System;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.Types.ActivityTypes.MiningActivityTypes
{
    [Serializable]
    public class MiningBlockFraction : BlockFraction
    {
        /// <summary>
        /// Holds the same object given to the base constructor, typed as MiningBlock so callers
        /// need no cast.
        /// </summary>
        public MiningBlock MiningBlock { get; internal set; }

        #region Reflection

        /// <summary>
        /// Reflection constructor: only called reflectively &aring; la MiniSchedPersistence
        /// </summary>
        [Reflection]
        internal MiningBlockFraction()
        {
        }

        #endregion Reflection

        #region Core

        /// <summary>
        /// Constructor intended for public user code.
        /// </summary>
        public MiningBlockFraction(Period period, MiningBlock miningBlock, Resource resource, double fractionComplete)
            : base(period, miningBlock, resource, fractionComplete)
        {
            MiningBlock = miningBlock;
        }

        #endregion Core
    }
}
