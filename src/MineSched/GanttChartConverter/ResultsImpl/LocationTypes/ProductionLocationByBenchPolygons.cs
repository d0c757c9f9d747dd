/*
 * Turns each block subset of a production location into a bench-polygon sub-location. Reader,
 * ResultMiningLocation and StringFileCache come from the base class and are handed on to every
 * sub-location it creates.
 */
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
    /// <summary>
    /// A production location that is broken into sub-locations according to bench polygons.
    /// </summary>
    public class ProductionLocationByBenchPolygons : ProductionLocationByGroups
    {
        public ProductionLocationByBenchPolygons(IScheduleResultsReader reader, MiningLocation resultMiningLocation, GanttChartStringFileCache stringFileCache)
            : base(reader, resultMiningLocation, stringFileCache)
        {

        }

        /// <summary>
        /// Builds a new object on every call, so two calls for the same subset give distinct
        /// instances.
        /// </summary>
        public override SubLocationWithBlockSubset GetSubLocationForSubset(BlockSubset blockSubset)
        {
            // The created sub-location takes its string filename from the location's mining
            // method, and gets empty text when that method is not a bench-polygons method.
            return new BenchPolygonSubLocation(Reader, ResultMiningLocation, blockSubset, StringFileCache);
        }
    }
}
