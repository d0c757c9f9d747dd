/*
 * Enumerates time-scale units from hours to years, plus a period unit.
 */
using MineSched.Util.Localization;

namespace MineSched.UI.Gantt
{
    public enum TimeScaleType
    {
        Hours,
        Days,
        Weeks,
        Months,
        Years,
        Period,
    }
}
