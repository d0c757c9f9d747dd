/*
 * Immutable record of one consolidated mesh: a block subset's slice for one period, with its
 * location and the volume worked in that period alone. Fields are set only by the constructor.
 */
using MineSched.Maths;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Tables;

namespace MineSched.Logic.Outputs
{
    public class ConsolidatedMesh
    {
        public readonly int Period;
        public readonly TriangleMesh Mesh;
        public readonly Location Location;
        public readonly BlockSubset Subset;
        public readonly double VolumeInThisPeriod;

        public ConsolidatedMesh(int period, TriangleMesh mesh, Location location, BlockSubset subset, double volumeInThisPeriod)
        {
            Period = period;
            Mesh = mesh;
            Location = location;
            Subset = subset;
            VolumeInThisPeriod = volumeInThisPeriod;
        }
    }
}
