/*
 * Reads a RatioTarget: the from-side location collection and material class compound strings, the
 * measure and period, the priority, then the to-side strings, with the target value last.
 */
using System.IO;
using MineSched.Results.Types.TargetTypes;

namespace MineSched.Results.IO.V1.Types.TargetTypes
{
  internal class RatioTargetReader 
  {
    public void Read(RatioTarget item, BinaryReader dataReader, ValueReader reader)
    {
      item.FromLocationCollection = dataReader.ReadStringWithNullFlag();
      item.FromMaterialClassCompound = dataReader.ReadStringWithNullFlag();
      item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
      item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
      item.Priority = dataReader.ReadDouble();
      // The to-side pair sits after the priority, not beside the from-side pair.
      item.ToLocationCollection = dataReader.ReadStringWithNullFlag();
      item.ToMaterialClassCompound = dataReader.ReadStringWithNullFlag();
      item.Value = dataReader.ReadDouble();
    }
  }
}
