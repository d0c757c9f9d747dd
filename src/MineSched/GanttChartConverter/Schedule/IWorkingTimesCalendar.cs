/*
 * A named calendar given as a sequence of working time intervals.
 */
using System;
using System.Collections.Generic;

namespace MineSched.GanttChartConverter.Schedule
{
    public interface IWorkingTimesCalendar : IEquatable<IWorkingTimesCalendar>
    {
        IEnumerable<DateInterval> WorkingTimes { get; }

        string Name { get; }
    }
}
