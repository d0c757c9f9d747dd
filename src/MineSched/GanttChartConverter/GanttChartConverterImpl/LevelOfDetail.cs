/*
 * Three detail levels: locations only, sublocations only, or sublocations with summaries.
 */
namespace MineSched.GanttChartConverter.GanttChartConverterImpl
{
    public enum LevelOfDetail
    {
        LocationsOnly,
        SubLocationsOnly,
        SubLocationsWithSummaries
    }
}
