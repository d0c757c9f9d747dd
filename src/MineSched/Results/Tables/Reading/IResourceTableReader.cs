/*
 * Resource results as sequences: general, mining and ancillary activity resources, their
 * capacities, working times, and maximum rates for mining resources. The reader has general
 * Resources and ResourceCapacities, and the resource writer has no add method for either.
 */
using MineSched.Results.Types.ResourceTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Reading
{
    public interface IResourceTableReader
    {
        IEnumerable<Resource> Resources { get; }

        IEnumerable<MiningResource> MiningResources { get; }

        IEnumerable<AncillaryActivityResource> AncillaryActivityResources { get; }

        IEnumerable<ResourceCapacity> ResourceCapacities { get; }

        IEnumerable<MiningResourceCapacity> MiningResourceCapacities { get; }

        IEnumerable<AncillaryActivityResourceCapacity> AncillaryActivityResourceCapacities { get; }

        IEnumerable<MiningResourceMaximumRate> MiningResourceMaximumRates { get; }

        IEnumerable<MiningResourceWorkingTime> MiningResourceWorkingTimes { get; }

        IEnumerable<ResourceWorkingTime> ResourceWorkingTimes { get; }
    }
}
