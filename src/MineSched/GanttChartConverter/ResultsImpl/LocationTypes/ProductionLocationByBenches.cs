/*
 * Lists a production location's sub-locations by scanning the reader's location table for block
 * subsets contained in this location. Each matching subset is wrapped as a bench sub-location.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
    /// <summary>
    /// Production locations that are broken into, and displayed according to, benches.
    /// </summary>
    public class ProductionLocationByBenches : LocationWithSubLocations
    {
        public ProductionLocationByBenches(IScheduleResultsReader reader, MiningLocation resultMiningLocation)
            : base(reader, resultMiningLocation)
        {

        }

        /// <summary>
        /// Evaluated lazily on each enumeration, so the filter reruns over every block subset and
        /// yields fresh BenchSubLocation objects each time. Matching compares ContainingLocation
        /// with == against this location.
        /// </summary>
        public override IEnumerable<ISubLocation> SubLocations => Reader.LocationTable.BlockSubsets.Where(ss => ss.ContainingLocation == ResultMiningLocation)
            .Select(s => new BenchSubLocation(Reader, ResultMiningLocation, s));
    }
}
