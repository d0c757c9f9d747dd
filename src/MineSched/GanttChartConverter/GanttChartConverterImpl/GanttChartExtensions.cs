using System;
using System.Linq;
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl
{
    /// <summary>
    /// Calendar lookup and creation helpers on a Gantt chart.
    /// </summary>
    public static class GanttChartExtensions
    {
        /// <summary>
        /// Get the calendar with the specified name, or if it does not exist yet, 
        /// create a new one.
        /// </summary>
        public static ICalendar GetOrCreateCalendar(this IGanttChart ganttChart, string calendarName, Func<ICalendar> createCalendar)
        {
            // Lookup is by exact, case-sensitive name; the factory runs only when no calendar of
            // that name exists.
            var calendar = ganttChart.GetCalendar(calendarName);
            // The factory decides the new calendar's name and shifts; this method does not check
            // that it matches calendarName.
            return calendar ?? createCalendar();
        }

        /// <summary>
        /// Get calendar with specified name from the gantt chart or null if not exists.
        /// </summary>
        public static ICalendar GetCalendar(this IGanttChart ganttChart, string calendarName)
        {
            // Linear scan, and the first match wins if several calendars share a name.
            foreach (var calendar in ganttChart.AllCalendars)
            {
                if (calendar.Name == calendarName)
                {
                    return calendar;
                }
            }

            // Null is the not-found signal that GetOrCreateCalendar relies on.
            return null;
        }

        /// <summary>
        /// Create a calendar with the specified name that works all day on every day of the week.
        /// </summary>
        public static ICalendar Create24HourCalendar(this IGanttChart ganttChart, string calendarName)
        {
            // Creates a calendar even when one of this name already exists; callers wanting reuse
            // go through GetOrCreateCalendar.
            var calendar = ganttChart.CreateCalendar(calendarName);
            // Covers all seven DayOfWeek values, so no day keeps a default shift.
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                calendar.SetWeeklyShift(dayOfWeek, Shift.AllDay);
            }

            return calendar;
        }
    }
}
