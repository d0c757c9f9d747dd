/*
 * Fills a BenchesMiningMethod with a bench elevation enum decoded by ValueReader and a string file
 * name. These are the first two fields of the bench polygons method's layout.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.MiningMethodTypes;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    internal class BenchesMiningMethodReader
    {
        public void Read(BenchesMiningMethod item, BinaryReader dataReader, ValueReader reader)
        {
            item.BenchElevation = reader.ReadEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(dataReader);
            item.StringFilename = dataReader.ReadStringWithNullFlag();
        }
    }
}
