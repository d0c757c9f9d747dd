using MineSched.Results.IO;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    // Serialization template for SolidsMiningMethod
    internal class SolidsMiningMethodWriter
    {
        /// <summary>
        /// Must be set before Write. Every field of this record goes through it.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<SolidsMiningMethod> itemsToWrite = new List<SolidsMiningMethod>();
        private int writeNestCount = 0;

        /// <summary>
        /// Nested calls add to the queue and return. Only the call that raised the count to one
        /// drains the queue, first in, first out.
        /// </summary>
        public void Write(SolidsMiningMethod item, ValueWriter writer)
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
                    SolidsMiningMethod itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(SolidsMiningMethod item, ValueWriter writer)
        {
            // A null filename is written as a false flag with no string, so it reads back as null.
            dataWriter.WriteStringWithNullFlag(item.SolidsFilename);
        }
    }
}
