/*
 * Fills an ActivityDateRange: the activity type through ValueReader, then two dates.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
    internal class ActivityDateRangeReader
    {
        public void Read(ActivityDateRange item, BinaryReader dataReader, ValueReader reader)
        {
            item.Activity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            // The end date is stored before the start date. Both use the same encoding, so
            // swapping these reads would silently swap the dates.
            item.EndDate = dataReader.ReadDateTime();
            item.StartDate = dataReader.ReadDateTime();
        }
    }
}
