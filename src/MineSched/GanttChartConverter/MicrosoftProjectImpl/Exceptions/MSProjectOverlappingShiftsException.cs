/*
 * Reports shifts that overlap in one calendar on one day, keeping the day and the shifts for
 * callers to inspect.
 */
using System;
using System.Linq;
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions
{
    public class MSProjectOverlappingShiftsException : MSProjectException
    {
        public readonly DateTime Day;
        public readonly Shift[] Shifts;

        public MSProjectOverlappingShiftsException(ICalendar calendar, DateTime day, Shift[] shifts) : base("Overlapping shifts defined for calendar {0} on {1}: ", calendar.Name, day.ToString())
        {
            Day = day;
            // ToArray takes a copy, so later changes to the caller's array do not alter the
            // exception; a null array throws here.
            Shifts = shifts.ToArray();
        }
    }
}
