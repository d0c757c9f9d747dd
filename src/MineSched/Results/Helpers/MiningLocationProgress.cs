using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.Helpers
{
    /// <summary>
    /// A mining location starts with all the material the schedule takes from it and is left with
    /// what is still to be mined at the end of each period.
    /// </summary>
    public class MiningLocationProgress : AddedBalanceRemovedProgress<MiningLocation>
    {
        public MiningLocationProgress(IScheduleResultsReader results) : base(results, GetMiningLocations, GetMiningLocationBalances, null)
        {
        }

        private static IEnumerable<MiningLocation> GetMiningLocations(IScheduleResultsReader results)
        {
            return results.LocationTable.MiningLocations;
        }

        private static Dictionary<MiningLocation, ImmutableCombinedQuantity> GetMiningLocationBalances(IScheduleResultsReader results)
        {
            var balances = new Dictionary<MiningLocation, ImmutableCombinedQuantity>();
            foreach (var miningLocation in results.LocationTable.MiningLocations)
            {
                var movements = results.MaterialMovementTable.MaterialMovement.Where(m => m.SourceLocation == miningLocation).ToList();
                balances[miningLocation] = new MaterialMovementContainer(movements).MaterialMovedBeforeSwell;
            }
            return balances;
        }
    }
}
