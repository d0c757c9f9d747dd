/*
 * Writes a BlockFraction as its block, fraction complete, period and resource, in that order, with
 * the block, period and resource delegated to the ValueWriter. Write queues each item and only its
 * outermost call drains the queue through DoWrite, so calls reached during DoWrite are written
 * afterwards.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes
{
  internal class BlockFractionWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(BlockFraction item, ValueWriter writer)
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

    public void DoWrite(BlockFraction item, ValueWriter writer) {
      writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.Block, dataWriter);
      // Cast to double so the fraction always goes out through the 8-byte double overload.
      dataWriter.Write((double)item.FractionComplete);
      writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);
      writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);
    }

    private List<BlockFraction> itemsToWrite = new List<BlockFraction>();
  }
}
