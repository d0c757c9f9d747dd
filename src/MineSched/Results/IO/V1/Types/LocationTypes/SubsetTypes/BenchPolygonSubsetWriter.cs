/*
 * Writes a BenchPolygonSubset with the BlockSubset layout (azimuth, containing location, legacy
 * name, name, shape, then the block list) followed by the polygon string and zElevation. Location,
 * shape and each block go through the ValueWriter; the rest go straight to dataWriter. Write
 * queues items and only its outermost call drains the queue through DoWrite.
 */
using System.Collections.Generic;
using System.IO;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
  internal class BenchPolygonSubsetWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(BenchPolygonSubset item, ValueWriter writer)
    {
      writeNestCount++;
      itemsToWrite.Add(item);
      if (writeNestCount == 1)
      {
        while (itemsToWrite.Count > 0)
        {
          var nextItem = itemsToWrite[0];
          itemsToWrite.RemoveAt(0);
          DoWrite(nextItem, writer);
        }
      }
      writeNestCount--;
    }

    public void DoWrite(BenchPolygonSubset item, ValueWriter writer) {
      dataWriter.Write((double)item.Azimuth);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.ContainingLocation, dataWriter);
      dataWriter.WriteStringWithNullFlag(item.LegacyName);
      dataWriter.WriteStringWithNullFlag(item.Name);
      writer.WriteClass_MineSched_Results_Types_SpatialTypes_SolidShape(item.Shape, dataWriter);
      // The block count comes first so a reader knows how many blocks follow; an empty list writes
      // only 0.
      dataWriter.Write(item.blocks.Count);
      for (int i = 0; i < item.blocks.Count; i++) writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.blocks[i], dataWriter);
      dataWriter.WriteStringWithNullFlag(item.polygon);
      dataWriter.Write(item.zElevation);
    }

    private List<BenchPolygonSubset> itemsToWrite = new List<BenchPolygonSubset>();
  }
}
