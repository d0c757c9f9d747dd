/*
 * Holds the details of a precedence whose secondary task starts before its primary task ends. It
 * keeps both task names, the primary end date and the secondary start date as public read-only
 * fields.
 */
using System;
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl.Exceptions
{
    public class IncompatibleDatesForPrecedenceException : GanttChartConverterException
    {
        public readonly string PrimaryTaskName;
        public readonly string SecondaryTaskName;
        public readonly DateTime PrimaryEndDate;
        public readonly DateTime SecondaryStartDate;

        /// <summary>
        /// The base message is one fixed sentence that contains neither the task names nor the
        /// dates. Code that reports the error has to read them from the fields.
        /// </summary>
        public IncompatibleDatesForPrecedenceException(
            string primaryTaskName, string secondaryTaskName,
            DateTime primaryEndDate, DateTime secondaryStartDate)
            : base(
                "Start date of secondary task should not be before the end date of the primary task for a precedence")
        {
            PrimaryTaskName = primaryTaskName;
            SecondaryTaskName = secondaryTaskName;
            PrimaryEndDate = primaryEndDate;
            SecondaryStartDate = secondaryStartDate;
        }
    }
}
