/*
 * Reads a SolidShape, whose stored form is just its polyhedron decoded through the ValueReader.
 */
using MineSched.Results.Types.SpatialTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.SpatialTypes
{
  internal class SolidShapeReader 
  {
    public void Read(SolidShape item, BinaryReader dataReader, ValueReader reader)
    {
      item.Polyhedron = reader.ReadClass_MineSched_Results_Types_SpatialTypes_Polyhedron(dataReader);
    }
  }
}
