/*
 * Writes a single zero byte for every IReadOnlyMaterialClassSpecificFactors queued through Write,
 * whatever the item holds. Write adds each item to a FIFO list, and only the call that brings
 * writeNestCount to 1 drains it, so bytes follow queue order. dataWriter is a public field that
 * must be assigned first.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Materials;
using MineSched.Results.Types.GeologicalModelTypes;

using System.IO;
using MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Materials
{
    class IReadOnlyMaterialClassSpecificFactorsWriter
    {
        public BinaryWriter dataWriter;

        List<IReadOnlyMaterialClassSpecificFactors> itemsToWrite = new List<IReadOnlyMaterialClassSpecificFactors>();

        /// <summary>
        /// Above 1 only while Write is re-entered during a drain.
        /// </summary>
        int writeNestCount;

        public void Write(IReadOnlyMaterialClassSpecificFactors item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    IReadOnlyMaterialClassSpecificFactors itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    // No field of the item is read here, so a null or fully populated item gives
                    // the same output.
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(IReadOnlyMaterialClassSpecificFactors item,  ValueWriter writer)
        {
            // This fixed byte is the entire record. Two items yield two bytes, and a reader
            // consumes one byte per item.
            dataWriter.Write((byte)0);
        }
    }
}
