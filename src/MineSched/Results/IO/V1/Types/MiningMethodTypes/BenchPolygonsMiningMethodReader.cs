/*
 * Fills a BenchPolygonsMiningMethod with its bench elevation enum from ValueReader, followed by
 * two strings: the file name and then the ID range. The benches method shares this layout up to
 * the file name.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    internal class BenchPolygonsMiningMethodReader
    {
        public void Read(BenchPolygonsMiningMethod item, BinaryReader dataReader, ValueReader reader)
        {
            item.BenchElevation = reader.ReadEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(dataReader);
            item.StringFilename = dataReader.ReadStringWithNullFlag();
            item.StringIDRange = dataReader.ReadStringWithNullFlag();
        }
    }
}
