/*
 * Base for spatial blocks: a number, volume, centre coordinates and extents, all set once through
 * internal setters. The protected constructor also registers each new block in its subset's
 * internal block list, so a block built with a subset appears in that subset's Blocks array.
 */
using System;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.Types.LocationTypes.BlockTypes
{
    [Serializable]
    public abstract class Block
    {
        #region Core properties

        public int Number { get; internal set; }

        public BlockSubset Subset { get; internal set; }

        public double Volume { get; internal set; }

        public double XCentre { get; internal set; }

        public double YCentre { get; internal set; }

        public double ZCentre { get; internal set; }

        public double XSize { get; internal set; }

        public double YSize { get; internal set; }

        public double ZSize { get; internal set; }

        #endregion

        public double RotationBearing
        {
            get
            {
                // A block with no subset reports bearing 0. Otherwise the bearing is the subset's
                // azimuth, read again on every call.
                if (Subset == null)
                {
                    return 0;
                }

                return Subset.Azimuth;
            }
        }

        #region Reflection

        /// <summary>
        /// Reflection constructor - only for persistence and reflection.
        /// </summary>
        [Reflection]
        internal Block()
        {
        }

        #endregion

        #region Core

        protected Block(BlockSubset subset, int number, double volume, double xCentre, double yCentre, double zCentre,
                        double xSize, double ySize, double zSize)
        {
            Subset = subset;
            Number = number;
            Volume = volume;
            XCentre = xCentre;
            YCentre = yCentre;
            ZCentre = zCentre;
            XSize = xSize;
            YSize = ySize;
            ZSize = zSize;
            // Blocks built with a null subset are registered nowhere, and the reflection
            // constructor registers none.
            if (Subset != null)
            {
                // Adds to the live list behind BlockSubset.BlockList, so constructing a block
                // changes the subset as a side effect.
                Subset.BlockList.Add(this);
            }
        }

        public override string ToString()
        {
            // The base text is "Block " plus the number, e.g. "Block 12". FillBlock and
            // MiningBlock replace it with location-based text.
            return string.Concat("Block ", Number);
        }

        #endregion
    }
}
