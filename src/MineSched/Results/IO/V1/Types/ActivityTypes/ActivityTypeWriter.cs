/*
 * Writes an ActivityType to dataWriter as its IsMining value followed by its Name through
 * WriteStringWithNullFlag. Write queues the item and only its outermost call drains the queue
 * through DoWrite, so re-entrant calls are written afterwards in first-in, first-out order.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
  internal class ActivityTypeWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(ActivityType item, ValueWriter writer)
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

    public void DoWrite(ActivityType item, ValueWriter writer) {
      dataWriter.Write(item.IsMining);
      dataWriter.WriteStringWithNullFlag(item.Name);
    }

    private List<ActivityType> itemsToWrite = new List<ActivityType>();
  }
}
