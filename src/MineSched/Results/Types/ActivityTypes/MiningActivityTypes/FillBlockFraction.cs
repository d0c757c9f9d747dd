using System;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.Types.ActivityTypes.MiningActivityTypes
{
    /// <summary>
    /// The fraction of a fill block completed in a period by a resource.
    /// </summary>
    [Serializable]
    public class FillBlockFraction : BlockFraction
    {
        public FillBlock FillBlock { get; internal set; }

        #region Reflection

        /// <summary>
        /// Reflection constructor: only called reflectively &aring; la MiniSchedPersistence
        /// </summary>
        [Reflection]
        internal FillBlockFraction()
        {
        }

        #endregion
        #region Core

        /// <summary>
        /// Constructor intended for public user code.
        /// </summary>
        public FillBlockFraction(Period period, FillBlock fillBlock, Resource resource, double fractionComplete)
            : base(period, fillBlock, resource, fractionComplete)
        {
            // Keeps the typed FillBlock alongside the base class's general block reference.
            FillBlock = fillBlock;
        }

        #endregion Core
    }
}
