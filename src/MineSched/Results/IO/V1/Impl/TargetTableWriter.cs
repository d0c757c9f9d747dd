using System;
using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.IO.V1.Impl
{
    // Serialization template for TargetTable
    internal class TargetTableWriter
    {
        /// <summary>
        /// Must be set before Write is called.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<TargetTable> itemsToWrite = new List<TargetTable>();
        private int writeNestCount = 0;

        /// <summary>
        /// Nested table writes are queued and written after the current table, never interleaved
        /// with it.
        /// </summary>
        public void Write(TargetTable item, ValueWriter writer)
        {
            // Increase the nest count
            writeNestCount++;

            // Add this item to be written
            itemsToWrite.Add(item);

            // Check nest count, and if equal to 1, then actually write the items
            if (writeNestCount == 1)
            {
                // Keep writing until we have written all items added
                while (itemsToWrite.Count > 0)
                {
                    // Get the first item in the list
                    TargetTable itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        /// <summary>
        /// Each list is written as an Int32 count followed by its elements, in the order quality,
        /// ratio, user calculation. An empty list writes just 0, and a reader must keep this order.
        /// </summary>
        public void DoWrite(TargetTable item, ValueWriter writer)
        {
            dataWriter.Write(item.qualityTargets.Count);
            for (int i = 0; i < item.qualityTargets.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_TargetTypes_QualityTarget(item.qualityTargets[i], dataWriter);
            }

            dataWriter.Write(item.ratioTargets.Count);
            for (int i = 0; i < item.ratioTargets.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_TargetTypes_RatioTarget(item.ratioTargets[i], dataWriter);
            }

            dataWriter.Write(item.userCalculationTargets.Count);
            for (int i = 0; i < item.userCalculationTargets.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_TargetTypes_UserCalculationTarget(item.userCalculationTargets[i], dataWriter);
            }
        }
    }
}
