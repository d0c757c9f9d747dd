/*
 * Formats numbers with the invariant culture, so text fields get the same decimal separator on any
 * machine locale.
 */
using System.Globalization;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter.GanttChartConverterImpl
{
    public static class GanttChartConverterHelpers
    {
        internal static string FormatNumeric(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
