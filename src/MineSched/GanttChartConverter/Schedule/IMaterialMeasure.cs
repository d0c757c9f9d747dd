/*
 * A named material measure used by field mappings and by material movement queries.
 */
using System;

namespace MineSched.GanttChartConverter.Schedule
{
    public interface IMaterialMeasure : IEquatable<IMaterialMeasure>
    {
        string Name { get; }
    }
}
