/*
 * Fills a GroupActivityDateRange: activity type, end date, group name, mining location, then start
 * date.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
    internal class GroupActivityDateRangeReader
    {
        public void Read(GroupActivityDateRange item, BinaryReader dataReader, ValueReader reader)
        {
            item.Activity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            // The group name and the location sit between the two dates, so both must be read in
            // full before the start date lines up.
            item.EndDate = dataReader.ReadDateTime();
            item.Group = dataReader.ReadStringWithNullFlag();
            item.Location = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.StartDate = dataReader.ReadDateTime();
        }
    }
}
