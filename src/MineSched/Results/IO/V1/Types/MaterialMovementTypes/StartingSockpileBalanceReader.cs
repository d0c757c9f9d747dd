/*
 * Reads a starting stockpile balance by taking its three references through the shared value
 * reader and its two numbers directly from the binary reader.
 */
using System.IO;
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Results.IO.V1.Types.MaterialMovementTypes
{
  internal class StartingSockpileBalanceReader 
  {
    /// <summary>
    /// Reads the class, measure and stockpile references, then Weight and WeightedValue as doubles.
    /// </summary>
    public void Read(StartingSockpileBalance item, BinaryReader dataReader, ValueReader reader)
    {
      item.MaterialClass = reader.ReadClass_MineSched_Results_Types_MaterialTypes_MaterialClass(dataReader);
      item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
      item.Stockpile = reader.ReadClass_MineSched_Results_Types_LocationTypes_Stockpile(dataReader);
      // Weight and WeightedValue are adjacent doubles, so their read order must match the stream
      // exactly or the values swap.
      item.Weight = dataReader.ReadDouble();
      item.WeightedValue = dataReader.ReadDouble();
    }
  }
}
