/*
 * Fills a FillBlock with its number, its owning subset, its volume and its box geometry.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes
{
    internal class FillBlockReader
    {
        public void Read(FillBlock item, BinaryReader dataReader, ValueReader reader)
        {
            item.Number = dataReader.ReadInt32();
            item.Subset = reader.ReadClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(dataReader);
            // After the 4-byte number and the subset come seven 8-byte doubles, 56 bytes in all.
            // Each axis's centre is read right before its size.
            item.Volume = dataReader.ReadDouble();
            item.XCentre = dataReader.ReadDouble();
            item.XSize = dataReader.ReadDouble();
            item.YCentre = dataReader.ReadDouble();
            item.YSize = dataReader.ReadDouble();
            item.ZCentre = dataReader.ReadDouble();
            item.ZSize = dataReader.ReadDouble();
        }
    }
}
