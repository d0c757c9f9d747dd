/*
 * Links an activity at a mining location to a sub-location known only by a group name, with no
 * block subset behind it. The activity's date range comes from the group date ranges in the
 * activity table, matched on activity, location and group name. The sub-location is rebuilt from
 * the same reader, location, cache and group name each time it is read.
 */
using System.Linq;
using MineSched.GanttChartConverter.Schedule;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.Results.Tables;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using ResultsActivityType = MineSched.Results.Types.ActivityTypes.ActivityType;

namespace MineSched.GanttChartConverter.ResultsImpl.ActivityTypes
{
	public class SubLocationActivityWithOutBlockSubset : SubLocationActivity
	{
		/// <summary>
		/// Group name used both to match date ranges and to name the sub-location; stored as given,
		/// so matching is by exact string equality.
		/// </summary>
		private readonly string subLocationName;

		public SubLocationActivityWithOutBlockSubset(IScheduleResultsReader reader, ResultsActivityType resultActivityType, string subLocationName, MiningLocation resultMiningLocation, GanttChartStringFileCache stringFileCache, ActivityUnitNames defaultUnitNames)
			: base(reader, resultActivityType, resultMiningLocation, stringFileCache, defaultUnitNames)
		{
			this.subLocationName = subLocationName;
		}

		public override ActivityDateRange GetDateRange()
		{
			// Only GroupActivityDateRange rows are considered, and the first one matching all
			// three keys wins; with no match the result is null, so callers must handle a missing
			// range.
			return this.Reader.ActivityTable.ActivityDateRanges
				.OfType<GroupActivityDateRange>()
				.FirstOrDefault(ad => ad.Activity == this.ResultActivityType && ad.Location == this.ResultMiningLocation && ad.Group == this.subLocationName);
		}

		public override ISubLocation SubLocation
		{
			// A new object is created on every read, so two reads never return the same reference
			// even though they describe the same sub-location.
			get { return new SubLocationWithOutBlockSubset(this.Reader, this.ResultMiningLocation, this.StringFileCache, this.subLocationName); }
		}
	}
}
