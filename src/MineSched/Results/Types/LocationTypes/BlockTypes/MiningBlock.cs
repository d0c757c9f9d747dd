/*
 * A block that is mined. Its location and group are derived from its subset on each read: the
 * subset's containing location cast to MiningLocation, and the subset's legacy name.
 */
using System;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.Types.LocationTypes.BlockTypes
{
    [Serializable]
    public class MiningBlock : Block
    {
        #region Core properties

        public MiningLocation MiningLocation
        {
            // Requires a subset whose containing location is a MiningLocation. A null subset
            // throws NullReferenceException, and another location type throws
            // InvalidCastException.
            get { return (MiningLocation) Subset.ContainingLocation; }
        }
        
        public string Group
        {
            get {
                // Without a subset the group is an empty string, never null.
                if (Subset == null)
                {
                    return string.Empty;
                }

                return Subset.LegacyName; 
            }
        }

        #endregion

        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal MiningBlock()
        {
        }

        #endregion

        #region Core

        public MiningBlock(
            BlockSubset subset,
            int number,
            double volume,
            double xCentre,
            double yCentre,
            double zCentre,
            double xSize,
            double ySize,
            double zSize)
            : base(subset, number, volume, xCentre, yCentre, zCentre, xSize, ySize, zSize)
        {
        }

        public override string ToString()
        {
            // Formats as location, dot, number, e.g. "L.7" for location text L and block 7. It
            // depends on MiningLocation, so it needs a subset too.
            return string.Format("{0}.{1}", MiningLocation, Number);
        }

        #endregion
    }
}
