/*
 * Serializes an ActivityTable to dataWriter as ten lists in a fixed order, each written as its
 * element count followed by every element passed to the matching ValueWriter method. Write is the
 * entry point: it queues the table, and only the outermost call drains the queue through DoWrite,
 * so a Write reached while DoWrite is still running waits its turn instead of nesting. dataWriter
 * must be assigned before Write, and the caller's ValueWriter is handed down to every element
 * call.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.IO.V1.Impl
{
  internal class ActivityTableWriter {
    public BinaryWriter dataWriter;
    /// <summary>
    /// Number of Write calls active on this instance; only the call that raises it to 1 drains
    /// itemsToWrite.
    /// </summary>
    private int writeNestCount;
    public void Write(ActivityTable item, ValueWriter writer)
    {
      writeNestCount++;
      itemsToWrite.Add(item);
      // Example: Write(A) enters DoWrite(A); if that reaches Write(B), the count is 2, so B is
      // only queued and the call returns, and this loop writes B after A ends, so B's DoWrite
      // output never lands inside A's.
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

    public void DoWrite(ActivityTable item, ValueWriter writer) {
      // The int count comes first so a reader knows how many elements follow; an empty list writes
      // just 0. No list names are written, so the order of these lists is the layout.
      dataWriter.Write(item.activityDateRanges.Count);
      for (int i = 0; i < item.activityDateRanges.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityDateRange(item.activityDateRanges[i], dataWriter);
      dataWriter.Write(item.activityTypes.Count);
      for (int i = 0; i < item.activityTypes.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(item.activityTypes[i], dataWriter);
      dataWriter.Write(item.fillBlockFractions.Count);
      for (int i = 0; i < item.fillBlockFractions.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction(item.fillBlockFractions[i], dataWriter);
      dataWriter.Write(item.groupAncillaryActivities.Count);
      for (int i = 0; i < item.groupAncillaryActivities.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity(item.groupAncillaryActivities[i], dataWriter);
      dataWriter.Write(item.groupAncillaryActivityWork.Count);
      for (int i = 0; i < item.groupAncillaryActivityWork.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork(item.groupAncillaryActivityWork[i], dataWriter);
      dataWriter.Write(item.headingDevelopment.Count);
      for (int i = 0; i < item.headingDevelopment.Count; i++) writer.WriteClass_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail(item.headingDevelopment[i], dataWriter);
      dataWriter.Write(item.lastBlocksMined.Count);
      for (int i = 0; i < item.lastBlocksMined.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined(item.lastBlocksMined[i], dataWriter);
      dataWriter.Write(item.locationAncillaryActivities.Count);
      for (int i = 0; i < item.locationAncillaryActivities.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity(item.locationAncillaryActivities[i], dataWriter);
      dataWriter.Write(item.locationAncillaryActivityWork.Count);
      for (int i = 0; i < item.locationAncillaryActivityWork.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork(item.locationAncillaryActivityWork[i], dataWriter);
      dataWriter.Write(item.miningBlockFractions.Count);
      for (int i = 0; i < item.miningBlockFractions.Count; i++) writer.WriteClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction(item.miningBlockFractions[i], dataWriter);
    }

    private List<ActivityTable> itemsToWrite = new List<ActivityTable>();
  }
}
