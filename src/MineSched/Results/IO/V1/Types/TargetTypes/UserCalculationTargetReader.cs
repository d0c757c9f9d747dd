/*
 * Reads a UserCalculationTarget: destination location, material class compound, period and
 * priority, then the user calculation via the ValueReader, with the target value as a double last.
 */
using System.IO;
using MineSched.Results.Types.TargetTypes;

namespace MineSched.Results.IO.V1.Types.TargetTypes
{
  internal class UserCalculationTargetReader 
  {
    public void Read(UserCalculationTarget item, BinaryReader dataReader, ValueReader reader)
    {
      item.DestinationLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
      item.MaterialClassCompound = dataReader.ReadStringWithNullFlag();
      item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
      item.Priority = dataReader.ReadDouble();
      // Unlike a quality target, no measure is stored; the user calculation takes its place after
      // the priority.
      item.UserCalculation = reader.ReadClass_MineSched_Results_Types_MaterialTypes_UserCalculation(dataReader);
      item.Value = dataReader.ReadDouble();
    }
  }
}
