/*
 * Maps a named activity label to a text field, and gives the name for that field.
 */
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter
{
    public struct LabelToField
    {
        public string LabelName;

        public TextFieldId FieldId;

        public string FieldName;
    }
}
