/*
 * Writes a FillBlock with exactly the layout used for Block: number, subset through the
 * ValueWriter, then volume and the X, Y, Z centre and size pairs as doubles. Write queues items
 * and only its outermost call drains the queue, so re-entrant calls are written after the current
 * one.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.BlockTypes
{
  internal class FillBlockWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(FillBlock item, ValueWriter writer)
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

    public void DoWrite(FillBlock item, ValueWriter writer) {
      // Number uses whichever BinaryWriter.Write overload matches its declared type, so its width
      // follows that type.
      dataWriter.Write(item.Number);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(item.Subset, dataWriter);
      dataWriter.Write((double)item.Volume);
      dataWriter.Write((double)item.XCentre);
      dataWriter.Write((double)item.XSize);
      dataWriter.Write((double)item.YCentre);
      dataWriter.Write((double)item.YSize);
      dataWriter.Write((double)item.ZCentre);
      dataWriter.Write((double)item.ZSize);
    }

    private List<FillBlock> itemsToWrite = new List<FillBlock>();
  }
}
