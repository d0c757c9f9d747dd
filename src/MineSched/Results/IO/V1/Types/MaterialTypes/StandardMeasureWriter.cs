using MineSched.Results.IO;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
    // Serialization template for StandardMeasure
    internal class StandardMeasureWriter
    {
        /// <summary>
        /// Must be assigned before Write is called.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<StandardMeasure> itemsToWrite = new List<StandardMeasure>();
        private int writeNestCount = 0;

        /// <summary>
        /// A nested call adds its item and returns. The outermost call writes every queued item in
        /// FIFO order and then unwinds the counter.
        /// </summary>
        public void Write(StandardMeasure item, ValueWriter writer)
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
                    StandardMeasure itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(StandardMeasure item, ValueWriter writer)
        {
            // The enums go through ValueWriter rather than being written as raw integers. Their
            // encoding is decided there.
            writer.WriteEnum_MineSched_Results_Types_MaterialTypes_AggregationType(item.Aggregation, dataWriter);

            dataWriter.WriteStringWithNullFlag(item.Name);

            writer.WriteEnum_MineSched_Results_Types_MaterialTypes_WeightingType(item.WeightBy, dataWriter);

            writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.MaterialTable, dataWriter);

            // The index is written after the table reference in a fixed order. Swapping the two
            // fields breaks reading.
            dataWriter.Write(item.MaterialTableIndex);
        }
    }
}
