using System;

namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// A planning period whose end date is excluded.
    /// </summary>
    public interface IPeriod : IEquatable<IPeriod>
    {
        /// <summary>
        /// Planning period number (first period is 1)
        /// </summary>
        int Number { get; }

        /// <summary>
        /// Planning period starting date.
        /// </summary>
        DateTime StartDate { get; }

        /// <summary>
        /// Planning period ending date (not included in the period).
        /// </summary>
        DateTime EndDate { get; }
    }
}
