/*
 * Fills a BlockFraction with the block, an 8-byte completed fraction, the period and the resource.
 * The three objects are decoded by ValueReader.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes
{
    internal class BlockFractionReader
    {
        public void Read(BlockFraction item, BinaryReader dataReader, ValueReader reader)
        {
            item.Block = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(dataReader);
            item.FractionComplete = dataReader.ReadDouble();
            item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
            // The resource uses the general Resource decoder, not the ancillary activity resource
            // decoder used by the work records.
            item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
        }
    }
}
