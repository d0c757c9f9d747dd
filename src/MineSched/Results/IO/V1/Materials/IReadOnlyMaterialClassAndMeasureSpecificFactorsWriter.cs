/*
 * Writes one zero byte for each IReadOnlyMaterialClassAndMeasureSpecificFactors given to Write,
 * and never reads the item's contents. Write still queues each item and lets only the outermost
 * call drain the queue, so the bytes appear in queue order. The public dataWriter must be set
 * before the first call.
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
    class IReadOnlyMaterialClassAndMeasureSpecificFactorsWriter
    {
        public BinaryWriter dataWriter;

        List<IReadOnlyMaterialClassAndMeasureSpecificFactors> itemsToWrite = new List<IReadOnlyMaterialClassAndMeasureSpecificFactors>();

        /// <summary>
        /// Tracks re-entry into Write; only depth 1 runs the drain loop.
        /// </summary>
        int writeNestCount;

        public void Write(IReadOnlyMaterialClassAndMeasureSpecificFactors item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    IReadOnlyMaterialClassAndMeasureSpecificFactors itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    // DoWrite neither reads item nor uses writer, so even a null item produces its
                    // byte.
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(IReadOnlyMaterialClassAndMeasureSpecificFactors item,  ValueWriter writer)
        {
            // The output is always one byte per item. Three Write calls emit exactly three zero
            // bytes, and a reader must skip one byte per item to stay aligned.
            dataWriter.Write((byte)0);
        }
    }
}
