/*
 * Fills an ActivityPrecedence with two halves of identical layout, primary then secondary. Each
 * half is an activity type, a bench double, a group name, a mining location and a precedence type
 * enum. Only the field names differ between the halves, so all five primary reads must complete
 * before the secondary activity type is decoded.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.PrecedenceTypes;

namespace MineSched.Results.IO.V1.Types.PrecedenceTypes
{
    internal class ActivityPrecedenceReader
    {
        public void Read(ActivityPrecedence item, BinaryReader dataReader, ValueReader reader)
        {
            item.PrimaryActivity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            item.PrimaryBench = dataReader.ReadDouble();
            item.PrimaryGroup = dataReader.ReadStringWithNullFlag();
            item.PrimaryLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.PrimaryType = reader.ReadEnum_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceType(dataReader);
            // The secondary half begins here, with the same field order as the primary half.
            item.SecondaryActivity = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            item.SecondaryBench = dataReader.ReadDouble();
            item.SecondaryGroup = dataReader.ReadStringWithNullFlag();
            item.SecondaryLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.SecondaryType = reader.ReadEnum_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceType(dataReader);
        }
    }
}
