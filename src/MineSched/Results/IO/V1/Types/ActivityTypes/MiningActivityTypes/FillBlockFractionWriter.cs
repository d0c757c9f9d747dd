/*
 * Writes a FillBlockFraction with BlockFraction's layout plus the fill block inserted right after
 * the block: block, fill block, fraction complete, period, resource. Only the fraction goes
 * straight to dataWriter; the rest go through the ValueWriter. Write queues items and only its
 * outermost call runs DoWrite, deferring re-entrant ones until the current item is done.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes
{
  internal class FillBlockFractionWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(FillBlockFraction item, ValueWriter writer)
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

    public void DoWrite(FillBlockFraction item, ValueWriter writer) {
      writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.Block, dataWriter);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(item.FillBlock, dataWriter);
      // The double cast fixes the fraction at 8 bytes in the stream.
      dataWriter.Write((double)item.FractionComplete);
      writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
      writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);
    }

    private List<FillBlockFraction> itemsToWrite = new List<FillBlockFraction>();
  }
}
