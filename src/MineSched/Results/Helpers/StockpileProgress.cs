/*
 * Tracks stockpile balances per period through the shared added, balance and removed progress
 * base. Each stockpile is seeded with its starting balances from the material movement table.
 */
namespace MineSched.Results.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using Results.Tables;
    using Results.Types.LocationTypes;

    public class StockpileProgress : AddedBalanceRemovedProgress<Stockpile>
    {
        public StockpileProgress(IScheduleResultsReader results) : base(results, GetStockpiles, GetStockpileBalances, null)
        {
        }

        private static IEnumerable<Stockpile> GetStockpiles(IScheduleResultsReader results)
        {
            return results.LocationTable.Stockpiles;
        }

        private static Dictionary<Stockpile, Material.ImmutableCombinedQuantity> GetStockpileBalances(IScheduleResultsReader results)
        {
            return GetStockpileStartingBalances(results.LocationTable.Stockpiles, results.MaterialMovementTable.StartingSockpileBalances);
        }

        public static Dictionary<Stockpile, Material.ImmutableCombinedQuantity> GetStockpileStartingBalances(IEnumerable<Stockpile> stockpiles, 
            IEnumerable<Results.Types.MaterialMovementTypes.StartingSockpileBalance> startingSockpileBalances)
        {
            // Every listed stockpile starts with an empty combined quantity, so one with no
            // starting balance rows still appears in the result.
            var stockpileBalances = new Dictionary<Stockpile, Material.CombinedQuantity>();
            foreach (var stockpile in stockpiles)
            {
                stockpileBalances[stockpile] = new Material.CombinedQuantity();
            }
            foreach (var sockpileBalance in startingSockpileBalances)
            {
                if (!stockpileBalances.ContainsKey(sockpileBalance.Stockpile))
                {
                    // it is possible to have a stockpile balance for a stockpile that doesn't exist
                    stockpileBalances[sockpileBalance.Stockpile] = new Material.CombinedQuantity();
                }
                // Each row sets one material class on its stockpile from its weighted value and
                // weight, so a row of 300 over 100 reads 3. A second row for the same stockpile
                // and class goes through Set again.
                stockpileBalances[sockpileBalance.Stockpile].Set(sockpileBalance.MaterialClass,
                    Material.Quantity.FromAveragedWeightedValue(sockpileBalance.WeightedValue, sockpileBalance.Weight,
                        sockpileBalance.Measure));
            }
            // The keys are the listed stockpiles plus any extra ones named by balance rows, with
            // each value typed as ImmutableCombinedQuantity.
            return stockpileBalances.ToDictionary(pair => pair.Key, pair => (Material.ImmutableCombinedQuantity)pair.Value);
        }
    }
}
