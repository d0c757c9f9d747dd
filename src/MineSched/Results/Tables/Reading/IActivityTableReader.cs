/*
 * Read access to activity results: activity types, date ranges, heading development details,
 * ancillary activities and their work at location and group level, mining and fill block
 * fractions, and last blocks mined. Every member is an IEnumerable, so a caller that needs a count
 * or several passes may want to materialise it first.
 */
using System.Collections.Generic;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.DevelopmentTypes;

namespace MineSched.Results.Tables.Reading
{
    public interface IActivityTableReader
    {
        IEnumerable<ActivityType> ActivityTypes { get; }

        IEnumerable<ActivityDateRange> ActivityDateRanges { get; }

        IEnumerable<DevelopmentDetail> HeadingDevelopment { get; }

        IEnumerable<LocationAncillaryActivity> LocationAncillaryActivities { get; }

        IEnumerable<GroupAncillaryActivity> GroupAncillaryActivities { get; }

        IEnumerable<LocationAncillaryActivityWork> LocationAncillaryActivityWork { get; }

        IEnumerable<GroupAncillaryActivityWork> GroupAncillaryActivityWork { get; }

        IEnumerable<MiningBlockFraction> MiningBlockFractions { get; }

        IEnumerable<FillBlockFraction> FillBlockFractions { get; }

        IEnumerable<LastBlockMined> LastBlocksMined { get; }
    }
}
