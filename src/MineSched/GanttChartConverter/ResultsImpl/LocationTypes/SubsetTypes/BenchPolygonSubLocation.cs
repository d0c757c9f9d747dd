using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes
{
    /// <summary>
    /// A string polygon, also known as a bench polygon, is sub location that belongs to a production location according to the production strategy,
    /// which may be by level and sequence or may be by phase.
    /// </summary>
    public class BenchPolygonSubLocation : PolygonBasedSubLocation
    {
        public BenchPolygonSubLocation(
            IScheduleResultsReader reader, MiningLocation resultsMiningLocation, BlockSubset benchPolygonSubset, GanttChartStringFileCache stringFileCache)
            : base(reader, resultsMiningLocation, benchPolygonSubset, stringFileCache)
        {

        }

        /// <summary>
        /// Resolved through Schedule on every access rather than stored, using the string file
        /// cache.
        /// </summary>
        public override ILocation Location => Schedule.GetLocationFromResultsMiningLocation(Reader, ResultsMiningLocation, StringFileCache);

        public override string GetAssociatedStringFilename()
        {
            var resultMethod = ResultsMiningLocation.Description.MiningMethod;

            if (resultMethod is BenchPolygonsMiningMethod)
                return (resultMethod as BenchPolygonsMiningMethod).StringFilename;

            // Mining methods other than bench polygons carry no string file, so empty is returned
            // rather than null.
            return string.Empty;
        }
    }
}
