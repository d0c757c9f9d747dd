/*
 * Maps a material measure, restricted to the listed material classes, to a numeric or text task
 * field, and gives the name for that field.
 */
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter
{
    public struct MiningMeasureToField
    {
        public IMaterialMeasure Measure;

        public IMaterialClass[] MaterialClasses;

        public NumericOrTextField FieldId;

        public string FieldName;
    }
}
