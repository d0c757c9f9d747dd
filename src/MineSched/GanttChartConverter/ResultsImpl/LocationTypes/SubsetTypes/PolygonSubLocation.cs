/*
 * Represents a polygon subset of a mining location for the Gantt chart. It resolves its parent
 * schedule location through the string file cache given at construction and reports the string
 * file named by the location's polygon mining method.
 */
namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes
{
    using Results.Tables;
    using Results.Types.LocationTypes;
    using Results.Types.LocationTypes.SubsetTypes;
    using Results.Types.MiningMethodTypes;
    using GanttChartConverter.Schedule;
    using Utilities;

    public class PolygonSubLocation : PolygonBasedSubLocation
    {
        public PolygonSubLocation(
            IScheduleResultsReader reader, 
            MiningLocation resultsMiningLocation, 
            BlockSubset polygonSubset, 
            GanttChartStringFileCache stringFileCache)
            : base(reader, resultsMiningLocation, polygonSubset, stringFileCache)
        {
        }

        /// <summary>
        /// The location is looked up again on each access rather than stored, using the same cache
        /// that was passed to the constructor.
        /// </summary>
        public override ILocation Location =>
            Schedule.GetLocationFromResultsMiningLocation(Reader, ResultsMiningLocation, StringFileCache);

        /// <summary>
        /// Only a polygon mining method carries a string filename. Any other mining method, or
        /// none, gives an empty string.
        /// </summary>
        public override string GetAssociatedStringFilename()
        {
            // The cast yields null for a null method, so that case falls through to the
            // empty-string return.
            var polygonMiningMethod = ResultsMiningLocation.Description.MiningMethod as PolygonMiningMethod;
            if (polygonMiningMethod != null)
            {
                return polygonMiningMethod.StringFilename;
            }

            return string.Empty;
        }
    }
}
