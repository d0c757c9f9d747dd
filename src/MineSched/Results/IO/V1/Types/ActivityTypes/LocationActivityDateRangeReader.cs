/*
 * Fills a LocationActivityDateRange with activity type, end date, mining location and start date.
 * This is the group variant's layout without the group name.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
    internal class LocationActivityDateRangeReader
    {
        public void Read(LocationActivityDateRange item, BinaryReader dataReader, ValueReader reader)
        {
            item.Activity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            // As in the other date ranges, the end date comes before the start date.
            item.EndDate = dataReader.ReadDateTime();
            item.Location = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.StartDate = dataReader.ReadDateTime();
        }
    }
}
