/*
 * Fills a spatial location description from the stream with two booleans, then a mining method
 * read through the shared value reader.
 */
using System.IO;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
  internal class SpatialLocationDescriptionReader 
  {
    /// <summary>
    /// Reads two boolean flags before the mining method reference.
    /// </summary>
    public void Read(SpatialLocationDescription item, BinaryReader dataReader, ValueReader reader)
    {
      item.AllowBlocksToBeForcedAvailable = dataReader.ReadBoolean();
      // Both flags are plain booleans, so swapping these two reads silently exchanges their
      // values.
      item.ConsolidateBlocks = dataReader.ReadBoolean();
      item.MiningMethod = reader.ReadClass_MineSched_Results_Types_MiningMethodTypes_MiningMethod(dataReader);
    }
  }
}
