using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Types.TargetTypes;

namespace MineSched.Results.IO.V1.Types.TargetTypes
{
    // Serialization template for Target
    internal class TargetWriter
    {
        /// <summary>
        /// Must be assigned before the first Write.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<Target> itemsToWrite = new List<Target>();
        private int writeNestCount = 0;

        /// <summary>
        /// A nested call only enqueues. The outermost call writes all queued targets in FIFO order.
        /// </summary>
        public void Write(Target item, ValueWriter writer)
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
                    Target itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(Target item, ValueWriter writer)
        {
            writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);

            // Priority is widened to double, so it always takes 8 bytes after the Period
            // reference.
            dataWriter.Write((double)item.Priority);
        }
    }
}
