/*
 * Reads a Polygon's point array, where a leading boolean says whether the array exists at all.
 */
using MineSched.Results.Types.SpatialTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.SpatialTypes
{
  internal class PolygonReader 
  {
    public void Read(Polygon item, BinaryReader dataReader, ValueReader reader)
    {
      if (dataReader.ReadBoolean())
      {
        // A present array with a count of zero becomes an empty array, which differs from the null
        // produced when the flag is false.
        var innerCount = dataReader.ReadInt32();
        var innerArray = new Point[innerCount];
        // Assign to item early to allow for circular references.
        item.points = innerArray;
        for (var i = 0; i < innerArray.Length; i++)
        {
          innerArray[i] = reader.ReadClass_MineSched_Results_Types_SpatialTypes_Point(dataReader); 
        }
      }
      else
      {
        item.points = null;
      }
    }
  }
}
