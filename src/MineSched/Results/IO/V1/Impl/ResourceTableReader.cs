/*
 * Rebuilds a resource table from a binary stream by filling its seven list fields one after
 * another. Each list count is read as a UInt32 straight from the binary reader. Every entry is
 * handed to the shared value reader, which consumes that entry's bytes from the same stream. The
 * caller supplies the table, and each list field is replaced by a newly built list.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Impl
{
  internal class ResourceTableReader 
  {
    /// <summary>
    /// Reads seven lists in a fixed order, each as a UInt32 count followed by its entries.
    /// </summary>
    public void Read(ResourceTable item, BinaryReader dataReader, ValueReader reader)
    {
      // The lists carry no markers, so reordering or skipping one shifts every list after it. A
      // zero count yields an empty list.
      var listCount = dataReader.ReadUInt32();

      var list = new List<AncillaryActivityResourceCapacity>();
      // The int index is compared with the UInt32 count as a long. For example, a count of 3 adds
      // three capacities, and the next UInt32 read becomes the ancillary resource count.
      for (var index = 0; index < listCount; index++)
      {
        list.Add(reader.ReadClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity(dataReader));
      }
      // Each field is assigned only after its loop completes, so a list whose read throws partway
      // is never stored on the table.
      item.ancillaryActivityResourceCapacities = list;
      var listCount2 = dataReader.ReadUInt32();

      var list2 = new List<AncillaryActivityResource>();
      for (var index2 = 0; index2 < listCount2; index2++)
      {
        list2.Add(reader.ReadClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(dataReader));
      }
      item.ancillaryActivityResources = list2;
      // Mining lists follow the two ancillary lists.
      var listCount3 = dataReader.ReadUInt32();

      // Capacities, maximum rates, resources and working times of mining resources are read in
      // this order, and the stream must hold them the same way.
      var list3 = new List<MiningResourceCapacity>();
      for (var index3 = 0; index3 < listCount3; index3++)
      {
        list3.Add(reader.ReadClass_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity(dataReader));
      }
      item.miningResourceCapacities = list3;
      var listCount4 = dataReader.ReadUInt32();

      var list4 = new List<MiningResourceMaximumRate>();
      for (var index4 = 0; index4 < listCount4; index4++)
      {
        list4.Add(reader.ReadClass_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate(dataReader));
      }
      item.miningResourceMaximumRates = list4;
      var listCount5 = dataReader.ReadUInt32();

      var list5 = new List<MiningResource>();
      for (var index5 = 0; index5 < listCount5; index5++)
      {
        list5.Add(reader.ReadClass_MineSched_Results_Types_ResourceTypes_MiningResource(dataReader));
      }
      item.miningResources = list5;
      var listCount6 = dataReader.ReadUInt32();

      var list6 = new List<MiningResourceWorkingTime>();
      for (var index6 = 0; index6 < listCount6; index6++)
      {
        list6.Add(reader.ReadClass_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime(dataReader));
      }
      item.miningResourceWorkingTimes = list6;
      // The general resource working times come last.
      var listCount7 = dataReader.ReadUInt32();

      // Mining resource working times and general resource working times are separate lists, each
      // with its own count.
      var list7 = new List<ResourceWorkingTime>();
      for (var index7 = 0; index7 < listCount7; index7++)
      {
        list7.Add(reader.ReadClass_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime(dataReader));
      }
      item.resourceWorkingTimes = list7;
    }
  }
}
