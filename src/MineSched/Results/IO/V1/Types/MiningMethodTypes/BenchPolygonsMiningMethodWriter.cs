/*
 * Writes a BenchPolygonsMiningMethod as its bench elevation enum through the ValueWriter, then
 * StringFilename and StringIDRange through WriteStringWithNullFlag. The first two values match the
 * BenchesMiningMethod layout, with StringIDRange appended. Write queues items and only its
 * outermost call drains the queue, so re-entrant writes follow the current one.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
  internal class BenchPolygonsMiningMethodWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(BenchPolygonsMiningMethod item, ValueWriter writer)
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

    public void DoWrite(BenchPolygonsMiningMethod item, ValueWriter writer) {
      writer.WriteEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(item.BenchElevation, dataWriter);
      dataWriter.WriteStringWithNullFlag(item.StringFilename);
      dataWriter.WriteStringWithNullFlag(item.StringIDRange);
    }

    private List<BenchPolygonsMiningMethod> itemsToWrite = new List<BenchPolygonsMiningMethod>();
  }
}
