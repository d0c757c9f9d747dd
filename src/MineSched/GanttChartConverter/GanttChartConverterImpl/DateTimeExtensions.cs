/*
 * Tests whether a date-time falls exactly at midnight, whatever its date.
 */
using System;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl
{
    public static class DateTimeExtensions
    {
        public static bool IsMidnight(this DateTime date)
        {
            return date.TimeOfDay.TotalSeconds == 0;
        }
    }
}
