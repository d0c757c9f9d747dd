/*
 * Holds two groupings of block subsets in periods: one by location name, and one by location name
 * joined with subset legacy name. Each builds a map from key to id, with production locations
 * first and then fill locations, each sorted by name. For each item it returns the key that
 * matches its entry in that map.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping.BlockSubsetGrouping
{
    public class GroupByLocation : PlaceOfWorkGroupingBase<IBlockSubsetInPeriod>
    {
        public GroupByLocation(IScheduleResultsReader results)
            : base(results)
        {
        }

        protected override Dictionary<string, int> CreateStringToIdMap()
        {
            var stringToIdMap = new Dictionary<string, int>();

            var i = 1;
            foreach (var productionLocation in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name))
            {
                // Add throws ArgumentException if a name repeats, for instance a location listed
                // as both production and fill. Ids run 1 to N, with production locations taking
                // the lowest.
                stringToIdMap.Add(productionLocation.Name, i++);
            }
            foreach (var fillLocation in Results.LocationTable.FillLocations.OrderBy(l => l.Name))
            {
                stringToIdMap.Add(fillLocation.Name, i++);
            }

            return stringToIdMap;
        }

        protected override string CreateGroupingString(IBlockSubsetInPeriod mip)
        {
            return mip.Location.Name;
        }
    }

    public class GroupByLocationAndBlockSubset : PlaceOfWorkGroupingBase<IBlockSubsetInPeriod>
    {
        public GroupByLocationAndBlockSubset(IScheduleResultsReader results)
            : base(results)
        {
        }

        protected override Dictionary<string, int> CreateStringToIdMap()
        {
            var stringToIdMap = new Dictionary<string, int>();

            foreach (var tempLocation in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name))
            {
                // Only subsets inside a listed location are keyed, sorted by subset name within
                // their location.
                foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                {
                    AddId(stringToIdMap, tempLocation, subset);
                }
            }
            foreach (var tempLocation in Results.LocationTable.FillLocations.OrderBy(l => l.Name))
            {
                foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                {
                    AddId(stringToIdMap, tempLocation, subset);
                }
            }

            return stringToIdMap;
        }

        protected override string CreateGroupingString(IBlockSubsetInPeriod mip)
        {
            // Built exactly as in AddId, so the string equals a key of the map.
            return string.Format("{0}{1}", mip.Location.Name, mip.BlockSubset.LegacyName);
        }

        private static void AddId(IDictionary<string, int> stringAndTriobjectIds, Location location, BlockSubset subset)
        {
            var gString = string.Format("{0}{1}", location.Name, subset.LegacyName);
            // Keys are joined with no separator, so location "A" with subset "B1" and location
            // "AB" with subset "1" both give "AB1". Only the first one seen is added, so the two
            // share one id.
            if (!stringAndTriobjectIds.ContainsKey(gString))
                stringAndTriobjectIds.Add(gString, stringAndTriobjectIds.Count() + 1);
        }
    }
}
