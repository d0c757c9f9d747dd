/*
 * Reports a shift whose start and end times are invalid for a calendar. The message names the
 * calendar and both times, and the shift is kept for callers to inspect.
 */
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions
{
    public class MSProjectInvalidShiftStartAndEndTimeException : MSProjectException
    {
        public readonly Shift Shift;

        /// <summary>
        /// calendar and shift are dereferenced while the base call is built, so neither may be
        /// null.
        /// </summary>
        public MSProjectInvalidShiftStartAndEndTimeException(ICalendar calendar, Shift shift) : base("Invalid shift defined for calendar {0}: Shift from {1} to {2}", calendar.Name, shift.StartTime, shift.EndTime)
        {
            Shift = shift;
        }
    }
}
