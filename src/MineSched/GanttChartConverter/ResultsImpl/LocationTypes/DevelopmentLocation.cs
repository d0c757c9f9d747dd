using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
    /// <summary>
    /// A development location is one of the locations in a schedule.
    /// </summary>
    public class DevelopmentLocation : LocationWithNoSubLocations
    {
        /// <summary>
        /// The parameter is the results library's DevelopmentLocation type, so only development
        /// locations can be wrapped here.
        /// </summary>
        public DevelopmentLocation(IScheduleResultsReader reader, MineSched.Results.Types.LocationTypes.DevelopmentLocation resultMiningLocation)
            : base(reader, resultMiningLocation)
        {

        }
    }
}
