/*
 * Tracks the fill placed in fill locations over the periods. It hands the
 * AddedBalanceRemovedProgress base a function listing the results' fill locations and a function
 * giving each one a starting balance.
 */
using System.Collections.Generic;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.Helpers
{
    /// <summary>
    /// Fill locations start empty and keep the fill placed in them from period to period.
    /// </summary>
    public class FillLocationProgress : AddedBalanceRemovedProgress<FillLocation>
    {
        /// <summary>
        /// Both functions are static because a constructor initializer cannot refer to instance
        /// members. The fourth base argument is null.
        /// </summary>
        public FillLocationProgress(IScheduleResultsReader results) : base(results, GetFillLocations, GetFillLocationBalances, null)
        {
        }

        private static IEnumerable<FillLocation> GetFillLocations(IScheduleResultsReader results)
        {
            return results.LocationTable.FillLocations;
        }

        private static Dictionary<FillLocation, ImmutableCombinedQuantity> GetFillLocationBalances(IScheduleResultsReader results)
        {
            var balances = new Dictionary<FillLocation, ImmutableCombinedQuantity>();
            foreach (var fillLocation in results.LocationTable.FillLocations)
            {
                // A new CombinedQuantity per location, so no two fill locations share a balance
                // object. Indexing by key means a location listed twice still gets only one entry.
                balances[fillLocation] = new CombinedQuantity();
            }
            return balances;
        }
    }
}
