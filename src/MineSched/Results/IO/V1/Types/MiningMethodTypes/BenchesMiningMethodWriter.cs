/*
 * Writes a BenchesMiningMethod as its bench elevation enum, through the ValueWriter, followed by
 * StringFilename through WriteStringWithNullFlag. Write queues each item and only the outermost
 * call drains the queue through DoWrite, so a Write reached during DoWrite is written once the
 * current item is done.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
  internal class BenchesMiningMethodWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(BenchesMiningMethod item, ValueWriter writer)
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

    public void DoWrite(BenchesMiningMethod item, ValueWriter writer) {
      writer.WriteEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(item.BenchElevation, dataWriter);
      dataWriter.WriteStringWithNullFlag(item.StringFilename);
    }

    private List<BenchesMiningMethod> itemsToWrite = new List<BenchesMiningMethod>();
  }
}
