/*
 * Groups blocks under a named subset of a containing location, with an azimuth and a solid shape
 * built from a polyhedron. The block list starts empty and is filled by the Block constructor
 * through BlockList. Outside callers read a copy through Blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.Types.LocationTypes.SubsetTypes
{
    [Serializable]
    public class BlockSubset
    {
        /// <summary>
        /// The field initialiser runs for both constructors, so even a reflectively created subset
        /// has an empty list, not null.
        /// </summary>
        internal List<Block> blocks = new List<Block>();

        #region Reflection

        [Reflection]
        internal BlockSubset()
        {
            // Called only by reflection
        }

        #endregion

        #region Core

        public BlockSubset(
            string name,
            string legacyName,
            Location containingLocation,
            double azimuth,
            Polyhedron polyhedron)
        {
            Name = name;
            LegacyName = legacyName;
            ContainingLocation = containingLocation;
            Azimuth = azimuth;
            Shape = new SolidShape(polyhedron);
        }

        public string Name { get; internal set; }

        /// <summary>
        /// The only publicly settable member. FillBlock and MiningBlock read it for Group on every
        /// access, so changes show up immediately.
        /// </summary>
        public string LegacyName { get; set; }

        public double Azimuth { get; internal set; }

        public SolidShape Shape { get; internal set; }

        public Location ContainingLocation { get; internal set; }

        public Block[] Blocks
        {
            // Builds a new array on every call. Changes to the array do not touch the subset, and
            // blocks added later are missing from an earlier copy.
            get { return blocks.ToArray(); }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Intended for internal use only - might be removed
        /// in a future version of MineSched!
        /// </summary>
        internal List<Block> BlockList
        {
            // Hands out the live list, not a copy; Block's constructor adds to it directly.
            get { return blocks; }
        }

        #endregion
    }
}
