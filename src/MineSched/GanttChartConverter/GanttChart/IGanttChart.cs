using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// The chart being built or updated: tasks, resources, calendars and custom field names.
    /// </summary>
    public interface IGanttChart : IEquatable<IGanttChart>
    {
        string Name { get; set; }

        /// <summary>
        /// The whole keyword array is replaced on set.
        /// </summary>
        string[] Keywords { get; set; }

        string Comments { get; set; }

        /// <summary>
        /// Expected to be set from the first schedule period's start date.
        /// </summary>
        System.DateTime StartDate { get; set; }

        /// <summary>
        /// Calendar for tasks that carry no resource-specific calendar.
        /// </summary>
        ICalendar DefaultCalendar { get; set; }

        /// <summary>
        /// Creates a top-level task; subtasks come from ITask.AddSubTask.
        /// </summary>
        ITask CreateTask();
        ITask[] AllTasks { get; }

        IWorkResource AddWorkResource();
        IMaterialResource AddMaterialResource();
        IResource[] AllResources { get; }

        ICalendar CreateCalendar(string name);
        /// <summary>
        /// Calendar names are not guaranteed unique; lookups take the first match.
        /// </summary>
        ICalendar[] AllCalendars { get; }

        /// <summary>
        /// Sets the display name of a custom numeric field.
        /// </summary>
        void SetNumericFieldName(NumericFieldId fieldId, string name);
        string GetNumericFieldName(NumericFieldId fieldId);

        void SetTextFieldName(TextFieldId fieldId, string name);
        string GetTextFieldName(TextFieldId fieldId);
    }

    /// <summary>
    /// Creates empty Gantt charts for the converter.
    /// </summary>
    public interface IGanttChartFactory
    {
        /// <summary>
        /// Create a new Gantt chart. 
        /// 
        /// This methods is actually deprecated. To create Gantt chart that uses calendars
        /// etc. events, we need a GanttChartEventingFactory object.
        /// </summary>
        /// <returns>Gantt chart object.</returns>
        IGanttChart CreateGanttChart();
    }
}
