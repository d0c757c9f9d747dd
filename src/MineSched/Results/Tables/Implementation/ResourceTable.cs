/*
 * Holds resource results in seven separate lists, one per record kind, filled by the writer's Add
 * methods and read through the reader's properties. Single-kind properties wrap one list with
 * AsIndexedEnumerable, while Resources and ResourceCapacities each join a mining list and the
 * matching ancillary list into a new list. The lists are the only state, and no call order is
 * enforced; a combined result holds only what was added before it was read.
 */
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Results.Types.ResourceTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Implementation
{
    /// <summary>
    /// Binary-serialized with the other tables; field names and types are part of the stored
    /// layout.
    /// </summary>
    [System.Serializable]
    internal class ResourceTable :
        IResourceTableReader,
        IResourceTableWriter
    {
        /// <summary>
        /// Feeds both MiningResources and the front of the combined Resources list.
        /// </summary>
        internal List<MiningResource> miningResources
            = new List<MiningResource>();
        /// <summary>
        /// Feeds AncillaryActivityResources and the tail of Resources, placed after every mining
        /// resource.
        /// </summary>
        internal List<AncillaryActivityResource> ancillaryActivityResources
            = new List<AncillaryActivityResource>();
        /// <summary>
        /// Mining and ancillary capacities are kept apart and merged only when ResourceCapacities
        /// is read.
        /// </summary>
        internal List<MiningResourceCapacity> miningResourceCapacities
            = new List<MiningResourceCapacity>();
        internal List<AncillaryActivityResourceCapacity> ancillaryActivityResourceCapacities
            = new List<AncillaryActivityResourceCapacity>();
        internal List<MiningResourceMaximumRate> miningResourceMaximumRates
            = new List<MiningResourceMaximumRate>();
        internal List<MiningResourceWorkingTime> miningResourceWorkingTimes
            = new List<MiningResourceWorkingTime>();
        /// <summary>
        /// Kept separate from miningResourceWorkingTimes; no property joins the two working-time
        /// lists.
        /// </summary>
        internal List<ResourceWorkingTime> resourceWorkingTimes
            = new List<ResourceWorkingTime>();

        /// <summary>
        /// Builds a new list on each read, mining resources first, then ancillary activity
        /// resources.
        /// </summary>
        public IEnumerable<Resource> Resources
        {
            get
            {
                // Two mining resources m1, m2 and one ancillary resource a1 give [m1, m2, a1];
                // with both lists empty the result is an empty list, never null.
                var result = new List<Resource>();
                result.AddRange(miningResources.AsIndexedEnumerable());
                result.AddRange(ancillaryActivityResources.AsIndexedEnumerable());
                // The returned list belongs to the caller, so a later AddMiningResource does not
                // show up in it.
                return result;
            }
        }
        public IEnumerable<MiningResource> MiningResources
            => miningResources.AsIndexedEnumerable();
        public IEnumerable<AncillaryActivityResource> AncillaryActivityResources
            => ancillaryActivityResources.AsIndexedEnumerable();

        /// <summary>
        /// Same pattern as Resources: a fresh list on each read, mining capacities first, then
        /// ancillary ones.
        /// </summary>
        public IEnumerable<ResourceCapacity> ResourceCapacities
        {
            get
            {
                var result = new List<ResourceCapacity>();
                result.AddRange(miningResourceCapacities.AsIndexedEnumerable());
                result.AddRange(ancillaryActivityResourceCapacities.AsIndexedEnumerable());
                return result;
            }
        }
        public IEnumerable<MiningResourceCapacity> MiningResourceCapacities
            => miningResourceCapacities.AsIndexedEnumerable();
        public IEnumerable<AncillaryActivityResourceCapacity> AncillaryActivityResourceCapacities
            => ancillaryActivityResourceCapacities.AsIndexedEnumerable();
        /// <summary>
        /// Maximum rates and working times have no ancillary counterpart, so they are exposed
        /// straight from one list.
        /// </summary>
        public IEnumerable<MiningResourceMaximumRate> MiningResourceMaximumRates
            => miningResourceMaximumRates.AsIndexedEnumerable();
        public IEnumerable<MiningResourceWorkingTime> MiningResourceWorkingTimes
            => miningResourceWorkingTimes.AsIndexedEnumerable();
        public IEnumerable<ResourceWorkingTime> ResourceWorkingTimes
            => resourceWorkingTimes.AsIndexedEnumerable();

        /// <summary>
        /// Adds never check for null or duplicates; each call appends.
        /// </summary>
        public void AddMiningResource(MiningResource value)
            => miningResources.Add(value);
        /// <summary>
        /// A capacity is stored as given; nothing here checks it against the resources already
        /// added.
        /// </summary>
        public void AddMiningResourceCapacity(MiningResourceCapacity value)
            => miningResourceCapacities.Add(value);
        public void AddAncillaryActivityResource(AncillaryActivityResource value)
            => ancillaryActivityResources.Add(value);
        public void AddAncillaryActivityResourceCapacity(AncillaryActivityResourceCapacity value)
            => ancillaryActivityResourceCapacities.Add(value);
        public void AddMiningResourceMaximumRate(MiningResourceMaximumRate value)
            => miningResourceMaximumRates.Add(value);
        public void AddMiningResourceWorkingTime(MiningResourceWorkingTime value)
            => miningResourceWorkingTimes.Add(value);
        /// <summary>
        /// ResourceWorkingTime entries go only to this list, never to miningResourceWorkingTimes.
        /// </summary>
        public void AddResourceWorkingTime(ResourceWorkingTime value)
            => resourceWorkingTimes.Add(value);
    }
}
