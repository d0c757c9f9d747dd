/*
 * Reads a StandardMeasure with the same field sequence as a Quality: aggregation enum, name,
 * weighting enum, a material table decoded via the ValueReader, then the table index as an Int32.
 */
using System.IO;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
  internal class StandardMeasureReader 
  {
    public void Read(StandardMeasure item, BinaryReader dataReader, ValueReader reader)
    {
      item.Aggregation = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_AggregationType(dataReader);
      item.Name = dataReader.ReadStringWithNullFlag();
      item.WeightBy = reader.ReadEnum_MineSched_Results_Types_MaterialTypes_WeightingType(dataReader);
      item.MaterialTable = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
      item.MaterialTableIndex = dataReader.ReadInt32();
    }
  }
}
