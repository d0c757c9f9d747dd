/*
 * Fills a LastBlockMined with just two nested objects, the block and its period.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes
{
    internal class LastBlockMinedReader
    {
        public void Read(LastBlockMined item, BinaryReader dataReader, ValueReader reader)
        {
            // This block goes through the MiningBlock decoder, unlike the fraction records, which
            // use the general Block decoder.
            item.Block = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(dataReader);
            item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
        }
    }
}
