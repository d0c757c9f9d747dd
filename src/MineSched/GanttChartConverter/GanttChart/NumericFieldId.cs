/*
 * Numbers the twenty numeric task fields from zero. ITask and IGanttChart take these ids to read
 * and write a field's value and its name.
 */
namespace MineSched.GanttChartConverter.GanttChart
{
    public enum NumericFieldId : int
    {
        Number1 = 0,
        Number2 = 1,
        Number3 = 2,
        Number4 = 3,
        Number5 = 4,
        Number6 = 5,
        Number7 = 6,
        Number8 = 7,
        Number9 = 8,
        Number10 = 9,
        Number11 = 10,
        Number12 = 11,
        Number13 = 12,
        Number14 = 13,
        Number15 = 14,
        Number16 = 15,
        Number17 = 16,
        Number18 = 17,
        Number19 = 18,
        Number20 = 19
    }
}
