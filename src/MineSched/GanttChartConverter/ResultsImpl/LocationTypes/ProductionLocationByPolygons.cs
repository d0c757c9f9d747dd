/*
 * Turns each block subset given to it into a polygon sub-location, passing along the shared
 * reader, results location and string file cache.
 */
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
    /// <summary>
    /// A production location that is broken into sub-locations according to polygons.
    /// </summary>
    public class ProductionLocationByPolygons : ProductionLocationByGroups
    {
        public ProductionLocationByPolygons(IScheduleResultsReader reader, MiningLocation resultMiningLocation, GanttChartStringFileCache stringFileCache)
            : base(reader, resultMiningLocation, stringFileCache)
        {

        }

        /// <summary>
        /// Nothing is cached, so every call returns a new object even for the same subset.
        /// </summary>
        public override SubLocationWithBlockSubset GetSubLocationForSubset(BlockSubset blockSubset)
        {
            // StringFileCache is read from the base class and passed on as it is.
            return new PolygonSubLocation(Reader, ResultMiningLocation, blockSubset, StringFileCache);
        }
    }
}
