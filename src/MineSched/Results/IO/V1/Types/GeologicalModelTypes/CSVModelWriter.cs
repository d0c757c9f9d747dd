/*
 * Writes a CSVModel with the same layout as BlockModel: FilePath then Name, each through
 * WriteStringWithNullFlag. Write queues the item and only its outermost call drains the queue
 * through DoWrite, so a nested Write is written after the current one.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.GeologicalModelTypes;

namespace MineSched.Results.IO.V1.Types.GeologicalModelTypes
{
  internal class CSVModelWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(CSVModel item, ValueWriter writer)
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

    public void DoWrite(CSVModel item, ValueWriter writer) {
      dataWriter.WriteStringWithNullFlag(item.FilePath);
      dataWriter.WriteStringWithNullFlag(item.Name);
    }

    private List<CSVModel> itemsToWrite = new List<CSVModel>();
  }
}
