/*
 * Restores an ImmutableCombinedQuantity: first its family through the MaterialTable decoder, then
 * an optional array of doubles guarded by a one-byte presence flag.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Helpers.Material;

namespace MineSched.Results.IO.V1.Materials
{
    internal class ImmutableCombinedQuantityReader
    {
        public void Read(MineSched.Results.Helpers.Material.ImmutableCombinedQuantity item, BinaryReader dataReader, ValueReader reader)
        {
            item.family = reader.ReadClass_MineSched_Results_Tables_Implementation_MaterialTable(dataReader);
            if (dataReader.ReadBoolean())
            {
                // Unlike the table lists, this count is a signed Int32. With the flag true and a
                // count of 3, the next 24 bytes become three doubles; a count of 0 gives an empty
                // array, while a false flag leaves values null.
                var count = dataReader.ReadInt32();
                var valuesArray = new double[count];
                for (int i = 0; i < valuesArray.Length; i++)
                {
                    valuesArray[i] = dataReader.ReadDouble();
                }
                item.values = valuesArray;
            }
            else
            {
                item.values = null;
            }
        }
    }
}
