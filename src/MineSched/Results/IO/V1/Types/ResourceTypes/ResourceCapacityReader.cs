/*
 * Reads a ResourceCapacity as its effective date, then a measure and resource decoded through the
 * ValueReader, and finally the capacity value as a double.
 */
using System.IO;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
  internal class ResourceCapacityReader 
  {
    public void Read(ResourceCapacity item, BinaryReader dataReader, ValueReader reader)
    {
      item.DateEffective = dataReader.ReadDateTime();
      item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
      item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
      item.Value = dataReader.ReadDouble();
    }
  }
}
