/*
 * Writes a BenchActivityDateRange as five values in a fixed order: activity, bench, end date,
 * mining location, start date. The activity and location go through the ValueWriter, the others
 * straight to dataWriter. As in the other writers, Write queues items and only its outermost call
 * runs DoWrite, so nested calls are written after the current item.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
  internal class BenchActivityDateRangeWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(BenchActivityDateRange item, ValueWriter writer)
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

    public void DoWrite(BenchActivityDateRange item, ValueWriter writer) {
      writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(item.Activity, dataWriter);
      // The cast sends Bench through the 8-byte double overload.
      dataWriter.Write((double)item.Bench);
      dataWriter.WriteDateTime(item.EndDate);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.Location, dataWriter);
      dataWriter.WriteDateTime(item.StartDate);
    }

    private List<BenchActivityDateRange> itemsToWrite = new List<BenchActivityDateRange>();
  }
}
