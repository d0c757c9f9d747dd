/*
 * Reads a Process record as its name followed by X, Y and Z coordinates stored as three doubles.
 */
using System.IO;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
  internal class ProcessReader 
  {
    public void Read(Process item, BinaryReader dataReader, ValueReader reader)
    {
      item.Name = dataReader.ReadStringWithNullFlag();
      item.X = dataReader.ReadDouble();
      item.Y = dataReader.ReadDouble();
      item.Z = dataReader.ReadDouble();
    }
  }
}
