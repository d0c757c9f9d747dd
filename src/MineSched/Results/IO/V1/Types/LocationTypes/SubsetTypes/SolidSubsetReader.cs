/*
 * Reads a SolidSubset in the same order as a polygon subset (azimuth, containing location, legacy
 * name, name, solid shape and a UInt32-counted block list), but ends with an object number string.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
  internal class SolidSubsetReader 
  {
    public void Read(SolidSubset item, BinaryReader dataReader, ValueReader reader)
    {
      item.Azimuth = dataReader.ReadDouble();
      item.ContainingLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
      item.LegacyName = dataReader.ReadStringWithNullFlag();
      item.Name = dataReader.ReadStringWithNullFlag();
      item.Shape = reader.ReadClass_MineSched_Results_Types_SpatialTypes_SolidShape(dataReader);
      // The count is followed directly by that many block records; zero gives an empty list rather
      // than null.
      var listCount = dataReader.ReadUInt32();

      var list = new List<Block>();
      for (var index = 0; index < listCount; index++)
      {
        list.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(dataReader));
      }
      item.blocks = list;
      item.objectNumber = dataReader.ReadStringWithNullFlag();
    }
  }
}
