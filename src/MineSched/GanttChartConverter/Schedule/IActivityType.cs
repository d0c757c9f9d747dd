using System;

namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// Helper class that specifies an activity type.  Useful for specifying
    /// activity names in a locale independent manner.
    /// </summary>
    public interface IActivityType : IEquatable<IActivityType>
    {
        /// <summary>
        /// The name of the activity type.
        /// </summary>
        string Name { get; }
    }
}
