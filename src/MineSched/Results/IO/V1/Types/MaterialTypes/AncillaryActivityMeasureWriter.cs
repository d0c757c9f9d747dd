/*
 * Writes an AncillaryActivityMeasure as aggregation type, name, weighting type, material table and
 * material table index, in that order. The two enums and the table go through the ValueWriter;
 * name and index go straight to dataWriter. Write queues items and only its outermost call drains
 * the queue through DoWrite.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
  internal class AncillaryActivityMeasureWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(AncillaryActivityMeasure item, ValueWriter writer)
    {
      writeNestCount++;
      itemsToWrite.Add(item);
      if (writeNestCount == 1)
      {
        while (itemsToWrite.Count > 0)
        {
          var nextItem = itemsToWrite[0];
          itemsToWrite.RemoveAt(0);
          DoWrite(nextItem, writer);
        }
      }
      writeNestCount--;
    }

    public void DoWrite(AncillaryActivityMeasure item, ValueWriter writer) {
      writer.WriteEnum_MineSched_Results_Types_MaterialTypes_AggregationType(item.Aggregation, dataWriter);
      dataWriter.WriteStringWithNullFlag(item.Name);
      writer.WriteEnum_MineSched_Results_Types_MaterialTypes_WeightingType(item.WeightBy, dataWriter);
      writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);
      // The index is written uncast, with the overload of its declared type, right after the
      // table.
      dataWriter.Write(item.MaterialTableIndex);
    }

    private List<AncillaryActivityMeasure> itemsToWrite = new List<AncillaryActivityMeasure>();
  }
}
