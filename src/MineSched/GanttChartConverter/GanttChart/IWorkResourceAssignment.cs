using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// Assignment of a work resource to a task.
    /// </summary>
    public interface IWorkResourceAssignment : IResourceAssignment, IEquatable<IResourceAssignment>
    {
        /// <summary>
        /// Get the work resource.
        /// </summary>
        IWorkResource WorkResource { get; }
    }
}
