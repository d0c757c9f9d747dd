/*
 * ITask helpers that write a measured value into whichever field a mapping names, and that remove
 * a resource's assignments from a task. AssignValue passes a number straight to a numeric field,
 * but formats it with the invariant culture for a text field, so 2.5 is stored as the text "2.5"
 * on any locale.
 */
using System;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Assign numeric or text field according to <paramref name="fieldId"/>
        /// </summary>
        internal static void AssignValue(this ITask task, 
            NumericOrTextField fieldId, double value)
        {
            // A default NumericOrTextField has neither id set, so it falls through both branches
            // and leaves the task unchanged.
            if (fieldId.IsNumeric)
            {
                task.SetNumericField(fieldId.NumericField, value);
            }
            else if (fieldId.IsText)
            {
                task.SetTextField(
                    fieldId.TextField,
                    GanttChartConverterHelpers.FormatNumeric(value));
            }
        }

        /// <summary>
        /// Delete all resource assignments with <paramref name="resource"/>
        /// </summary>
        internal static void DeleteAssignmentsForResource(
            this ITask task, IResource resource)
        {
            foreach (var assignment in task.AllResourceAssignments)
            {
                // Matching uses Equals on the assigned resource, and every matching assignment is
                // deleted, not just the first one.
                if (assignment.Resource.Equals(resource))
                {
                    assignment.Delete();
                }
            }
        }
    }
}
