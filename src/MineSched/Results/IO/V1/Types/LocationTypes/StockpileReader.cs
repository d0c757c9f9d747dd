/*
 * Reads a Stockpile as a hidden flag, its name, then X, Y and Z coordinates as doubles, in exactly
 * that stream order.
 */
using System.IO;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
  internal class StockpileReader 
  {
    public void Read(Stockpile item, BinaryReader dataReader, ValueReader reader)
    {
      item.Hidden = dataReader.ReadBoolean();
      item.Name = dataReader.ReadStringWithNullFlag();
      item.X = dataReader.ReadDouble();
      item.Y = dataReader.ReadDouble();
      item.Z = dataReader.ReadDouble();
    }
  }
}
