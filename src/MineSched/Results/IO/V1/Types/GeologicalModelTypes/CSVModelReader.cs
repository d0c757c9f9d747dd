/*
 * Fills a CSVModel with its file path and then its name, both read through ReadStringWithNullFlag.
 * The calls are the same as for BlockModel.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.GeologicalModelTypes;

namespace MineSched.Results.IO.V1.Types.GeologicalModelTypes
{
    internal class CSVModelReader
    {
        public void Read(CSVModel item, BinaryReader dataReader, ValueReader reader)
        {
            item.FilePath = dataReader.ReadStringWithNullFlag();
            item.Name = dataReader.ReadStringWithNullFlag();
        }
    }
}
