/*
 * Reads a TextUserParameter as two strings, its background value first and then its name.
 */
using MineSched.Results.Types.MaterialTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
  internal class TextUserParameterReader 
  {
    public void Read(TextUserParameter item, BinaryReader dataReader, ValueReader reader)
    {
      item.BackgroundValue = dataReader.ReadStringWithNullFlag();
      item.Name = dataReader.ReadStringWithNullFlag();
    }
  }
}
