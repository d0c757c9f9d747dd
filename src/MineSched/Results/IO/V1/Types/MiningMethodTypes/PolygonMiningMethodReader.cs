/*
 * Reads a PolygonMiningMethod: the bench elevation enum via the ValueReader, then the string
 * filename and the string ID range, both as strings.
 */
using MineSched.Results.Types.MiningMethodTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
  internal class PolygonMiningMethodReader 
  {
    public void Read(PolygonMiningMethod item, BinaryReader dataReader, ValueReader reader)
    {
      item.BenchElevation = reader.ReadEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(dataReader);
      item.StringFilename = dataReader.ReadStringWithNullFlag();
      item.StringIDRange = dataReader.ReadStringWithNullFlag();
    }
  }
}
