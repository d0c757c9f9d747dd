/*
 * Serializes a LocationTable as twelve count-prefixed lists, from blockSubsets to
 * stockpileLocations, in a fixed order that runs alphabetically by field name. Each element goes
 * to the matching ValueWriter method along with the shared dataWriter. Write and DoWrite use a
 * queue-and-drain pattern: each call bumps writeNestCount and appends its item, and only the call
 * that raised the count to 1 empties the queue from front to back. A reader must consume the lists
 * in exactly this sequence, so reordering, adding or removing a section changes the format.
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

using System;
using System.IO;
using System.Linq;
using MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Impl
{
    class LocationTableWriter
    {
        /// <summary>
        /// This stream must be assigned before Write is called, and it is shared with the
        /// ValueWriter for the nested elements.
        /// </summary>
        public BinaryWriter dataWriter;

        /// <summary>
        /// FIFO queue of tables waiting to be serialized; items added by re-entrant Write calls
        /// wait here until the outer loop reaches them.
        /// </summary>
        List<LocationTable> itemsToWrite = new List<LocationTable>();

        /// <summary>
        /// Counts the Write calls currently on the stack; any value above 1 means Write was
        /// re-entered while DoWrite was running.
        /// </summary>
        int writeNestCount;

        public void Write(LocationTable item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            // Only the outermost call drains the queue. For example, if serializing table A leads
            // to Write(B) on this instance, the count rises to 2, B is queued and that call
            // returns at once. The loop then writes B after all of A's bytes, so two tables never
            // interleave.
            if (this.writeNestCount == 1)
            {
                // The count is re-read on every pass because DoWrite may append more items while
                // the loop runs.
                while (this.itemsToWrite.Count > 0)
                {
                    LocationTable itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            // The decrement sits after the drain, so the outer call counts as active until the
            // whole queue is empty.
            this.writeNestCount--;
        }

        public void DoWrite(LocationTable item,  ValueWriter writer)
        {
            // Each section is a 4-byte int count followed by that many elements. With two fill
            // blocks and every other list empty, the output is twelve counts (48 bytes) plus the
            // two fill-block payloads.
            dataWriter.Write(item.blockSubsets.Count);
            for (int i = 0; i < item.blockSubsets.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_SubsetTypes_BlockSubset(item.blockSubsets[i], this.dataWriter);
            }

            dataWriter.Write(item.developmentLocations.Count);
            for (int i = 0; i < item.developmentLocations.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_DevelopmentLocation(item.developmentLocations[i], this.dataWriter);
            }

            dataWriter.Write(item.fillBlocks.Count);
            for (int i = 0; i < item.fillBlocks.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_FillBlock(item.fillBlocks[i], this.dataWriter);
            }

            dataWriter.Write(item.fillLocations.Count);
            for (int i = 0; i < item.fillLocations.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_FillLocation(item.fillLocations[i], this.dataWriter);
            }

            dataWriter.Write(item.miningBlocks.Count);
            for (int i = 0; i < item.miningBlocks.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(item.miningBlocks[i], this.dataWriter);
            }

            dataWriter.Write(item.miningLocationBlockFactors.Count);
            for (int i = 0; i < item.miningLocationBlockFactors.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationBlockFactor(item.miningLocationBlockFactors[i], this.dataWriter);
            }

            dataWriter.Write(item.miningLocationTextUserParameters.Count);
            for (int i = 0; i < item.miningLocationTextUserParameters.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocationTextUserParameterValue(item.miningLocationTextUserParameters[i], this.dataWriter);

            }

            dataWriter.Write(item.processFactors.Count);

            for (int i = 0; i < item.processFactors.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_ProcessFactor(item.processFactors[i], this.dataWriter);
            }

            dataWriter.Write(item.processLocations.Count);
            for (int i = 0; i < item.processLocations.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_Process(item.processLocations[i], this.dataWriter);
            }

            dataWriter.Write(item.processMaximumRates.Count);
            for (int i = 0; i < item.processMaximumRates.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_ProcessMaximumRate(item.processMaximumRates[i], this.dataWriter);
            }

            dataWriter.Write(item.productionLocations.Count);
            for (int i = 0; i < item.productionLocations.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_ProductionLocation(item.productionLocations[i], this.dataWriter);
            }

            // The stockpile list closes the table with no end marker, so a reader knows it is done
            // only after reading all twelve sections.
            dataWriter.Write(item.stockpileLocations.Count);
            for (int i = 0; i < item.stockpileLocations.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_Stockpile(item.stockpileLocations[i], this.dataWriter);
            }
        }
    }
}
