using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Types.MiningMethodTypes;

using MineSched.Results.Types.ResourceTypes;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    // Serialization template for StopeMiningMethod
    internal class StopeMiningMethodWriter
    {
        /// <summary>
        /// Must be set before Write. DoWrite writes straight to it.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<StopeMiningMethod> itemsToWrite = new List<StopeMiningMethod>();
        private int writeNestCount = 0;

        /// <summary>
        /// Recursion is turned into a queue. Items added during DoWrite are written after it
        /// returns, by the same outer loop.
        /// </summary>
        public void Write(StopeMiningMethod item, ValueWriter writer)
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
                    StopeMiningMethod itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(StopeMiningMethod item, ValueWriter writer)
        {
            dataWriter.WriteStringWithNullFlag(item.SolidsFilename);
            
            // TriobjectNumber is written with its own BinaryWriter overload, so its width follows
            // the property's type.
            dataWriter.Write(item.TriobjectNumber);
        }
    }
}
