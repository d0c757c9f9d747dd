using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// A consumable resource whose quantities are assigned to tasks.
    /// </summary>
    public interface IMaterialResource : IResource, IEquatable<IResource>
    {
    }
}
