using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
    // Serialization template for SpatialLocationDescription
    internal class SpatialLocationDescriptionWriter
    {
        /// <summary>
        /// Must be set before Write. DoWrite writes all three fields to it.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<SpatialLocationDescription> itemsToWrite = new List<SpatialLocationDescription>();
        private int writeNestCount = 0;

        /// <summary>
        /// Reentrant calls only enqueue the item. The outermost call keeps writing until the queue
        /// is empty, including items added while it is writing.
        /// </summary>
        public void Write(SpatialLocationDescription item, ValueWriter writer)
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
                    SpatialLocationDescription itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(SpatialLocationDescription item, ValueWriter writer)
        {
            // Each bool is written by BinaryWriter as one byte, so the two flags take 2 bytes
            // before the mining method.
            dataWriter.Write(item.AllowBlocksToBeForcedAvailable);
            
            dataWriter.Write(item.ConsolidateBlocks);

            // The mining method is written last, through ValueWriter, which chooses how to encode
            // it.
            writer.WriteClass_MineSched_Results_Types_MiningMethodTypes_MiningMethod(item.MiningMethod, dataWriter);
        }
    }
}
