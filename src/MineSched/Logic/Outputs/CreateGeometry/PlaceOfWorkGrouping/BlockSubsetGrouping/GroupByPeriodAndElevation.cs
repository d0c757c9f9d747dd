/*
 * Assigns group ids keyed on period number plus elevation, so subsets at one elevation share an id
 * within a period but get separate ids in different periods. The map is built in advance from
 * every period paired with every block subset in production and fill locations, whether or not
 * that subset was worked in that period.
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
	public class GroupByPeriodAndElevation : PlaceOfWorkGroupingBase<MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod> {

		public GroupByPeriodAndElevation(IScheduleResultsReader results)
			: base(results) { }

		protected override Dictionary<string, int> CreateStringToIdMap() {
			var stringAndTriobjectIds = new Dictionary<string, int>();

			// Periods form the outer loop in number order, so every key of period 1 gets a lower
			// id than any key of period 2. Inside a period come production then fill locations,
			// each by name, with subsets by elevation then name.
			foreach(var period in Results.PeriodTable.Periods.OrderBy(p => p.Number)) {
				foreach(var location in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name)) {
					var tempLocation = location;
					var subsets = Results.LocationTable.BlockSubsets
						.OrderBy(bs => bs.GetElevation())
						.ThenBy(bs => bs.Name)
						.Where(bs => bs.ContainingLocation == tempLocation);
					foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, period, blockSubset); }
				}

				foreach(var location in Results.LocationTable.FillLocations.OrderBy(l => l.Name)) {
					var tempLocation = location;
					var subsets = Results.LocationTable.BlockSubsets
						.OrderBy(bs => bs.GetElevation())
						.ThenBy(bs => bs.Name)
						.Where(bs => bs.ContainingLocation == tempLocation);
					foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, period, blockSubset); }
				}
			}
			return stringAndTriobjectIds;
		}

		protected override string CreateGroupingString(MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod mip) {
			// Must build the same text as AddId. Otherwise a place misses its pre-built id and
			// gets a fresh one from the base class.
			return $"{mip.Period.Number}{FormatElevation(mip.BlockSubset.GetElevation())}";
		}

		static void AddId(Dictionary<string, int> stringAndTriobjectIds, Period period, BlockSubset subset) {
			var elevation = subset.GetElevation();
			// Period 3 at elevation 100 gives 3100.000, with the number and elevation joined
			// without a separator.
			var textTemplate = $"{period.Number}{FormatElevation(elevation)}";
			if(!stringAndTriobjectIds.ContainsKey(textTemplate))
				stringAndTriobjectIds.Add(textTemplate, stringAndTriobjectIds.Count() + 1);
		}

		static string FormatElevation(double elevation) { return $"{elevation:f3}"; }
	}
}
