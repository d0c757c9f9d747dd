/*
 * Numbers the thirty text task fields from zero. Label and sublocation-data mappings can only
 * target these fields. Measure mappings reach them through NumericOrTextField, and their numbers
 * are written as text.
 */
namespace MineSched.GanttChartConverter.GanttChart
{
    public enum TextFieldId : int
    {
        Text1 = 0,
        Text2 = 1,
        Text3 = 2,
        Text4 = 3,
        Text5 = 4,
        Text6 = 5,
        Text7 = 6,
        Text8 = 7,
        Text9 = 8,
        Text10 = 9,
        Text11 = 10,
        Text12 = 11,
        Text13 = 12,
        Text14 = 13,
        Text15 = 14,
        Text16 = 15,
        Text17 = 16,
        Text18 = 17,
        Text19 = 18,
        Text20 = 19,
        Text21 = 20,
        Text22 = 21,
        Text23 = 22,
        Text24 = 23,
        Text25 = 24,
        Text26 = 25,
        Text27 = 26,
        Text28 = 27,
        Text29 = 28,
        Text30 = 29
    }
}
