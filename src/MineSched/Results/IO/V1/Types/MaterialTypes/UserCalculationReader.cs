/*
 * Reads a user calculation as two consecutive null-flagged strings, which must keep this order or
 * the expression and name trade places.
 */
using MineSched.Results.Types.MaterialTypes;
using System.IO;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
  internal class UserCalculationReader 
  {
    /// <summary>
    /// Reads the expression before the name.
    /// </summary>
    public void Read(UserCalculation item, BinaryReader dataReader, ValueReader reader)
    {
      item.Expression = dataReader.ReadStringWithNullFlag();
      item.Name = dataReader.ReadStringWithNullFlag();
    }
  }
}
