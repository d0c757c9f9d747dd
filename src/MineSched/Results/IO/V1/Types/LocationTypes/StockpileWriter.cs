using MineSched.Results.IO;
using MineSched.Results.Types.LocationTypes;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
    // Serialization template for Stockpile
    internal class StockpileWriter
    {
        /// <summary>
        /// Must be assigned before Write is called.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<Stockpile> itemsToWrite = new List<Stockpile>();
        private int writeNestCount = 0;

        /// <summary>
        /// Only the outermost call performs writes. Nested calls enqueue, and their items follow
        /// the current one in arrival order.
        /// </summary>
        public void Write(Stockpile item, ValueWriter writer)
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
                    Stockpile itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(Stockpile item, ValueWriter writer)
        {
            // The record is laid out as Hidden (1 byte), Name (flagged string), then X, Y and Z as
            // 8-byte doubles.
            dataWriter.Write(item.Hidden);

            dataWriter.WriteStringWithNullFlag(item.Name);

            dataWriter.Write((double)item.X);
            
            dataWriter.Write((double)item.Y);
            
            dataWriter.Write((double)item.Z);
        }
    }
}
