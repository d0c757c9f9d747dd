/*
 * Rebuilds a TargetTable from three consecutive count-prefixed sections: quality targets, then
 * ratio targets, then user calculation targets, with each element decoded by the ValueReader. The
 * section order is the stream layout, so it must match whatever wrote the table.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.TargetTypes;

namespace MineSched.Results.IO.V1.Impl
{
  internal class TargetTableReader 
  {
    public void Read(TargetTable item, BinaryReader dataReader, ValueReader reader)
    {
      var listCount = dataReader.ReadUInt32();

      var list = new List<QualityTarget>();
      for (var index = 0; index < listCount; index++)
      {
        list.Add(reader.ReadClass_MineSched_Results_Types_TargetTypes_QualityTarget(dataReader));
      }
      item.qualityTargets = list;
      // This count is read only after every quality target has been consumed, because it sits
      // immediately after the last one in the stream.
      var listCount2 = dataReader.ReadUInt32();

      var list2 = new List<RatioTarget>();
      for (var index2 = 0; index2 < listCount2; index2++)
      {
        list2.Add(reader.ReadClass_MineSched_Results_Types_TargetTypes_RatioTarget(dataReader));
      }
      item.ratioTargets = list2;
      var listCount3 = dataReader.ReadUInt32();

      var list3 = new List<UserCalculationTarget>();
      for (var index3 = 0; index3 < listCount3; index3++)
      {
        list3.Add(reader.ReadClass_MineSched_Results_Types_TargetTypes_UserCalculationTarget(dataReader));
      }
      item.userCalculationTargets = list3;
    }
  }
}
