using MineSched.Results.IO;
using MineSched.Results.Types.LocationTypes;

using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.SpatialTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
    // Serialization template for SpatialLocation
    internal class SpatialLocationWriter
    {
        /// <summary>
        /// Must be set before any Write call.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<SpatialLocation> itemsToWrite = new List<SpatialLocation>();
        private int writeNestCount = 0;

        /// <summary>
        /// The nest counter and queue turn recursive writes into sequential ones. Only the
        /// outermost call writes, in the order items were added.
        /// </summary>
        public void Write(SpatialLocation item, ValueWriter writer)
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
                    SpatialLocation itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(SpatialLocation item, ValueWriter writer)
        {
            // Description comes before Name. A reader must use the same order.
            writer.WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(item.Description, dataWriter);

            dataWriter.WriteStringWithNullFlag(item.Name);
        }
    }
}
