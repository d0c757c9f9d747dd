/*
 * Writes an AncillaryActivityResourceCapacity as its effective date, measure, resource and value,
 * in that order. The measure and resource go through the ValueWriter; the date goes through
 * WriteDateTime and the value as a double. Write queues items and only its outermost call drains
 * the queue through DoWrite.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
  internal class AncillaryActivityResourceCapacityWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(AncillaryActivityResourceCapacity item, ValueWriter writer)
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

    public void DoWrite(AncillaryActivityResourceCapacity item, ValueWriter writer) {
      dataWriter.WriteDateTime(item.DateEffective);
      writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);
      writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);
      // Cast so the value always takes the 8-byte double overload.
      dataWriter.Write((double)item.Value);
    }

    private List<AncillaryActivityResourceCapacity> itemsToWrite = new List<AncillaryActivityResourceCapacity>();
  }
}
