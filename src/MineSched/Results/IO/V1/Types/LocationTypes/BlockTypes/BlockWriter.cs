/*
 * Writes a Block as its number, subset, volume and the centre and size on each axis. The subset
 * goes through the ValueWriter; every other value goes straight to dataWriter. Write queues the
 * block and only its outermost call runs DoWrite, so a block reached again during DoWrite is
 * written afterwards rather than in the middle.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes
{
  internal class BlockWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(Block item, ValueWriter writer)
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

    public void DoWrite(Block item, ValueWriter writer) {
      dataWriter.Write(item.Number);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(item.Subset, dataWriter);
      dataWriter.Write((double)item.Volume);
      // Per axis, the centre precedes the size, with axes in X, Y, Z order.
      dataWriter.Write((double)item.XCentre);
      dataWriter.Write((double)item.XSize);
      dataWriter.Write((double)item.YCentre);
      dataWriter.Write((double)item.YSize);
      dataWriter.Write((double)item.ZCentre);
      dataWriter.Write((double)item.ZSize);
    }

    private List<Block> itemsToWrite = new List<Block>();
  }
}
