/*
 * Fills a BenchActivityDateRange with activity type, bench, end date, mining location and start
 * date, in that order.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
    internal class BenchActivityDateRangeReader
    {
        public void Read(BenchActivityDateRange item, BinaryReader dataReader, ValueReader reader)
        {
            item.Activity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            // The bench is stored as an 8-byte double, not as an integer index.
            item.Bench = dataReader.ReadDouble();
            item.EndDate = dataReader.ReadDateTime();
            item.Location = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.StartDate = dataReader.ReadDateTime();
        }
    }
}
