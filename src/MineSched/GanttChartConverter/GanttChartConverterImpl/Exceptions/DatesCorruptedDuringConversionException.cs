/*
 * Holds the details of a task whose date came out different from the expected date during
 * conversion, keeping the task name and both dates. The message key and format arguments are
 * passed unchanged to the base exception.
 */
using System;
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl.Exceptions
{
    public class DatesCorruptedDuringConversionException : GanttChartConverterException
    {
        public readonly string TaskName;
        public readonly DateTime ExpectedDate;
        public readonly DateTime ActualDate;

        public DatesCorruptedDuringConversionException(string taskName, DateTime expectedDate, DateTime actualDate, string messageKey, params object[] args) : base(messageKey, args)
        {
            TaskName = taskName;
            ExpectedDate = expectedDate;
            ActualDate = actualDate;
        }
    }
}
