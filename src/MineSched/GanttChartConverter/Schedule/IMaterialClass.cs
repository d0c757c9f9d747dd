/*
 * A named material class that can be compared for equality with others.
 */
using System;

namespace MineSched.GanttChartConverter.Schedule
{
    public interface IMaterialClass : IEquatable<IMaterialClass>
    {
        string Name { get; }
    }
}
