using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// A scheduled item in the chart, with dates, links, resources and custom fields.
    /// </summary>
    public interface ITask : IEquatable<ITask>
    {
        /// <summary>
        /// Get or set the task name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Get or set the task start date.
        /// </summary>
        System.DateTime StartDate { get; set; }

        /// <summary>
        /// Get or set the task end date.
        /// </summary>
        System.DateTime EndDate { get; set; }
        
        /// <summary>
        /// Add a new precedence from this task to another task with specified time <paramref name="lag"/>
        /// between the end date of this task and the start date of <paramref name="predecessorTask"/>.
        /// </summary>
        /// <param name="predecessorTask">The task that this task precedes.</param>
        /// <param name="lag">The time between the end date of this task and the
        /// start date of task specified by the <paramref name="predecessorTask"/> parameter.</param>
        /// <returns>A new precedence.</returns>
        IFinishToStartPrecedence AddPrecedence(ITask predecessorTask, TimeSpan lag);

        /// <summary>
        /// Get all precedences in which the start date of this task depends on this tasks
        /// end date + an interval.
        /// </summary>
        /// <returns>An array of <see cref="IFinishToStartPrecedence"/> objects that contains
        /// precedences.</returns>
        IFinishToStartPrecedence[] AllPrecedences { get; }

        /// <summary>
        /// Creates a child task under this one, used for summary tasks.
        /// </summary>
        ITask AddSubTask();

        /// <summary>
        /// Assign the specified work resource to this task.
        /// </summary>
        IWorkResourceAssignment AssignResource(IWorkResource resource);

        /// <summary>
        /// Assign the specified material resource to this task.
        /// </summary>
        IMaterialResourceAssignment AssignResource(IMaterialResource resource);

        /// <summary>
        /// Get all resource assignments.
        /// </summary>
        IResourceAssignment[] AllResourceAssignments { get; }

        /// <summary>
        /// Set the value of a numeric field
        /// </summary>
        /// <param name="field">The field identifier.</param>
        /// <param name="value">The value to set.</param>
        void SetNumericField(NumericFieldId field, double value);
        
        /// <summary>
        /// Get the value of a numeric field
        /// </summary>
        /// <param name="field">The field identifier.</param>
        /// <returns>The value of the field.</returns>
        double GetNumericField(NumericFieldId field);

        /// <summary>
        /// Set the value of a text field
        /// </summary>
        /// <param name="field">The field identifier.</param>
        /// <param name="value">The value to set.</param>
        void SetTextField(TextFieldId field, string value);

        /// <summary>
        /// Get the value of a text field
        /// </summary>
        /// <param name="field">The field identifier.</param>
        /// <returns>The value of the field.</returns>
        string GetTextField(TextFieldId field);
    }
}
