/*
 * Assigns block subsets numeric group ids keyed by their legacy name, and turns each block subset
 * in a period into that same key. CreateStringToIdMap walks production locations and then fill
 * locations, each sorted by name. Within each location it takes that location's subsets sorted by
 * name, so ids follow that order.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping.BlockSubsetGrouping
{
    public class GroupByBlockSubset : PlaceOfWorkGroupingBase<IBlockSubsetInPeriod>
    {
        public GroupByBlockSubset(IScheduleResultsReader results)
            : base(results)
        {
        }

        protected override Dictionary<string, int> CreateStringToIdMap()
        {
            var stringToIdMap = new Dictionary<string, int>();

            // Subsets whose containing location is neither a production nor a fill location get no
            // id.
            foreach (var tempLocation in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name))
            {
                foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                {
                    AddId(stringToIdMap, subset);
                }
            }
            foreach (var tempLocation in Results.LocationTable.FillLocations.OrderBy(l => l.Name))
            {
                foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                {
                    AddId(stringToIdMap, subset);
                }
            }

            return stringToIdMap;
        }

        // Needed because we want to group the stopes in Schedule Builder 2D at a macro level.
        protected override string CreateGroupingString(IBlockSubsetInPeriod mip)
        {
            // Uses the same string as AddId, so the result equals a key of the map.
            return mip.BlockSubset.LegacyName;
        }

        private static void AddId(IDictionary<string, int> stringAndTriobjectIds, BlockSubset subset)
        {
            var gString = subset.LegacyName;
            // Only the first subset with a given legacy name gets an id, and ids stay consecutive
            // from 1. For legacy names A, B, A the map is A→1, B→2.
            if (!stringAndTriobjectIds.ContainsKey(gString))
                stringAndTriobjectIds.Add(gString, stringAndTriobjectIds.Count() + 1);
        }
    }
}
