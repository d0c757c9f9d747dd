/*
 * Write side of the activity table, with one add method for each record kind the activity reader
 * exposes, from activity types and date ranges to block fractions and last blocks mined. Each
 * method takes a single record, and there is no removal or bulk method, so records are added one
 * call at a time.
 */
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.DevelopmentTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface IActivityTableWriter
    {
        void AddActivityType(ActivityType type);

        void AddActivityDateRange(ActivityDateRange value);

        void AddHeadingDevelopment(DevelopmentDetail value);

        void AddLocationAncillaryActivity(LocationAncillaryActivity value);

        void AddGroupAncillaryActivity(GroupAncillaryActivity value);

        void AddLocationAncillaryActivityWork(LocationAncillaryActivityWork value);

        void AddGroupAncillaryActivityWork(GroupAncillaryActivityWork value);

        void AddMiningBlockFraction(MiningBlockFraction value);

        void AddFillBlockFraction(FillBlockFraction value);

        void AddLastBlockMined(LastBlockMined value);
    }
}
