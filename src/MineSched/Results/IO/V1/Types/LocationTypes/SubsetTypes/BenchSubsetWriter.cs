/*
 * Writes a BenchSubset as the BlockSubset layout followed by zElevation: azimuth as a double,
 * containing location, legacy name, name, shape, the count-prefixed block list, then zElevation.
 * Location, shape and blocks go through the ValueWriter. Write queues items and only its outermost
 * call drains the queue, so a nested Write is written after the current subset.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
  internal class BenchSubsetWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(BenchSubset item, ValueWriter writer)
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

    public void DoWrite(BenchSubset item, ValueWriter writer) {
      dataWriter.Write((double)item.Azimuth);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.ContainingLocation, dataWriter);
      dataWriter.WriteStringWithNullFlag(item.LegacyName);
      dataWriter.WriteStringWithNullFlag(item.Name);
      writer.WriteClass_MineSched_Results_Types_SpatialTypes_SolidShape(item.Shape, dataWriter);
      // An int count precedes the blocks, so two blocks write 2 followed by two Block entries; an
      // empty list writes only 0.
      dataWriter.Write(item.blocks.Count);
      for (int i = 0; i < item.blocks.Count; i++) writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.blocks[i], dataWriter);
      dataWriter.Write(item.zElevation);
    }

    private List<BenchSubset> itemsToWrite = new List<BenchSubset>();
  }
}
