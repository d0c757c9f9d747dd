/*
 * Assigns a separate group id to each combination of period, location and block subset, numbered
 * in a fixed order so the same results always give the same ids. Unlike the elevation groupings,
 * subsets are ordered by Name alone, while the key uses LegacyName. Lookups rebuild the same
 * three-part key from the place of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes;


namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping.BlockSubsetGrouping {
	public class GroupByPeriodLocationAndBlockSubset : PlaceOfWorkGroupingBase<MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod> {

		public GroupByPeriodLocationAndBlockSubset(IScheduleResultsReader results)
			: base(results) { }

		protected override Dictionary<string, int> CreateStringToIdMap() {
			var stringAndTriobjectIds = new Dictionary<string, int>();

			// Order is periods by number, then production and fill locations by name, each with
			// its subsets by name. Two subsets with the same LegacyName in one location and period
			// share one id.
			foreach(var period in Results.PeriodTable.Periods.OrderBy(p => p.Number)) {
				foreach(var location in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name)) {
					var tempLocation = location;
					var subsets = Results.LocationTable.BlockSubsets
						.OrderBy(bs => bs.Name)
						.Where(bs => bs.ContainingLocation == tempLocation);
					foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, period, location, blockSubset); }
				}

				foreach(var location in Results.LocationTable.FillLocations.OrderBy(l => l.Name)) {
					var tempLocation = location;
					var subsets = Results.LocationTable.BlockSubsets
						.OrderBy(bs => bs.Name)
						.Where(bs => bs.ContainingLocation == tempLocation);
					foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, period, location, blockSubset); }
				}
			}
			return stringAndTriobjectIds;
		}

		protected override string CreateGroupingString(MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod mip) {
			// Parts are joined without separators, e.g. period 2, location Pit1 and subset B7 give
			// 2Pit1B7, the same text AddId builds.
			return $"{mip.Period.Number}{mip.Location.Name}{mip.BlockSubset.LegacyName}";
		}

		static void AddId(Dictionary<string, int> stringAndTriobjectIds, Period period, Location location, BlockSubset subset) {
			var textTemplate = $"{period.Number}{location.Name}{subset.LegacyName}";
			if(!stringAndTriobjectIds.ContainsKey(textTemplate))
				stringAndTriobjectIds.Add(textTemplate, stringAndTriobjectIds.Count() + 1);
		}
	}
}
