using MineSched.Results.IO;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    // Serialization template for WholeMiningMethod
    internal class WholeMiningMethodWriter
    {
        /// <summary>
        /// Must be set before Write is called.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<WholeMiningMethod> itemsToWrite = new List<WholeMiningMethod>();
        private int writeNestCount = 0;

        /// <summary>
        /// Nested calls only enqueue. The outermost call drains the queue in FIFO order, so records
        /// stay contiguous.
        /// </summary>
        public void Write(WholeMiningMethod item, ValueWriter writer)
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
                    WholeMiningMethod itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(WholeMiningMethod item, ValueWriter writer)
        {
            // The elevation enum is encoded by ValueWriter, and the two flagged strings follow in
            // a fixed order.
            writer.WriteEnum_MineSched_Results_Types_MiningMethodTypes_MiningMethodElevation(item.BenchElevation, dataWriter);
            
            dataWriter.WriteStringWithNullFlag(item.StringFilename);
            
            dataWriter.WriteStringWithNullFlag(item.StringIDRange);
        }
    }
}
