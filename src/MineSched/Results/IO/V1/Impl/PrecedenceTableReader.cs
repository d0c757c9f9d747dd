/*
 * Fills a PrecedenceTable from a binary stream: a UInt32 count followed by that many activity
 * precedence records, each decoded by the shared ValueReader.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.PrecedenceTypes;

namespace MineSched.Results.IO.V1.Impl
{
  internal class PrecedenceTableReader 
  {
    public void Read(PrecedenceTable item, BinaryReader dataReader, ValueReader reader)
    {
      // A count of zero yields an empty list rather than null.
      var listCount = dataReader.ReadUInt32();

      var list = new List<ActivityPrecedence>();
      for (var index = 0; index < listCount; index++)
      {
        list.Add(reader.ReadClass_MineSched_Results_Types_PrecedenceTypes_ActivityPrecedence(dataReader));
      }
      item.activityPrecedences = list;
    }
  }
}
