/*
 * Serialises activity precedences using the same queue and nesting counter as
 * ActivityDateRangeWriter: the outermost Write drains the queue, and nested calls only enqueue.
 * dataWriter must be assigned before the first Write.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Types.PrecedenceTypes;

namespace MineSched.Results.IO.V1.Types.PrecedenceTypes
{
  internal class ActivityPrecedenceWriter 
  {
    // Immediate properties
    public System.IO.BinaryWriter dataWriter;
    
    // List of items to write
    private List<ActivityPrecedence> itemsToWrite = new List<ActivityPrecedence>();
    
    // Avoids infinitely recursive calls to "Write" when processing circular references.
    int writeNestCount;
    
    public void Write(ActivityPrecedence item, ValueWriter writer) 
    {
      writeNestCount++;
      itemsToWrite.Add(item);
      
      // Only the outermost call loops; a Write reached from inside DoWrite sees a count above one
      // and leaves its item for this loop to write later.
      if (writeNestCount == 1)
      {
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
    /// Writes the primary side, then the secondary side, each as activity, bench, group, location
    /// and precedence type, in that order.
    /// </summary>
    public void DoWrite(ActivityPrecedence item, ValueWriter writer)
    {
      writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(item.PrimaryActivity, dataWriter);
      // The bench is cast to double, so eight bytes are written here whatever the property's own
      // type, and the reader must read a double.
      dataWriter.Write((double)item.PrimaryBench);
      dataWriter.WriteStringWithNullFlag(item.PrimaryGroup);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.PrimaryLocation, dataWriter);
      writer.WriteEnum_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceType(item.PrimaryType, dataWriter);
      writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(item.SecondaryActivity, dataWriter);
      dataWriter.Write((double)item.SecondaryBench);
      dataWriter.WriteStringWithNullFlag(item.SecondaryGroup);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(item.SecondaryLocation, dataWriter);
      writer.WriteEnum_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedenceType(item.SecondaryType, dataWriter);
    }
  }
}
