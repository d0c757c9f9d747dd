/*
 * Writes a BlockSubset as its azimuth, containing location, legacy name, name, shape and
 * count-prefixed block list, in that order. The location, shape and every block go through the
 * ValueWriter, which Block writing also uses for its subset; if such a call reaches this
 * instance's Write while DoWrite runs, it is only queued and the outermost call writes it
 * afterwards.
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
  internal class BlockSubsetWriter {
    public BinaryWriter dataWriter;
    private int writeNestCount;
    public void Write(BlockSubset item, ValueWriter writer)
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

    public void DoWrite(BlockSubset item, ValueWriter writer) {
      // Azimuth is cast so it is always stored as an 8-byte double.
      dataWriter.Write((double)item.Azimuth);
      writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.ContainingLocation, dataWriter);
      dataWriter.WriteStringWithNullFlag(item.LegacyName);
      dataWriter.WriteStringWithNullFlag(item.Name);
      writer.WriteClass_MineSched_Results_Types_SpatialTypes_SolidShape(item.Shape, dataWriter);
      dataWriter.Write(item.blocks.Count);
      for (int i = 0; i < item.blocks.Count; i++) writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.blocks[i], dataWriter);
    }

    private List<BlockSubset> itemsToWrite = new List<BlockSubset>();
  }
}
