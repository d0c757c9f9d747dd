/*
 * Consumes a single byte for a HeadingMiningMethod and sets none of its fields.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    internal class HeadingMiningMethodReader
    {
        public void Read(HeadingMiningMethod item, BinaryReader dataReader, ValueReader reader)
        {
            // Discarding this byte keeps the stream aligned; without the read, every later value
            // would shift by one byte.
            dataReader.ReadByte();
        }
    }
}
