using System;
using System.Collections.Generic;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// A named work calendar with weekly shifts, date-specific shifts and holidays.
    /// </summary>
    public interface ICalendar : IEquatable<ICalendar> {
        string Name { get; set; }
        /// <summary>
        /// Define a recurring weekly shift, for example, work between 09:00 to 17:00 
        /// every Friday.
        /// </summary>
        /// <param name="dayOfWeek">The day of week (Monday, Tuesday etc.).</param>
        /// <param name="shift">Specifying the work time. The hours must be an integer.</param>
        void SetWeeklyShift(System.DayOfWeek dayOfWeek, Shift shift);
        /// <summary>
        /// Shifts given for a date apply to that date in place of its weekly shifts.
        /// </summary>
        void SetSpecificShifts(DateTime date, IEnumerable<Shift> shifts);
        /// <summary>
        /// Marks daysDuration consecutive days starting at date as non-working.
        /// </summary>
        void SetHoliday(DateTime date, int daysDuration);

        /// <summary>
        /// Returns the shifts recorded for that weekday.
        /// </summary>
        Shift[] GetWeeklyShifts(System.DayOfWeek dayOfWeek);
        /// <summary>
        /// Returns the shifts recorded for that date.
        /// </summary>
        Shift[] GetSpecificShifts(DateTime date);
        bool IsHoliday(DateTime date);

        /// <summary>
        /// Deletion is not intuitive, but since we (may) allow calendar editing from within
        /// the gantt view, we need it .. to clean up calendars left blank.
        /// </summary>
        void Delete();
    }
}
