/*
 * Maps a named sublocation data value to a text field, and gives the name for that field.
 */
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter
{
    public struct SubLocationDataToField
    {
        public string DataName;

        public TextFieldId FieldId;

        public string FieldName;
    }
}
