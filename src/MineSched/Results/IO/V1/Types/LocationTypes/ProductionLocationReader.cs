/*
 * Reads a ProductionLocation: the spatial location description is decoded first through the
 * ValueReader, and the name follows it.
 */
using System.IO;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
  internal class ProductionLocationReader 
  {
    public void Read(ProductionLocation item, BinaryReader dataReader, ValueReader reader)
    {
      item.Description = reader.ReadClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(dataReader);
      item.Name = dataReader.ReadStringWithNullFlag();
    }
  }
}
