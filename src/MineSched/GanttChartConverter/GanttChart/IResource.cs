/*
 * A named Gantt chart resource that can be compared for equality with other resources.
 */
using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    public interface IResource : IEquatable<IResource>
    {
        string Name { get; set; }
    }
}
