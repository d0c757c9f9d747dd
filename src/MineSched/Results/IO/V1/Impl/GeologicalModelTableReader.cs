/*
 * Fills a GeologicalModelTable with two lists read back to back, block models first and then CSV
 * models, each stored as a UInt32 count followed by that many elements decoded by ValueReader.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.IO.V1.Impl
{
    internal class GeologicalModelTableReader
    {
        public void Read(GeologicalModelTable item, BinaryReader dataReader, ValueReader reader)
        {
            // A zero count yields an empty list, not null. The CSV model count begins immediately
            // after the last block model's bytes.
            var blockModels = dataReader.ReadUInt32();
            var blockModelsList = new List<MineSched.Results.Types.GeologicalModelTypes.BlockModel>();
            for (ulong c_blockModels = 0; c_blockModels < blockModels; c_blockModels++)
            {
                blockModelsList.Add(reader.ReadClass_MineSched_Results_Types_GeologicalModelTypes_BlockModel(dataReader));
            }
            item.blockModels = blockModelsList;
            var csvModels = dataReader.ReadUInt32();
            var csvModelsList = new List<MineSched.Results.Types.GeologicalModelTypes.CSVModel>();
            for (ulong c_csvModels = 0; c_csvModels < csvModels; c_csvModels++)
            {
                csvModelsList.Add(reader.ReadClass_MineSched_Results_Types_GeologicalModelTypes_CSVModel(dataReader));
            }
            item.csvModels = csvModelsList;
        }
    }
}
