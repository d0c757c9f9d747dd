/*
 * Represents an activity carried out on a block subset of a mining location, found either by bench
 * elevation or by group. SubLocationWithBlockSubset supplies the sub-location object, and its kind
 * decides which date-range rows are searched.
 */
namespace MineSched.GanttChartConverter.ResultsImpl.ActivityTypes
{
    using System.Linq;

    using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
    using MineSched.GanttChartConverter.ResultsImpl.Utilities;
    using MineSched.GanttChartConverter.Schedule;
    using MineSched.Results.Tables;
    using ResultsActivityTypes = MineSched.Results.Types.ActivityTypes;
    using ResultsLocationTypes = MineSched.Results.Types.LocationTypes;

    public class SubLocationActivityWithBlockSubset : SubLocationActivity
    {
        private readonly ResultsLocationTypes.SubsetTypes.BlockSubset resultBlockSubset;

        public SubLocationActivityWithBlockSubset(IScheduleResultsReader reader,
                                                   ResultsActivityTypes.ActivityType resultActivityType,
                                                   ResultsLocationTypes.SubsetTypes.BlockSubset resultBlockSubset,
                                                   ResultsLocationTypes.MiningLocation resultMiningLocation, GanttChartStringFileCache stringFileCache, ActivityUnitNames defaultUnitNames)
            : base(reader, resultActivityType, resultMiningLocation, stringFileCache, defaultUnitNames)
        {
            this.resultBlockSubset = resultBlockSubset;
        }

        public override ResultsActivityTypes.ActivityDateRange GetDateRange()
        {
            ResultsActivityTypes.ActivityDateRange result;

            // SubLocation builds a fresh object on each access, so each call to this method
            // constructs one.
            var benchSubLocation = SubLocation as BenchSubLocation;

            if (benchSubLocation != null)
            {
                // Bench rows match on activity type, location and a bench equal to the
                // sub-location's Z elevation; the first match is used.
                result =
                Reader.ActivityTable.ActivityDateRanges.OfType<ResultsActivityTypes.BenchActivityDateRange>().FirstOrDefault(
                    ad =>
                    ad.Activity == this.ResultActivityType && ad.Location == this.ResultMiningLocation
                    && ad.Bench == benchSubLocation.ZElevation);
            }
            else
            {
                // Any sub-location that is not a bench is treated as a group and matched against
                // the block subset's LegacyName.
                result =
                Reader.ActivityTable.ActivityDateRanges.OfType<ResultsActivityTypes.GroupActivityDateRange>().FirstOrDefault(
                    ad =>
                    ad.Activity == this.ResultActivityType && ad.Location == this.ResultMiningLocation
                    && ad.Group == this.resultBlockSubset.LegacyName);
            }

            // Null when no row matches; StartDate and EndDate in Activity then fall back to the
            // end of the last period.
            return result;
        }

        public override ISubLocation SubLocation
        {
            get
            {
                return SubLocationWithBlockSubset.GetSubLocationObject(this.resultBlockSubset, this.Reader, this.ResultMiningLocation, this.StringFileCache);
            }
        }
    }
}
