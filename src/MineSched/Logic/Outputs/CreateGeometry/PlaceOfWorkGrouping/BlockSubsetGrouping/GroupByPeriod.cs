/*
 * Holds the groupings of block subsets in periods that involve the period: by period alone, by
 * period and subset, by period and location, and by period, location and elevation. Each class
 * builds a map from a group string to an integer id, plus a method that returns the same string
 * for one item, so both must format keys identically. The maps with more than one part are filled
 * period by period in number order. Within each period, production locations come before fill
 * locations, each sorted by name, and each new string gets the next id counting from 1.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping.BlockSubsetGrouping
{
    public class GroupByPeriod : PlaceOfWorkGroupingBase<IBlockSubsetInPeriod>
    {
        public GroupByPeriod(IScheduleResultsReader results)
            : base(results)
        {
        }

        protected override Dictionary<string, int> CreateStringToIdMap()
        {
            // Unlike the other groupings, the id is the period number itself rather than a running
            // count, and the key is its invariant-culture text. Two periods with the same number
            // make ToDictionary throw.
            return Results.PeriodTable.Periods.ToDictionary(p => p.Number.ToString(CultureInfo.InvariantCulture),
                                                            p => p.Number);
        }

        protected override string CreateGroupingString(IBlockSubsetInPeriod mip)
        {
            return mip.Period.Number.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class GroupByPeriodAndBlockSubset : PlaceOfWorkGroupingBase<IBlockSubsetInPeriod>
    {
        public GroupByPeriodAndBlockSubset(IScheduleResultsReader results)
            : base(results)
        {
        }

        protected override Dictionary<string, int> CreateStringToIdMap()
        {
            var stringToIdMap = new Dictionary<string, int>();

            // Ids run period-major. With periods 1 and 2 and subsets S1 and S2, the keys 1S1, 1S2,
            // 2S1 and 2S2 get ids 1 to 4.
            foreach (var period in Results.PeriodTable.Periods.OrderBy(p => p.Number))
            {
                foreach (var tempLocation in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name))
                {
                    foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                    {
                        AddId(stringToIdMap, period, subset);
                    }
                }
                foreach (var tempLocation in Results.LocationTable.FillLocations.OrderBy(l => l.Name))
                {
                    foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                    {
                        AddId(stringToIdMap, period, subset);
                    }
                }
            }

            return stringToIdMap;
        }

        protected override string CreateGroupingString(IBlockSubsetInPeriod mip)
        {
            // Period.Number is formatted with the current culture here and in AddId, unlike in
            // GroupByPeriod. Because both use the same format, the string matches a map key.
            return string.Format("{0}{1}", mip.Period.Number, mip.BlockSubset.LegacyName);
        }

        private static void AddId(IDictionary<string, int> stringAndTriobjectIds, Period period, BlockSubset subset)
        {
            var gString = string.Format("{0}{1}", period.Number, subset.LegacyName);
            // Parts are joined with no separator, so period 1 with subset "2X" and period 12 with
            // subset "X" both give "12X". They share the id of whichever was added first.
            if (!stringAndTriobjectIds.ContainsKey(gString))
                stringAndTriobjectIds.Add(gString, stringAndTriobjectIds.Count() + 1);
        }
    }

    public class GroupByPeriodAndLocation : PlaceOfWorkGroupingBase<IBlockSubsetInPeriod>
    {
        public GroupByPeriodAndLocation(IScheduleResultsReader results)
            : base(results)
        {
        }

        protected override Dictionary<string, int> CreateStringToIdMap()
        {
            var stringToIdMap = new Dictionary<string, int>();

            foreach (var period in Results.PeriodTable.Periods.OrderBy(p => p.Number))
            {
                foreach (var productionLocation in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name))
                {
                    AddId(stringToIdMap, period, productionLocation);
                }
                foreach (var fillLocation in Results.LocationTable.FillLocations.OrderBy(l => l.Name))
                {
                    AddId(stringToIdMap, period, fillLocation);
                }
            }

            return stringToIdMap;
        }

        protected override string CreateGroupingString(IBlockSubsetInPeriod mip)
        {
            return string.Format("{0}{1}", mip.Period.Number, mip.Location.Name);
        }
        
        private static void AddId(IDictionary<string, int> stringAndTriobjectIds, Period period, Location location)
        {
            var gString = string.Format("{0}{1}", period.Number, location.Name);
            // A location that appears in both the production and fill lists is keyed once per
            // period and keeps its first id.
            if (!stringAndTriobjectIds.ContainsKey(gString))
                stringAndTriobjectIds.Add(gString, stringAndTriobjectIds.Count() + 1);
        }
    }

    public class GroupByPeriodLocationAndElevation : PlaceOfWorkGroupingBase<IBlockSubsetInPeriod>
    {
        public GroupByPeriodLocationAndElevation(IScheduleResultsReader results)
            : base(results)
        {
        }

        protected override Dictionary<string, int> CreateStringToIdMap()
        {
            var stringToIdMap = new Dictionary<string, int>();

            foreach (var period in Results.PeriodTable.Periods.OrderBy(p => p.Number))
            {
                foreach (var tempLocation in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name))
                {
                    // Within a location, subsets are ordered by elevation and then by name, so
                    // lower elevations receive lower ids in each period.
                    foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.GetElevation()).ThenBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                    {
                        AddId(stringToIdMap, period, tempLocation, subset);
                    }
                }
                foreach (var tempLocation in Results.LocationTable.FillLocations.OrderBy(l => l.Name))
                {
                    foreach (var subset in Results.LocationTable.BlockSubsets.OrderBy(bs => bs.GetElevation()).ThenBy(bs => bs.Name).Where(bs => bs.ContainingLocation == tempLocation))
                    {
                        AddId(stringToIdMap, period, tempLocation, subset);
                    }
                }
            }

            return stringToIdMap;
        }

        protected override string CreateGroupingString(IBlockSubsetInPeriod mip)
        {          
            // The elevation goes through FormatElevation exactly as in AddId, so an item maps to
            // the key built from its rounded elevation.
            return string.Format("{0}{1}{2}", mip.Period.Number, mip.Location.Name, FormatElevation(mip.BlockSubset.GetElevation()));
        }

        private static void AddId(IDictionary<string, int> stringAndTriobjectIds, Period period, Location location, BlockSubset subset)
        {
            var elevation = subset.GetElevation();
            var gString = string.Format("{0}{1}{2}", period.Number, location.Name, FormatElevation(elevation));
            // Subsets of one location whose elevations format to the same text share a key and one
            // id. For period 2, location L1 and elevations 105.5 and 105.5004, both give
            // "2L1105.500".
            if (!stringAndTriobjectIds.ContainsKey(gString))
                stringAndTriobjectIds.Add(gString, stringAndTriobjectIds.Count() + 1);
        }
        
        private static string FormatElevation(double elevation)
        {
            // Formats as fixed-point with three decimals in the current culture, so 105.5 becomes
            // 105.500, or 105,500 where the decimal separator is a comma.
            return string.Format("{0:f3}", elevation);
        }
    }
}
