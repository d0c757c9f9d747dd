/*
 * Writes a DevelopmentDetail as the heading, through the ValueWriter's DevelopmentLocation method,
 * then the length as a double, then the When date through WriteDateTime. Write queues each item
 * and only the outermost call drains the queue, so DoWrite runs once per queued item in the order
 * queued.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.DevelopmentTypes;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.DevelopmentTypes
{
  internal class DevelopmentDetailWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(DevelopmentDetail item, ValueWriter writer)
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

    public void DoWrite(DevelopmentDetail item, ValueWriter writer) {
      writer.WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocation(item.Heading, dataWriter);
      dataWriter.Write((double)item.Length);
      dataWriter.WriteDateTime(item.When);
    }

    private List<DevelopmentDetail> itemsToWrite = new List<DevelopmentDetail>();
  }
}
