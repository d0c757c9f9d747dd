/*
 * Assigns group ids keyed on location name plus elevation, so subsets share an id only when they
 * are in the same location and at the same elevation. The map is built in advance from all
 * production locations and then all fill locations. Each later lookup rebuilds the same key from
 * the place's Location and its subset's elevation.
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
	public class GroupByLocationAndElevation : PlaceOfWorkGroupingBase<MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod> {

		public GroupByLocationAndElevation(IScheduleResultsReader results)
			: base(results) { }

		protected override Dictionary<string, int> CreateStringToIdMap() {
			var stringAndTriobjectIds = new Dictionary<string, int>();

			// Each location's subsets are numbered by elevation then name before the next
			// location, taken in name order, begins. Fill locations follow all production
			// locations.
			foreach(var location in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name)) {
				var tempLocation = location;
				var subsets = Results.LocationTable.BlockSubsets
					.OrderBy(bs => bs.GetElevation())
					.ThenBy(bs => bs.Name)
					.Where(bs => bs.ContainingLocation == tempLocation);
				foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, location, blockSubset); }
			}

			foreach(var location in Results.LocationTable.FillLocations.OrderBy(l => l.Name)) {
				var tempLocation = location;
				var subsets = Results.LocationTable.BlockSubsets
					.OrderBy(bs => bs.GetElevation())
					.ThenBy(bs => bs.Name)
					.Where(bs => bs.ContainingLocation == tempLocation);
				foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, location, blockSubset); }
			}

			return stringAndTriobjectIds;
		}

		protected override string CreateGroupingString(MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod mip) {
			// Uses mip.Location rather than the subset's containing location, so the key matches
			// the map only when the two agree. Otherwise the base class hands out a fresh id.
			return $"{mip.Location.Name}{FormatElevation(mip.BlockSubset.GetElevation())}";
		}

		static void AddId(Dictionary<string, int> stringAndTriobjectIds, Location location, BlockSubset subset) {
			var elevation = subset.GetElevation();
			// Name and three-decimal elevation are joined with no separator, e.g. location Pit1 at
			// 100 gives Pit1100.000.
			var textTemplate = $"{location.Name}{FormatElevation(elevation)}";
			if(!stringAndTriobjectIds.ContainsKey(textTemplate))
				stringAndTriobjectIds.Add(textTemplate, stringAndTriobjectIds.Count() + 1);
		}

		static string FormatElevation(double elevation) { return $"{elevation:f3}"; }
	}
}
