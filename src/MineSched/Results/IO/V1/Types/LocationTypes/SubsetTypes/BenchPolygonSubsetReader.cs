/*
 * Fills a BenchPolygonSubset in three parts. First come the five leading fields it shares with
 * BenchSubset and BlockSubset, then a UInt32-counted list of blocks, then a polygon string and the
 * bench elevation.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
    internal class BenchPolygonSubsetReader
    {
        public void Read(BenchPolygonSubset item, BinaryReader dataReader, ValueReader reader)
        {
            item.Azimuth = dataReader.ReadDouble();
            item.ContainingLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
            item.LegacyName = dataReader.ReadStringWithNullFlag();
            item.Name = dataReader.ReadStringWithNullFlag();
            item.Shape = reader.ReadClass_MineSched_Results_Types_SpatialTypes_SolidShape(dataReader);
            // A zero count stores an empty list. Each block is decoded completely before the next,
            // with no per-block length.
            var blocks = dataReader.ReadUInt32();
            var blocksList = new List<MineSched.Results.Types.LocationTypes.BlockTypes.Block>();
            for (ulong c_blocks = 0; c_blocks < blocks; c_blocks++)
            {
                blocksList.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(dataReader));
            }
            item.blocks = blocksList;
            // The polygon comes after the blocks and before the elevation; this string is the only
            // difference from the BenchSubset layout.
            item.polygon = dataReader.ReadStringWithNullFlag();
            item.zElevation = dataReader.ReadDouble();
        }
    }
}
