/*
 * Assigns numeric group ids to block subsets by elevation alone, so every subset at one elevation
 * shares an id whatever its location or period. The base class calls CreateStringToIdMap once to
 * number all known elevations, then looks up each place of work by the string from
 * CreateGroupingString. Both paths format elevation the same way, so their keys match.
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
	public class GroupByElevation : PlaceOfWorkGroupingBase<MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod> {

		public GroupByElevation(IScheduleResultsReader results)
			: base(results) { }

		protected override Dictionary<string, int> CreateStringToIdMap() {
			var stringAndTriobjectIds = new Dictionary<string, int>();

			// Ids are given in first-seen order: production locations by name, then fill
			// locations, and within each location subsets by elevation then name. For example,
			// location A with subsets at 100 and 110 and location B with one at 90 give 100.000→1,
			// 110.000→2, 90.000→3.
			foreach(var location in Results.LocationTable.ProductionLocations.OrderBy(l => l.Name)) {
				var tempLocation = location;
				var subsets = Results.LocationTable.BlockSubsets
					.OrderBy(bs => bs.GetElevation())
					.ThenBy(bs => bs.Name)
					.Where(bs => bs.ContainingLocation == tempLocation);
				foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, blockSubset); }
			}

			foreach(var location in Results.LocationTable.FillLocations.OrderBy(l => l.Name)) {
				var tempLocation = location;
				var subsets = Results.LocationTable.BlockSubsets
					.OrderBy(bs => bs.GetElevation())
					.ThenBy(bs => bs.Name)
					.Where(bs => bs.ContainingLocation == tempLocation);
				foreach(var blockSubset in subsets) { AddId(stringAndTriobjectIds, blockSubset); }
			}

			return stringAndTriobjectIds;
		}

		protected override string CreateGroupingString(MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod.IBlockSubsetInPeriod mip) {
			return $"{FormatElevation(mip.BlockSubset.GetElevation())}";
		}

		static void AddId(Dictionary<string, int> stringAndTriobjectIds, BlockSubset subset) {
			var elevation = subset.GetElevation();
			var textTemplate = $"{FormatElevation(elevation)}";
			// A repeated elevation keeps its first id, and each new key gets the next number,
			// starting at 1.
			if(!stringAndTriobjectIds.ContainsKey(textTemplate))
				stringAndTriobjectIds.Add(textTemplate, stringAndTriobjectIds.Count() + 1);
		}

		/// <summary>
		/// Rounds to three decimals, so 1234.5 becomes 1234.500, and elevations that differ only
		/// beyond the third decimal fall into the same group.
		/// </summary>
		static string FormatElevation(double elevation) { return $"{elevation:f3}"; }
	}
}
