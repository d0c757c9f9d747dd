/*
 * Adds resource records one per call: mining and ancillary activity resources with their
 * capacities, mining resource maximum rates and working times, and general resource working times.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface IResourceTableWriter
    {
        void AddMiningResource(MiningResource value);

        void AddMiningResourceCapacity(MiningResourceCapacity value);

        void AddAncillaryActivityResource(AncillaryActivityResource value);

        void AddAncillaryActivityResourceCapacity(AncillaryActivityResourceCapacity value);

        void AddMiningResourceMaximumRate(MiningResourceMaximumRate value);

        void AddResourceWorkingTime(ResourceWorkingTime value);

        void AddMiningResourceWorkingTime(MiningResourceWorkingTime value);
    }
}
