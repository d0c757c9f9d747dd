/*
 * Reads a PolygonSubset: azimuth, containing location, legacy and current names, and solid shape,
 * then a UInt32-counted list of blocks, and last the polygon string. The layout matches
 * SolidSubsetReader except for that final field.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
  internal class PolygonSubsetReader 
  {
    public void Read(PolygonSubset item, BinaryReader dataReader, ValueReader reader)
    {
      item.Azimuth = dataReader.ReadDouble();
      item.ContainingLocation = reader.ReadClass_MineSched_Results_Types_LocationTypes_Location(dataReader);
      item.LegacyName = dataReader.ReadStringWithNullFlag();
      item.Name = dataReader.ReadStringWithNullFlag();
      item.Shape = reader.ReadClass_MineSched_Results_Types_SpatialTypes_SolidShape(dataReader);
      // Blocks are counted with an unsigned count; zero produces an empty list.
      var listCount = dataReader.ReadUInt32();

      var list = new List<Block>();
      for (var index = 0; index < listCount; index++)
      {
        list.Add(reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(dataReader));
      }
      item.blocks = list;
      item.polygon = dataReader.ReadStringWithNullFlag();
    }
  }
}
