/*
 * Restores a Quantity from the stream in a fixed order: its units measure, then its weight, then
 * its weighted value, both as doubles.
 */
using System.IO;
using MineSched.Results.Helpers.Material;

namespace MineSched.Results.IO.V1.Materials
{
  internal class QuantityReader 
  {
    public void Read(Quantity item, BinaryReader dataReader, ValueReader reader)
    {
      item.Units = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
      item.Weight = dataReader.ReadDouble();
      item.WeightedValue = dataReader.ReadDouble();
    }
  }
}
