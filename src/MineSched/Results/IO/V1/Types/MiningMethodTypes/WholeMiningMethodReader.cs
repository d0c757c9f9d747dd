/*
 * Fills a whole mining method from the stream: an elevation enum read through the shared value
 * reader, then two null-flagged strings.
 */
using MineSched.Results.Types.MiningMethodTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
  internal class WholeMiningMethodReader 
  {
    /// <summary>
    /// Reads the same layout as the polygon mining method.
    /// </summary>
    public void Read(WholeMiningMethod item, BinaryReader dataReader, ValueReader reader)
    {
      item.BenchElevation = reader.ReadEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(dataReader);
      item.StringFilename = dataReader.ReadStringWithNullFlag();
      // Filename and ID range are both strings, so reordering these reads silently exchanges them.
      item.StringIDRange = dataReader.ReadStringWithNullFlag();
    }
  }
}
