/*
 * Fills a BlockModel with two strings, the file path before the name, each read by
 * ReadStringWithNullFlag. CSVModel uses the same layout.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.GeologicalModelTypes;

namespace MineSched.Results.IO.V1.Types.GeologicalModelTypes
{
    internal class BlockModelReader
    {
        public void Read(BlockModel item, BinaryReader dataReader, ValueReader reader)
        {
            item.FilePath = dataReader.ReadStringWithNullFlag();
            item.Name = dataReader.ReadStringWithNullFlag();
        }
    }
}
