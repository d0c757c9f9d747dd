/*
 * Pairs a block subset in a period with its triangle mesh, and is itself the Place it reports. The
 * constructors differ only in where the location comes from. It is either given directly, copied
 * from another IBlockSubsetInPeriod, or taken as the containing location of the block subset or of
 * a block's subset.
 */
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Maths;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry
{
    public class BlockSubsetAndMesh : IBlockSubsetInPeriod, IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>
    {
        public Period Period { get; private set; }
        public Location Location { get; private set; }
        public BlockSubset BlockSubset { get; private set; }

        /// <summary>
        /// Returns this object, so consumers reading Place get the same period, location and
        /// subset.
        /// </summary>
        public IBlockSubsetInPeriod Place
        {
            get { return this; }
        }

        public TriangleMesh Mesh { get; private set; }

        public BlockSubsetAndMesh(Period period, Location location, BlockSubset blockSubset, TriangleMesh mesh)
        {
            Period = period;
            Location = location;
            BlockSubset = blockSubset;

            Mesh = mesh;
        }

        public BlockSubsetAndMesh(IBlockSubsetInPeriod bip, TriangleMesh mesh)
        {
            Period = bip.Period;
            Location = bip.Location;
            BlockSubset = bip.BlockSubset;

            Mesh = mesh;
        }

        public BlockSubsetAndMesh(Period period, BlockSubset blockSubset, TriangleMesh mesh)
        {
            Period = period;
            Location = blockSubset.ContainingLocation;
            BlockSubset = blockSubset;

            Mesh = mesh;
        }

        public BlockSubsetAndMesh(Period period, Block block, TriangleMesh mesh)
        {
            Period = period;
            // The block itself is not stored; its subset becomes BlockSubset and that subset's
            // containing location becomes Location.
            Location = block.Subset.ContainingLocation;
            BlockSubset = block.Subset;

            Mesh = mesh;
        }
    }
}
