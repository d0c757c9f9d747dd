/*
 * Reads a StopeMiningMethod as its solids filename string followed by the triobject number as a
 * 32-bit integer.
 */
using MineSched.Results.Types.MiningMethodTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
  internal class StopeMiningMethodReader 
  {
    public void Read(StopeMiningMethod item, BinaryReader dataReader, ValueReader reader)
    {
      item.SolidsFilename = dataReader.ReadStringWithNullFlag();
      item.TriobjectNumber = dataReader.ReadInt32();
    }
  }
}
