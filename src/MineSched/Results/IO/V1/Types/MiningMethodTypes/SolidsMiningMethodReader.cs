/*
 * Reads a SolidsMiningMethod, whose only stored field is its solids filename string.
 */
using MineSched.Results.Types.MiningMethodTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
  internal class SolidsMiningMethodReader 
  {
    public void Read(SolidsMiningMethod item, BinaryReader dataReader, ValueReader reader)
    {
      item.SolidsFilename = dataReader.ReadStringWithNullFlag();
    }
  }
}
