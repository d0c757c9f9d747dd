/*
 * Fills a BenchSubset with azimuth, containing location, legacy name, name and shape, then a
 * counted list of blocks, then a z elevation. This is the BenchPolygonSubset layout without the
 * polygon string.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
    internal class BenchSubsetReader
    {
        public void Read(BenchSubset item, BinaryReader dataReader, ValueReader reader)
        {
            item.Azimuth = dataReader.ReadDouble();
            item.ContainingLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
            item.LegacyName = dataReader.ReadStringWithNullFlag();
            item.Name = dataReader.ReadStringWithNullFlag();
            item.Shape = reader.ReadClass_MineSched_Results_Types_SpatialTypes_SolidShape(dataReader);
            // The count is a 4-byte unsigned value; a zero count yields an empty list rather than
            // null.
            var blocks = dataReader.ReadUInt32();
            var blocksList = new List<MineSched.Results.Types.LocationTypes.BlockTypes.Block>();
            for (ulong c_blocks = 0; c_blocks < blocks; c_blocks++)
            {
                blocksList.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(dataReader));
            }
            item.blocks = blocksList;
            // The elevation is the record's final 8 bytes.
            item.zElevation = dataReader.ReadDouble();
        }
    }
}
