/*
 * Fills a GroupAncillaryActivityWork with seven values in a fixed order. The activity type,
 * location, period and resource are nested objects decoded through ValueReader, placed between
 * plain reads.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes
{
    internal class GroupAncillaryActivityWorkReader
    {
        public void Read(GroupAncillaryActivityWork item, BinaryReader dataReader, ValueReader reader)
        {
            item.AncillaryActivity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            // Fraction completed and work completed are separate 8-byte doubles read at different
            // points in the sequence. Neither is derived from the other here.
            item.FractionCompleted = dataReader.ReadDouble();
            item.Group = dataReader.ReadStringWithNullFlag();
            item.Location = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
            item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(dataReader);
            item.WorkCompleted = dataReader.ReadDouble();
        }
    }
}
