/*
 * Base for production locations whose sub-locations come from two sources. Block subsets contained
 * in this location are each turned into a sub-location by the subclass. Ancillary activity groups
 * at this location that no subset covers become group-only sub-locations. The string file cache is
 * handed to those group-only sub-locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.GanttChartConverter.Schedule;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
	public abstract class ProductionLocationByGroups : LocationWithSubLocations
	{
		protected readonly GanttChartStringFileCache StringFileCache;

		protected ProductionLocationByGroups(IScheduleResultsReader reader, MiningLocation resultMiningLocation, GanttChartStringFileCache stringFileCache)
			: base(reader, resultMiningLocation)
		{
			this.StringFileCache = stringFileCache;
		}

		public override IEnumerable<ISubLocation> SubLocations
		{
			get
			{
				var subLocations = new List<ISubLocation>();

				// ToArray fixes the subset list, so the deferred legacy-name projection and the
				// AddRange below read the same array instead of re-querying the table.
				BlockSubset[] blockSubsets = this.Reader.LocationTable.BlockSubsets.Where(ss => ss.ContainingLocation == this.ResultMiningLocation).ToArray();
				IEnumerable<string> subsetLegacyNames = blockSubsets.Select(s => s.LegacyName);
				subLocations.AddRange(blockSubsets.Select(this.GetSubLocationForSubset));

				// A group is skipped when a subset's legacy name equals it. For example, subsets
				// named "A" and "B" with activity groups "A", "C", "C" add one extra sub-location,
				// for "C".
				IEnumerable<GroupAncillaryActivity> solidActivities = this.Reader.ActivityTable.GroupAncillaryActivities
					.Where(a => a.Location == this.ResultMiningLocation && !subsetLegacyNames.Contains(a.Group));
				// One row per distinct group among the matching ancillary activities, so a group
				// with several such activities still gives a single sub-location.
				subLocations.AddRange(solidActivities.Select(a => a.Group).Distinct().Select(g => new SubLocationWithOutBlockSubset(this.Reader, this.ResultMiningLocation, this.StringFileCache, g)));
							
				// The list is rebuilt on every read of the property.
				return subLocations;
			}			
		}

		/// <summary>
		/// Subclass hook that maps a block subset to the concrete sub-location type for this
		/// location.
		/// </summary>
		public abstract SubLocationWithBlockSubset GetSubLocationForSubset(BlockSubset blockSubset);
	}
}
