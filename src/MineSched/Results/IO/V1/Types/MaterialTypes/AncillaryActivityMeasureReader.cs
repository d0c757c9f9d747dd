/*
 * Fills an AncillaryActivityMeasure: the aggregation and weighting enums, decoded by ValueReader,
 * on either side of its name, then its material table and an Int32 index.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
    internal class AncillaryActivityMeasureReader
    {
        public void Read(AncillaryActivityMeasure item, BinaryReader dataReader, ValueReader reader)
        {
            item.Aggregation = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_AggregationType(dataReader);
            item.Name = dataReader.ReadStringWithNullFlag();
            item.WeightBy = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_WeightingType(dataReader);
            item.MaterialTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
            // The index is a 4-byte signed integer stored right after the nested table object.
            item.MaterialTableIndex = dataReader.ReadInt32();
        }
    }
}
