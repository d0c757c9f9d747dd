/*
 * Whether CSV titles run horizontally across or vertically down.
 */
namespace MineSched.PublishResults.CustomReports
{
    public enum CSVOrientation { TitlesHorizontal, TitlesVertical }
}
