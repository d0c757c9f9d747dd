using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
    // Serialization template for ResourceWorkingTime
    internal class ResourceWorkingTimeWriter
    {
        /// <summary>
        /// Every value this class emits goes to this stream, so it must be assigned before the
        /// first call to Write.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<ResourceWorkingTime> itemsToWrite = new List<ResourceWorkingTime>();
        private int writeNestCount = 0;

        /// <summary>
        /// A nested Write for the same type, reached through ValueWriter while an item is being
        /// written, only queues the item. The outermost call drains the queue in FIFO order, so
        /// writes never interleave.
        /// </summary>
        public void Write(ResourceWorkingTime item, ValueWriter writer)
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
                    ResourceWorkingTime itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(ResourceWorkingTime item, ValueWriter writer)
        {
            // Field order End, Resource, Start is the record layout. A reader must follow the same
            // order.
            dataWriter.WriteDateTime(item.End);

            writer.WriteClass_MineSched_Results_Types_ResourceTypes_Resource(item.Resource, dataWriter);

            dataWriter.WriteDateTime(item.Start);
        }
    }
}
