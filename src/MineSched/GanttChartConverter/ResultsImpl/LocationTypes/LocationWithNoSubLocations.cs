/*
 * Gives a location whose sub-location list is always empty, forwarding the reader and results
 * location to the Location base unchanged.
 */
using System.Collections.Generic;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
    /// <summary>
    /// A location with no sub-locations.
    /// </summary>
    public class LocationWithNoSubLocations : Location
    {
        public LocationWithNoSubLocations(IScheduleResultsReader reader, MiningLocation resultMiningLocation)
            : base(reader, resultMiningLocation)
        {

        }

        /// <summary>
        /// Each read creates a new zero-length array, so callers enumerate nothing.
        /// </summary>
        public override IEnumerable<ISubLocation> SubLocations => new ISubLocation[0];
    }
}
