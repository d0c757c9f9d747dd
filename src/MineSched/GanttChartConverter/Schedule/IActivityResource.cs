using System;

namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// A schedule resource; it becomes a chart work resource with its own calendar.
    /// </summary>
    public interface IActivityResource : IEquatable<IActivityResource>
    {
        /// <summary>
        /// Schedule references resources by name. Any resources must have different
        /// names.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Working intervals that define the resource calendar.
        /// </summary>
        IWorkingTimesCalendar WorkingTimesCalendar { get; }
    }
}
