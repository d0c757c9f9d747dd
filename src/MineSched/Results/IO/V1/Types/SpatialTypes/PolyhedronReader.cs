/*
 * Reads a Polyhedron's facets as an optional array of polygons: a boolean presence flag, an Int32
 * count, then each polygon through the ValueReader.
 */
using MineSched.Results.Types.SpatialTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.SpatialTypes
{
  internal class PolyhedronReader 
  {
    public void Read(Polyhedron item, BinaryReader dataReader, ValueReader reader)
    {
      if (dataReader.ReadBoolean())
      {
        var innerCount = dataReader.ReadInt32();
        var innerArray = new Polygon[innerCount];
        // Assign to item early to allow for circular references.
        item.facets = innerArray;
        for (var i = 0; i < innerArray.Length; i++)
        {
          innerArray[i] = reader.ReadClass_MineSched_Results_Types_SpatialTypes_Polygon(dataReader); 
        }
      }
      else
      {
        // A false flag leaves facets null rather than an empty array.
        item.facets = null;
      }
    }
  }
}
