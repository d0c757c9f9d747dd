/*
 * Enumerations that classify scheduling activities: the kind of work an activity is, how an
 * activity is split into parts, and the unit those splits are measured in, all with implicit
 * values following declaration order from zero.
 */
using Localization = MineSched.Util.Localization;

namespace MineSched.Model.Activities
{
    #region ActivitySplitting
    [Localization.NonLocalised()]
    public enum ActivitySplitting
    {
        Polygon,
        Quantity,
        Percentage,
        BySplits,
        Sequenced,
    }
    #endregion
   
    public enum ActivitySplittingUnits
    {
        Volume,
        Mass,
        Length,
        User
    }

    public enum ActivityType
    {
        Mining,
        Drilling,
        Blasting,
        Barricade,
        Backfill,
        Custom,
        Hole,
        Constant,
        AssignStock,
        ServiceType_Mining,
        Stockpile,
        Random,
        Equipment,
        Milestone,
        Rework,
        Setup,
    }
}
