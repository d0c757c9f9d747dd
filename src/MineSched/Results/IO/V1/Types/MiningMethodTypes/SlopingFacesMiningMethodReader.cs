/*
 * Reads a SlopingFacesMiningMethod, whose only stored field is the solids filename string.
 */
using MineSched.Results.Types.MiningMethodTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
  internal class SlopingFacesMiningMethodReader 
  {
    public void Read(SlopingFacesMiningMethod item, BinaryReader dataReader, ValueReader reader)
    {
      item.SolidsFilename = dataReader.ReadStringWithNullFlag();
    }
  }
}
