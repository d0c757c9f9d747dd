/*
 * Decodes a ProcessMaximumRate: the effective date, a UInt32-prefixed list of material classes,
 * the measure and process via the ValueReader, and finally the rate value as a double.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
  internal class ProcessMaximumRateReader 
  {
    public void Read(ProcessMaximumRate item, BinaryReader dataReader, ValueReader reader)
    {
      item.DateEffective = dataReader.ReadDateTime();
      // This is the number of material classes that follow; zero leaves an empty list.
      var listCount = dataReader.ReadUInt32();

      var list = new List<MaterialClass>();
      for (var index = 0; index < listCount; index++)
      {
        list.Add(reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader));
      }
      item.MaterialClasses = list;
      item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
      item.Process = reader.ReadClass_MineSched_Results_Types_LocationTypes_Process(dataReader);
      item.Value = dataReader.ReadDouble();
    }
  }
}
