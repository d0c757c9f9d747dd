/*
 * Writes an AncillaryActivityResource as its Name alone, through WriteStringWithNullFlag. Write
 * queues the item and only the outermost call drains the queue through DoWrite, so a Write reached
 * while DoWrite runs is written after the current item rather than inside it.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
  internal class AncillaryActivityResourceWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(AncillaryActivityResource item, ValueWriter writer)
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

    public void DoWrite(AncillaryActivityResource item, ValueWriter writer) {
      dataWriter.WriteStringWithNullFlag(item.Name);
    }

    private List<AncillaryActivityResource> itemsToWrite = new List<AncillaryActivityResource>();
  }
}
