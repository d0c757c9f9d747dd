/*
 * Populates a ProcessFactor from the stream: the factor as a double, then its material class,
 * material measure, period and process, each decoded through the ValueReader in that fixed order.
 */
using System.IO;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
  internal class ProcessFactorReader 
  {
    public void Read(ProcessFactor item, BinaryReader dataReader, ValueReader reader)
    {
      item.Factor = dataReader.ReadDouble();
      item.MaterialClass = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader);
      item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialMeasure(dataReader);
      item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
      item.Process = reader.ReadClass_MineSched_Results_Types_LocationTypes_Process(dataReader);
    }
  }
}
