/*
 * Fills a FillBlockFraction. Its layout is the block fraction's with a fill block inserted right
 * after the block, so two nested objects come before the fraction double.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes
{
    internal class FillBlockFractionReader
    {
        public void Read(FillBlockFraction item, BinaryReader dataReader, ValueReader reader)
        {
            item.Block = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(dataReader);
            item.FillBlock = reader.ReadClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(dataReader);
            item.FractionComplete = dataReader.ReadDouble();
            item.Period = reader.ReadClass_MineSched_Results_Types_Period(dataReader);
            item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
        }
    }
}
