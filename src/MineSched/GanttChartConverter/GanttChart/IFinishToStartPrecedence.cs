using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// A finish-to-start link: the secondary task starts after the primary task ends, plus the lag.
    /// </summary>
    public interface IFinishToStartPrecedence : IEquatable<IFinishToStartPrecedence>
    {
        /// <summary>
        /// The predecessor whose end date drives the secondary task.
        /// </summary>
        ITask PrimaryTask { get; }

        /// <summary>
        /// The successor task, for example the hauling tasks if the PrimaryTask was the
        /// loading task.
        /// </summary>
        ITask SecondaryTask { get; }

        /// <summary>
        /// The time between a finish event and start of the successor task.
        /// </summary>
        TimeSpan Lag { get; set; }

        /// <summary>
        /// Delete this precedence.
        /// </summary>
        void Delete();
    }
}
