using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl
{
    /// <summary>
    /// Date range and activity helpers on a schedule.
    /// </summary>
    public static class ScheduleExtensions
    {
        /// <summary>
        /// Get the start date of a schedule
        /// </summary>
        /// <param name="schedule">Schedule object</param>
        /// <returns>The start date of the schedule</returns>
        internal static System.DateTime GetStartDate(this ISchedule schedule) 
        {
            // Periods must be non-empty and in start order; First throws on an empty sequence.
            return schedule.Periods.First().StartDate;
        }

        /// <summary>
        /// Get the end date of a schedule
        /// </summary>
        /// <param name="schedule">Schedule object</param>
        /// <returns>The end date of the schedule</returns>
        internal static System.DateTime GetEndDate(this ISchedule schedule)
        {
            // Last throws on an empty sequence, and enumerates the whole sequence to reach the
            // end.
            return schedule.Periods.Last().EndDate;
        }

        /// <summary>
        /// Get all activities (location + sublocation) from the schedule.
        /// </summary>
        internal static IEnumerable<IActivity> GetAllActivities(this ISchedule schedule) 
        {
            // Location activities come first, then sublocation activities; the result is lazy and
            // re-reads the schedule on each enumeration.
            return schedule.LocationActivities.OfType<IActivity>()
                .Concat<IActivity>(schedule.SubLocationActivities);
        }
    }
}
