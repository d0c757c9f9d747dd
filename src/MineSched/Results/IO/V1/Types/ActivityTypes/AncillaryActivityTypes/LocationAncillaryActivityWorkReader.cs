/*
 * Fills a LocationAncillaryActivityWork. Its byte layout matches the group work record without the
 * group name, but here the activity type goes into a field named Activity rather than
 * AncillaryActivity.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes
{
    internal class LocationAncillaryActivityWorkReader
    {
        public void Read(LocationAncillaryActivityWork item, BinaryReader dataReader, ValueReader reader)
        {
            item.Activity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            item.FractionCompleted = dataReader.ReadDouble();
            item.Location = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
            item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(dataReader);
            // These are the record's last 8 bytes; the caller's next read starts right after them.
            item.WorkCompleted = dataReader.ReadDouble();
        }
    }
}
