/*
 * Serves as an abstract common base for locations that break into sub-locations; it adds no
 * members and only forwards the reader and results location to Location.
 */
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
    /// <summary>
    /// Locations that have a hierarchical set of sub-locations.
    /// </summary>
    public abstract class LocationWithSubLocations : Location
    {
        /// <summary>
        /// Protected, so only derived types can build one; both arguments go straight to the base
        /// constructor.
        /// </summary>
        protected LocationWithSubLocations(IScheduleResultsReader reader, MiningLocation resultMiningLocation)
            : base(reader, resultMiningLocation)
        {

        }
    }
}
