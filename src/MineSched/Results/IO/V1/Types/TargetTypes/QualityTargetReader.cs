/*
 * Reads a QualityTarget: destination location, material class compound string, and the measure and
 * period through the ValueReader, then priority and target value as two doubles.
 */
using System.IO;
using MineSched.Results.Types.TargetTypes;

namespace MineSched.Results.IO.V1.Types.TargetTypes
{
  internal class QualityTargetReader 
  {
    public void Read(QualityTarget item, BinaryReader dataReader, ValueReader reader)
    {
      item.DestinationLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
      item.MaterialClassCompound = dataReader.ReadStringWithNullFlag();
      item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
      item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
      // Priority comes before value; both are doubles, so swapping these reads would go unnoticed.
      item.Priority = dataReader.ReadDouble();
      item.Value = dataReader.ReadDouble();
    }
  }
}
