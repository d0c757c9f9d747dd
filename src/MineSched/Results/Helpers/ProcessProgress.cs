/*
 * Tracks each process's material balance per period through the shared added, balance and removed
 * progress base, starting every process from an empty combined quantity. Added material passes
 * through the process factors for the period before it joins the balance.
 */
namespace MineSched.Results.Helpers
{
    using System.Collections.Generic;
    using Results.Tables;
    using Results.Types;
    using Results.Types.ActivityTypes;
    using Results.Types.LocationTypes;

    public class ProcessProgress : AddedBalanceRemovedProgress<Process>
    {
        private readonly ProcessFactorCache processFactors;

        /// <summary>
        /// CalculateBalance is an instance method and can't be referenced in a constructor
        /// initializer. Null therefore goes to the base, and the calculator is set once
        /// processFactors exists.
        /// </summary>
        public ProcessProgress(IScheduleResultsReader results) : base(results, GetProcesses, GetProcessBalances, null)
        {
            processFactors = new ProcessFactorCache(results);
            SetBalanceCalculator(CalculateBalance);
        }

        private static IEnumerable<Process> GetProcesses(IScheduleResultsReader results)
        {
            return results.LocationTable.Processes;
        }

        private static Dictionary<Process, Material.ImmutableCombinedQuantity> GetProcessBalances(IScheduleResultsReader results)
        {
            var processBalances = new Dictionary<Process, Material.ImmutableCombinedQuantity>();
            foreach (var process in results.LocationTable.Processes)
            {
                processBalances[process] = new Material.CombinedQuantity();
            }
            return processBalances;
        }

        private Material.CombinedQuantity CalculateBalance(Period period, Process process, Material.CombinedQuantity startBalance, Material.CombinedQuantity added,
                                             Material.CombinedQuantity removed)
        {
            var factored = processFactors.Apply(period, process, added);
            // Removed material is taken off after the factors have been applied to the added
            // amount.
            return startBalance + factored - removed;
        }
    }
}
