/*
 * Serialises activity date ranges through a queue: only the outermost Write call drains it, so a
 * nested Write just appends its item instead of recursing. dataWriter must be assigned before the
 * first Write.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
  internal class ActivityDateRangeWriter 
  {
    // Immediate properties
    public System.IO.BinaryWriter dataWriter;
    
    // List of items to write
    private List<ActivityDateRange> itemsToWrite = new List<ActivityDateRange>();
    
    // Avoids infinitely recursive calls to "Write" when processing circular references.
    int writeNestCount;
    
    public void Write(ActivityDateRange item, ValueWriter writer) 
    {
      writeNestCount++;
      itemsToWrite.Add(item);
      
      if (writeNestCount == 1)
      {
        // Items leave first-in first-out, so anything queued during DoWrite is written after the
        // item that triggered it.
        while (itemsToWrite.Count > 0)
        {
          var popped = itemsToWrite[0];
          itemsToWrite.RemoveAt(0);
          DoWrite(popped, writer);
        }
      }
      
      writeNestCount--;
    }
  
    /// <summary>
    /// The field order is activity, then end date, then start date.
    /// </summary>
    public void DoWrite(ActivityDateRange item, ValueWriter writer)
    {
      writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(item.Activity, dataWriter);
      dataWriter.WriteDateTime(item.EndDate);
      dataWriter.WriteDateTime(item.StartDate);
    }
  }
}
