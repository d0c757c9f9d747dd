/*
 * A block that receives fill. Its location and group are derived from its subset on each read: the
 * subset's containing location cast to FillLocation, and the subset's legacy name.
 */
using System;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.Types.LocationTypes.BlockTypes
{
    [Serializable]
    public class FillBlock : Block
    {
        #region Core properties

        public FillLocation FillLocation
        {
            get { 
                // Requires a subset whose containing location is a FillLocation. A null subset
                // throws NullReferenceException, and any other location type throws
                // InvalidCastException.
                return (FillLocation) Subset.ContainingLocation;
            }
        }

        public string Group
        {
            get {
                // Without a subset the group is an empty string rather than null.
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
        internal FillBlock()
        {
        }

        #endregion

        #region Core

        public FillBlock(BlockSubset subset, int number, double volume, double xCentre, double yCentre, double zCentre,
                         double xSize, double ySize, double zSize)
            : base(subset, number, volume, xCentre, yCentre, zCentre, xSize, ySize, zSize)
        {
        }

        public override string ToString()
        {
            // Formats as location, dot, number, so location text L and number 7 give "L.7". It
            // reads FillLocation, so the same subset precondition applies.
            return string.Format("{0}.{1}", FillLocation, Number);
        }

        #endregion
    }
}
