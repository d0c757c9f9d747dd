/*
 * Combines ILocationInPeriod with a BlockSubset, so an instance exposes a Period, a Location and a
 * BlockSubset.
 */
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod
{
    public interface IBlockSubsetInPeriod : ILocationInPeriod, IPlaceOfWorkInPeriod
    {
        BlockSubset BlockSubset { get; }
    }
}
