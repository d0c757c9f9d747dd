/*
 * Fills an AncillaryActivityResource from one string, its name, read through
 * ReadStringWithNullFlag. Nothing else of this record follows in the stream.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
    internal class AncillaryActivityResourceReader
    {
        public void Read(AncillaryActivityResource item, BinaryReader dataReader, ValueReader reader)
        {
            item.Name = dataReader.ReadStringWithNullFlag();
        }
    }
}
