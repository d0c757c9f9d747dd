/*
 * Fills a LocationAncillaryActivity with its activity type, mining location and total work
 * quantity, each decoded in turn by ValueReader. The layout is the group variant's without the
 * group name.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes
{
    internal class LocationAncillaryActivityReader
    {
        public void Read(LocationAncillaryActivity item, BinaryReader dataReader, ValueReader reader)
        {
            item.ActivityType = reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader);
            item.Location = reader.ReadClass_MineSched_Results_Types_LocationTypes_MiningLocation(dataReader);
            item.TotalWork = reader.ReadClass_MineSched_Results_Helpers_Material_Quantity(dataReader);
        }
    }
}
