/*
 * Finds block subsets of a mining location in the schedule results, by bench elevation or by group
 * name, and tells whether the results hold any periods.
 */
namespace MineSched.Results.Helpers
{
    using System;
    using System.Linq;
    using Results.Tables;
    using Results.Types.ActivityTypes.MiningActivityTypes;
    using Results.Types.LocationTypes;
    using Results.Types.LocationTypes.SubsetTypes;
    using Results.Types.MiningMethodTypes;

    public static class ScheduleResultsExtensions
    {
        public static BlockSubset GetBlockSubsetByElevation(this IScheduleResultsReader reader, MiningLocation location, double elevation)
        {
            // Any mining method other than benches throws ArgumentException before the search
            // starts.
            if (!(location.Description.MiningMethod is BenchesMiningMethod))
            {
                throw new ArgumentException("Location must be mining by benches to get subset based on elevation");
            }
            foreach (var subset in reader.LocationTable.BlockSubsets)
            {
                if (!ReferenceEquals(subset.ContainingLocation, location))
                {
                    continue;
                }
                var block = subset.Blocks.FirstOrDefault();
                // A subset is matched only by its first block's ZCentre, compared exactly as a
                // double, so 105.0 matches only a centre of exactly 105.0. Subsets with no blocks
                // are skipped, and no match returns null.
                if (block != null && block.ZCentre == elevation)
                {
                    return subset;
                }
            }
            return null;
        }

        public static BlockSubset GetBlockSubsetByGroupName(this IScheduleResultsReader reader, MiningLocation location, string groupName)
        {
            // The location is compared by reference and the name by string equality; the first
            // match wins, and no match gives null.
            return reader.LocationTable.BlockSubsets.FirstOrDefault(
                p => ReferenceEquals(p.ContainingLocation, location) && p.LegacyName == groupName);
        }

        /// <summary>
        /// returns true if the schedule results have data for the schedule (ie. it has gotten past
        /// the script evaluation stage)
        /// </summary>
        public static bool IsPopulated(this IScheduleResultsReaderWriter results)
        {
            return results.Reader.IsPopulated();
        }
        public static bool IsPopulated(this IScheduleResultsReader reader)
        {
            // A single period is enough to count as populated.
            return reader.PeriodTable.Periods.Any();
        }
    }
}
