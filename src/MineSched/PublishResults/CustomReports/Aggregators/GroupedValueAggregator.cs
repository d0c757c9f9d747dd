/*
 * Accumulates material movements, or ancillary activity work, under group keys so that per-key,
 * overall and key-filtered figures can be read back later. The movement aggregators take their row
 * filter through SetFilter and then receive rows one at a time through Add. For the add/subtract
 * variants the filter also decides which containers a movement lands in. Their reads compute a net
 * each time: added with-swell plus added no-swell, minus subtracted with-swell and subtracted
 * no-swell. The cumulative variant adds a filtered starting balance and runs totals along a
 * caller-supplied key sequence, while the non-cumulative one reports each key alone; the ancillary
 * work aggregator instead sums plain doubles per key and overall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.PublishResults.CustomReports.Aggregators
{
    /// <summary>
    /// The internal constructor limits subclasses to this assembly; every implementation receives
    /// rows through Add together with the key they belong to.
    /// </summary>
    public abstract class GroupedValueAggregator<TGroupKey>
    {
        internal GroupedValueAggregator()
        {
        }

        public abstract void Add(TGroupKey groupKey, MaterialMovement movement);
    }

    public abstract class AddAndSubtractGroupedValueAggregator<TGroupKey> : GroupedValueAggregator<TGroupKey>
    {
        /// <summary>
        /// Each container stores raw movements, and swell is chosen only when reading: with-swell
        /// containers are read through TotalWithSwell or GetSubtotalWithSwell, no-swell ones
        /// through TotalNoSwell or GetSubtotalNoSwell.
        /// </summary>
        protected readonly GroupedMaterialMovementContainer<TGroupKey> addedWithSwellByKey;
        protected readonly GroupedMaterialMovementContainer<TGroupKey> addedNoSwellByKey;

        protected readonly GroupedMaterialMovementContainer<TGroupKey> subtractedWithSwellByKey;
        protected readonly GroupedMaterialMovementContainer<TGroupKey> subtractedNoSwellByKey;

        /// <summary>
        /// Set by the subclasses' SetFilter and called by Add with no null check, so it must be set
        /// before the first row arrives.
        /// </summary>
        protected Func<TGroupKey, MaterialMovement, HowToIncludeRow> IncludeRowPredicate;

        /// <summary>
        /// All four containers share one key transformer, so every container groups keys the same
        /// way.
        /// </summary>
        internal AddAndSubtractGroupedValueAggregator(IGroupKeyTransformer<TGroupKey> keyTransformer)
        {
            addedWithSwellByKey = new GroupedMaterialMovementContainer<TGroupKey>(keyTransformer);
            addedNoSwellByKey = new GroupedMaterialMovementContainer<TGroupKey>(keyTransformer);

            subtractedWithSwellByKey = new GroupedMaterialMovementContainer<TGroupKey>(keyTransformer);
            subtractedNoSwellByKey = new GroupedMaterialMovementContainer<TGroupKey>(keyTransformer);
        }

        /// <summary>
        /// Subclasses define the per-key value, the overall total and the key-filtered total, each
        /// as a net of the four containers.
        /// </summary>
        internal abstract ImmutableCombinedQuantity GetCombinedQuantityValue(TGroupKey key);

        internal abstract ImmutableCombinedQuantity GetCombinedQuantityTotal();

        internal abstract ImmutableCombinedQuantity GetCombinedQuantityTotal(Func<TGroupKey, bool> keyFilter);

        public override void Add(TGroupKey groupKey, MaterialMovement movement)
        {
            // AddWithSwellAndRemoveNoSwell puts the same movement in the added with-swell and
            // subtracted no-swell containers, so its net contribution is its swelled quantity
            // minus its unswelled one. A result matched by no case drops the row.
            switch (IncludeRowPredicate(groupKey ,movement))
            {
                case HowToIncludeRow.AddWithSwell:
                    addedWithSwellByKey.Add(groupKey, movement);
                    break;
                case HowToIncludeRow.AddNoSwell:
                    addedNoSwellByKey.Add(groupKey, movement);
                    break;
                case HowToIncludeRow.AddWithSwellAndRemoveNoSwell:
                    addedWithSwellByKey.Add(groupKey, movement);
                    subtractedNoSwellByKey.Add(groupKey, movement);
                    break;
                case HowToIncludeRow.RemoveNoSwell:
                    subtractedNoSwellByKey.Add(groupKey, movement);
                    break;
            }
        }
    }

    /// <summary>
    /// Sums completed ancillary work as doubles, per key and in one running total; unlike the
    /// movement aggregators, it receives its filter once, in the constructor.
    /// </summary>
    public class AncillaryActivityWorkAggregator<TGroupKey>
    {
        private readonly Func<TGroupKey, ActivityType, MiningLocation, string, AncillaryActivityResource, bool>
            IncludeRowPredicate;

        /// <summary>
        /// Holds an entry only for keys that passed the filter at least once, which is what the
        /// null results of the GetTotal overloads test for.
        /// </summary>
        private Dictionary<TGroupKey, double> totalByKey = new Dictionary<TGroupKey, double>();
        private double total = 0;

        public AncillaryActivityWorkAggregator(
            Func<TGroupKey, ActivityType, MiningLocation, string, AncillaryActivityResource, bool> includeRowPredicate)
        {
            IncludeRowPredicate = includeRowPredicate;
        }

        public void Add(TGroupKey groupKey, Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork work)
        {
            // Location-level work has no group, so null fills the group slot of the filter.
            if (IncludeRowPredicate(groupKey, work.Activity, work.Location, null, work.Resource))
            {
                Add(groupKey, work.WorkCompleted);
            }
        }

        public void Add(TGroupKey groupKey, Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork work)
        {
            // Group-level work passes its group name, and its AncillaryActivity stands in the
            // activity slot of the filter.
            if (IncludeRowPredicate(groupKey, work.AncillaryActivity, work.Location, work.Group, work.Resource))
            {
                Add(groupKey, work.WorkCompleted);
            }
        }

        public decimal? GetTotal()
        {
            // Returns null until some work has been accepted, even though total starts at zero, so
            // an empty aggregator reads as no value rather than 0. The double-to-decimal cast
            // throws OverflowException if the sum is NaN, infinite or outside decimal range.
            return totalByKey.Count > 0 ? (decimal?) total : null;
        }

        public decimal? GetTotal(Func<TGroupKey, bool> keyFilter)
        {
            // Once any key exists, the result is never null, and it is 0 when no key passes
            // keyFilter. Example: after accepted work of 2.5 for A and 1.5 for B, a filter
            // accepting only B returns 1.5.
            if (totalByKey.Any())
            {
                return (decimal?) totalByKey.Where(pair => keyFilter(pair.Key)).Sum(pair => pair.Value);
            }

            return null;
        }

        public decimal? GetTotal(TGroupKey key)
        {
            double value;
            // Null for a key that never received accepted work.
            return totalByKey.TryGetValue(key, out value) ? (decimal?) value : null;
        }

        private void Add(TGroupKey groupKey, double work)
        {
            // The overall total and the key's entry are updated together, so total tracks the sum
            // of all per-key values.
            total += work;

            // Seeds a missing key with zero so that the += below does not throw
            // KeyNotFoundException.
            if (!totalByKey.ContainsKey(groupKey))
                totalByKey[groupKey] = 0.0;

            totalByKey[groupKey] += work;
        }
    }

    /// <summary>
    /// Keeps every accepted movement in one grouped container and exposes the locations, blocks,
    /// resources, material classes and polygon or solid names behind each key, without netting any
    /// quantities.
    /// </summary>
    public class SimpleGroupedValueAggregator<TGroupKey> : GroupedValueAggregator<TGroupKey>, ILocationsProvider<TGroupKey>, IMiningBlocksProvider<TGroupKey>, IResourcesProvider<TGroupKey>, IMaterialClassesProvider<TGroupKey>, IPolygonOrSolidProvider<TGroupKey>
    {
        private readonly GroupedMaterialMovementContainer<TGroupKey> grouped;
        /// <summary>
        /// Installed by SetFilter and invoked by Add without a check, so SetFilter has to run
        /// before any row is added.
        /// </summary>
        private Func<TGroupKey, MaterialMovement, bool> IncludeRowPredicate;

        public SimpleGroupedValueAggregator(IGroupKeyTransformer<TGroupKey> keyTransformer)
        {
            grouped = new GroupedMaterialMovementContainer<TGroupKey>(keyTransformer);
        }

        public void SetFilter(Func<TGroupKey, MaterialMovement, bool> newIncludeRowPredicate)
        {
            // Replacing the filter affects only rows added afterwards; rows already stored stay in
            // the container.
            IncludeRowPredicate = newIncludeRowPredicate;
        }

        public override void Add(TGroupKey groupKey, MaterialMovement movement)
        {
            if (IncludeRowPredicate(groupKey, movement))
            {
                grouped.Add(groupKey, movement);
            }
        }

        public IEnumerable<Location> GetLocations(TGroupKey key)
        {
            return grouped.GetMovementContainer(key).Sources;
        }

        public IEnumerable<Location> GetAllLocations()
        {
            // The all-key results come from the container's own total rather than from a union of
            // the per-key results.
            return grouped.TotalContainer.Sources;
        }

        public IEnumerable<Location> GetLocations(Func<TGroupKey, bool> keyFilter)
        {
            // Concatenates each matching key's sources in the order of grouped.Keys and copies
            // them into an array. Nothing is de-duplicated, so a location used under several keys
            // appears once per key.
            return grouped.Keys.Where(keyFilter).SelectMany(key => grouped.GetMovementContainer(key).Sources).ToArray();
        }

        public IEnumerable<MiningBlock> GetMiningBlocks(TGroupKey key)
        {
            return grouped.GetMovementContainer(key).MiningBlocks;
        }

        public IEnumerable<MiningBlock> GetAllBlocks()
        {
            return grouped.TotalContainer.MiningBlocks;
        }

        public IEnumerable<MaterialClass> GetMaterialClasses(TGroupKey key)
        {
            // Distinct lists each material class once per key, however many movements carry it.
            return grouped.GetMovementContainer(key).Movement.Select(m => m.MaterialClass).Distinct();
        }

        public IEnumerable<Resource> GetResources(TGroupKey key)
        {
            return grouped.GetMovementContainer(key).Resources;
        }

        public IEnumerable<Resource> GetAllResources()
        {
            return grouped.TotalContainer.Resources;
        }

        public IEnumerable<Tuple<MiningLocation, string>> GetPolygonOrSolidNames(TGroupKey key)
        {
            // Pairs each block's mining location with its subset's LegacyName. Distinct uses
            // Tuple's component-wise equality, so blocks sharing both location and name yield one
            // pair.
            return grouped.GetMovementContainer(key)
                .MiningBlocks
                .Select(b => Tuple.Create(b.MiningLocation, b.Subset.LegacyName)).Distinct();
        }
    }

    /// <summary>
    /// Reports running balances: a key's value is the starting balance plus the net of every key up
    /// to and including it in the sequence from groupKeys.
    /// </summary>
    public class CumulativeGroupedValueAggregator<TGroupKey> : AddAndSubtractGroupedValueAggregator<TGroupKey>
    {
        /// <summary>
        /// Given a key, yields the ordered keys to accumulate over.
        /// </summary>
        private readonly Func<TGroupKey, IEnumerable<TGroupKey>> groupKeys;
        private Func<Stockpile, bool> IncludeForStartingBalance;
        /// <summary>
        /// Built up only by AddStartingBalance and read by every query.
        /// </summary>
        private CombinedQuantity startingBalance = new CombinedQuantity();

        public CumulativeGroupedValueAggregator(Func<TGroupKey, IEnumerable<TGroupKey>> groupSequence,
            IGroupKeyTransformer<TGroupKey> keyTransformer) : base(keyTransformer)
        {
            groupKeys = groupSequence;
        }

        public void SetFilter(
            Func<TGroupKey, MaterialMovement, HowToIncludeRow> newIncludeRowPredicate,
            Func<Stockpile, bool> newIncludeForStartingBalance)
        {
            IncludeRowPredicate = newIncludeRowPredicate;
            // The stockpile filter governs AddStartingBalance and is called there unchecked, so
            // this must run before starting balances are added.
            IncludeForStartingBalance = newIncludeForStartingBalance;
        }

        internal ImmutableCombinedQuantity StartingBalance
        {
            get { return startingBalance; }
        }

        internal override ImmutableCombinedQuantity GetCombinedQuantityTotal()
        {
            var result = startingBalance.Clone();
            // The overall total ignores the key sequence: it is the starting balance plus the net
            // of every key in all four containers.
            result.Add(addedWithSwellByKey.TotalWithSwell);
            result.Add(addedNoSwellByKey.TotalNoSwell);
            result.Remove(subtractedWithSwellByKey.TotalWithSwell);
            result.Remove(subtractedNoSwellByKey.TotalNoSwell);
            return result;
        }

        internal override ImmutableCombinedQuantity GetCombinedQuantityTotal(Func<TGroupKey, bool> keyFilter)
        {
            var result = startingBalance.Clone();
            // The starting balance is included whatever keyFilter accepts; only the per-key nets
            // are filtered.
            result.Add(
                addedWithSwellByKey.Keys.Where(keyFilter)
                    .Select(key => addedWithSwellByKey.GetSubtotalWithSwell(key))
                    .Aggregate());
            result.Add(
                addedNoSwellByKey.Keys.Where(keyFilter)
                    .Select(key => addedNoSwellByKey.GetSubtotalNoSwell(key))
                    .Aggregate());
            result.Remove(
                subtractedWithSwellByKey.Keys.Where(keyFilter)
                    .Select(key => subtractedWithSwellByKey.GetSubtotalWithSwell(key))
                    .Aggregate());
            result.Remove(
                subtractedNoSwellByKey.Keys.Where(keyFilter)
                    .Select(key => subtractedNoSwellByKey.GetSubtotalNoSwell(key))
                    .Aggregate());

            return result;
        }

        internal override ImmutableCombinedQuantity GetCombinedQuantityValue(TGroupKey key)
        {
            var result = new CombinedQuantity();
            result.Add(startingBalance);
            // Walks the sequence in order, adding each key's net, and stops after the requested
            // key. Example: for a sequence P1, P2, P3 and key P2, the result is starting balance +
            // net(P1) + net(P2). If the key never appears, every key in the sequence is summed.
            foreach (var k in groupKeys(key))
            {
                result.Add(addedWithSwellByKey.GetSubtotalWithSwell(k));
                result.Add(addedNoSwellByKey.GetSubtotalNoSwell(k));
                result.Remove(subtractedWithSwellByKey.GetSubtotalWithSwell(k));
                result.Remove(subtractedNoSwellByKey.GetSubtotalNoSwell(k));

                if (k.Equals(key))
                {
                    break;
                }
            }

            return result;
        }

        public void AddStartingBalance(Stockpile stockpile, ImmutableCombinedQuantity balance)
        {
            // Balances for stockpiles rejected by the filter are ignored.
            if (IncludeForStartingBalance(stockpile))
            {
                startingBalance.Add(balance);
            }
        }
    }

    /// <summary>
    /// Reports each key's net on its own, with no starting balance and no running sum.
    /// </summary>
    public class NonCumulativeGroupedValueAggregator<TGroupKey> : AddAndSubtractGroupedValueAggregator<TGroupKey>
    {
        public NonCumulativeGroupedValueAggregator(IGroupKeyTransformer<TGroupKey> keyTransformer) : base(keyTransformer)
        {
        }

        public void SetFilter(Func<TGroupKey, MaterialMovement, HowToIncludeRow> newIncludeRowPredicate)
        {
            IncludeRowPredicate = newIncludeRowPredicate;
        }

        internal override ImmutableCombinedQuantity GetCombinedQuantityTotal()
        {
            // The net across all keys: both added containers, minus both subtracted containers.
            var result = new CombinedQuantity();
            result.Add(addedWithSwellByKey.TotalWithSwell);
            result.Add(addedNoSwellByKey.TotalNoSwell);

            result.Remove(subtractedWithSwellByKey.TotalWithSwell);
            result.Remove(subtractedNoSwellByKey.TotalNoSwell);

            return result;
        }

        internal override ImmutableCombinedQuantity GetCombinedQuantityTotal(Func<TGroupKey, bool> keyFilter)
        {
            var result = new CombinedQuantity();

            // Addition
            result.Add(
                addedWithSwellByKey.Keys.Where(keyFilter)
                    .Select(key => addedWithSwellByKey.GetSubtotalWithSwell(key))
                    .Aggregate());
            result.Add(
                addedNoSwellByKey.Keys.Where(keyFilter)
                    .Select(key => addedNoSwellByKey.GetSubtotalNoSwell(key))
                    .Aggregate());

            // Subtraction
            result.Remove(
                subtractedWithSwellByKey.Keys.Where(keyFilter)
                    .Select(key => subtractedWithSwellByKey.GetSubtotalWithSwell(key))
                    .Aggregate());
            result.Remove(
                subtractedNoSwellByKey.Keys.Where(keyFilter)
                    .Select(key => subtractedNoSwellByKey.GetSubtotalNoSwell(key))
                    .Aggregate());
            return result;
        }

        internal override ImmutableCombinedQuantity GetCombinedQuantityValue(TGroupKey key)
        {
            var result = new CombinedQuantity();
            // Only the requested key contributes. Example: if P2 has 100 added with swell and 30
            // subtracted without swell, its value is 70, whatever P1 held.
            result.Add(addedWithSwellByKey.GetSubtotalWithSwell(key));
            result.Add(addedNoSwellByKey.GetSubtotalNoSwell(key));
            result.Remove(subtractedWithSwellByKey.GetSubtotalWithSwell(key));
            result.Remove(subtractedNoSwellByKey.GetSubtotalNoSwell(key));
            return result;
        }
    }
}
