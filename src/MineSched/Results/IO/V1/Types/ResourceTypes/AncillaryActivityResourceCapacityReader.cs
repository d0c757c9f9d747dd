/*
 * Fills an AncillaryActivityResourceCapacity with the date it takes effect, a measure and a
 * resource decoded through ValueReader, and the capacity value as an 8-byte double.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
    internal class AncillaryActivityResourceCapacityReader
    {
        public void Read(AncillaryActivityResourceCapacity item, BinaryReader dataReader, ValueReader reader)
        {
            item.DateEffective = dataReader.ReadDateTime();
            item.Measure = reader.ReadClass_MineSched_Results_Types_MaterialTypes_Measure(dataReader);
            item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
            item.Value = dataReader.ReadDouble();
        }
    }
}
