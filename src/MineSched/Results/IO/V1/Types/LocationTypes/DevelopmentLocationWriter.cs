/*
 * Writes a DevelopmentLocation as its description, through the ValueWriter's
 * SpatialLocationDescription method, then its length cast to an 8-byte double, then its name
 * through WriteStringWithNullFlag. Write queues the item and only the outermost call drains the
 * queue through DoWrite, so nested writes come after the current one.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
  internal class DevelopmentLocationWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(DevelopmentLocation item, ValueWriter writer)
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

    public void DoWrite(DevelopmentLocation item, ValueWriter writer) {
      writer.WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(item.Description, dataWriter);
      dataWriter.Write((double)item.Length);
      dataWriter.WriteStringWithNullFlag(item.Name);
    }

    private List<DevelopmentLocation> itemsToWrite = new List<DevelopmentLocation>();
  }
}
