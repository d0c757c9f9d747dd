/*
 * Answers how much of a block was completed in a period, as the sum of the FractionComplete values
 * of the block fractions in that period. Two lookups are built lazily from the activity table: one
 * is keyed by period number and block, the other by period number, resource and block. Each lookup
 * pools mining fractions and fill fractions in the same lists. A lookup is built on the first call
 * that needs it and is then reused, so later changes to the results are not seen.
 */
namespace MineSched.Results.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using Results.Tables;
    using Results.Types;
    using Results.Types.ActivityTypes.MiningActivityTypes;
    using Results.Types.LocationTypes;
    using Results.Types.LocationTypes.BlockTypes;
    using Results.Types.ResourceTypes;

    public class BlockFractionsCache
    {
        private readonly IScheduleResultsReader results;
        /// <summary>
        /// Null until the first GetBlockFraction call; the Tuple key compares the period number and
        /// the block by their own equality.
        /// </summary>
        private Dictionary<System.Tuple<int, Block>, List<BlockFraction>> blockFractionLookup;
        private Dictionary<System.Tuple<int, Resource, Block>, List<BlockFraction>> blockFractionResourceLookup;

        public BlockFractionsCache(IScheduleResultsReader results)
        {
            this.results = results;
        }

        public double GetTotalBlockFraction(Period period, Location location, Block block)
        {
            // A key with no entry comes back as an empty array, so the sum is 0; two fractions of
            // 0.25 and 0.5 in the same period give 0.75.
            return GetBlockFraction(period, location, block).Sum(f => f.FractionComplete);
        }

        public double GetTotalBlockFractionResource(Period period, Location location, Block block, Resource resource)
        {
            return GetBlockFractionResource(period, location, block, resource).Sum(f => f.FractionComplete);
        }

        public IEnumerable<BlockFraction> GetBlockFraction(Period period, Location location, Block block)
        {
            EnsureMiningBlockFractionLookup();
            var key = System.Tuple.Create(period.Number, block);
            List<BlockFraction> blockFractions;
            // A miss returns a new empty array, never null, so callers can enumerate and sum
            // without checks.
            return blockFractionLookup.TryGetValue(key, out blockFractions) ? blockFractions : new BlockFraction[0];
        }

        public IEnumerable<BlockFraction> GetBlockFractionResource(Period period, Location location, Block block,
            Resource resource)
        {
            EnsureMiningBlockFractionResourceLookup();
            var key = System.Tuple.Create(period.Number, resource, block);
            List<BlockFraction> blockFractions;
            // The resource is part of the key, so a block mined for two resources in one period
            // keeps two separate lists.
            return blockFractionResourceLookup.TryGetValue(key, out blockFractions) ? blockFractions : new BlockFraction[0];
        }

        private void EnsureMiningBlockFractionLookup()
        {
            if (blockFractionLookup == null)
            {
                blockFractionLookup = new Dictionary<System.Tuple<int, Block>, List<BlockFraction>>();
                // Mining fractions go in first and fill fractions after, so a list for one key
                // holds its mining entries ahead of its fill entries.
                AddToBlockFractionLookup(blockFractionLookup, results.ActivityTable.MiningBlockFractions);
                AddToBlockFractionLookup(blockFractionLookup, results.ActivityTable.FillBlockFractions);
            }
        }

        private void EnsureMiningBlockFractionResourceLookup()
        {
            if (blockFractionResourceLookup == null)
            {
                blockFractionResourceLookup = new Dictionary<System.Tuple<int, Resource, Block>, List<BlockFraction>>();
                AddToBlockFractionResourceLookup(blockFractionResourceLookup, results.ActivityTable.MiningBlockFractions);
                AddToBlockFractionResourceLookup(blockFractionResourceLookup, results.ActivityTable.FillBlockFractions);
            }
        }

        private static void AddToBlockFractionLookup(
            Dictionary<System.Tuple<int, Block>, List<BlockFraction>> blockFractionLookup, IEnumerable<BlockFraction> blockFractions)
        {
            foreach (var fraction in blockFractions)
            {
                var key = System.Tuple.Create(fraction.Period.Number, fraction.Block);
                List<BlockFraction> fractions;
                // The first fraction seen for a key creates its list and later ones append to it,
                // so duplicates are all kept and all counted by the sums.
                if (!blockFractionLookup.TryGetValue(key, out fractions))
                {
                    fractions = new List<BlockFraction>();
                    blockFractionLookup[key] = fractions;
                }
                fractions.Add(fraction);
            }
        }

        private static void AddToBlockFractionResourceLookup(
            Dictionary<System.Tuple<int, Resource, Block>, List<BlockFraction>> blockFractionResourceLookup, IEnumerable<BlockFraction> blockFractions)
        {
            foreach (var fraction in blockFractions)
            {
                var key = System.Tuple.Create(fraction.Period.Number, fraction.Resource, fraction.Block);
                List<BlockFraction> fractions;
                if (!blockFractionResourceLookup.TryGetValue(key, out fractions))
                {
                    fractions = new List<BlockFraction>();
                    blockFractionResourceLookup[key] = fractions;
                }
                fractions.Add(fraction);
            }
        }
    }
}
