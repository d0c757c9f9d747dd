using System;

namespace MineSched.GanttChartConverter.GanttChart
{
	/// <summary>
	/// Links one resource to one task.
	/// </summary>
	public interface IResourceAssignment : IEquatable<IResourceAssignment>
	{
        /// <summary>
        /// Get the assigned resource.
        /// </summary>
        IResource Resource { get; }

        /// <summary>
        /// Get the task to which the resource is assigned.
        /// </summary>
        ITask Task { get; }

        /// <summary>
        /// Delete this assignment.
        /// </summary>
        void Delete();
	}
}
