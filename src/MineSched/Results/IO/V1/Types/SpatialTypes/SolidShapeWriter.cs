using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.IO.V1.Types.SpatialTypes
{
    // Serialization template for SolidShape
    internal class SolidShapeWriter
    {
        /// <summary>
        /// Must be assigned before use. DoWrite sends the shape's only field here.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<SolidShape> itemsToWrite = new List<SolidShape>();
        private int writeNestCount = 0;

        /// <summary>
        /// When writeNestCount is above one, the call only queues the item, and the outermost loop
        /// writes it afterwards. This keeps records of one type sequential.
        /// </summary>
        public void Write(SolidShape item, ValueWriter writer)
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
                    SolidShape itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(SolidShape item, ValueWriter writer)
        {
            // The polyhedron is handed to ValueWriter, which decides its encoding. This record
            // holds no data of its own.
            writer.WriteClass_MineSched_Results_Types_SpatialTypes_Polyhedron(item.Polyhedron, dataWriter);
        }
    }
}
