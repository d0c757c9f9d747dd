/*
 * A Gantt chart resource that carries its own working calendar.
 */
using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    public interface IWorkResource : IResource, IEquatable<IResource>
    {
        ICalendar Calendar { get; set; }
    }
}
