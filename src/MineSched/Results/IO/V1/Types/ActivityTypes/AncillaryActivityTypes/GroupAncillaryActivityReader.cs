/*
 * Fills a GroupAncillaryActivity in stream order: activity type, group name, mining location and
 * total work. The three objects are decoded by ValueReader and the name by ReadStringWithNullFlag.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes
{
    internal class GroupAncillaryActivityReader
    {
        public void Read(GroupAncillaryActivity item, BinaryReader dataReader, ValueReader reader)
        {
            item.ActivityType = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            item.Group = dataReader.ReadStringWithNullFlag();
            item.Location = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.TotalWork = reader.ReadClass_MineSched_Results_Helpers_Material_Quantity(dataReader);
        }
    }
}
