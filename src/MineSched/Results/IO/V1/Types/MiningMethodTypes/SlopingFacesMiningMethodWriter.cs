using MineSched.Results.IO;
using MineSched.Results.Types.MiningMethodTypes;

using MineSched.Results.Types.ResourceTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    // Serialization template for SlopingFacesMiningMethod
    internal class SlopingFacesMiningMethodWriter
    {
        /// <summary>
        /// Must be set before Write is called, because DoWrite writes through it directly.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<SlopingFacesMiningMethod> itemsToWrite = new List<SlopingFacesMiningMethod>();
        private int writeNestCount = 0;

        /// <summary>
        /// A reentrant call only queues its item, and the outermost call writes the queue in
        /// arrival order. Items are therefore never written inside one another.
        /// </summary>
        public void Write(SlopingFacesMiningMethod item, ValueWriter writer)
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
                    SlopingFacesMiningMethod itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(SlopingFacesMiningMethod item, ValueWriter writer)
        {
            // The record is a single flagged string, so a null filename is kept as null rather
            // than turned into an empty string.
            dataWriter.WriteStringWithNullFlag(item.SolidsFilename);
        }
    }
}
