using MineSched.Results.IO;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
    // Serialization template for UserCalculation
    internal class UserCalculationWriter
    {
        /// <summary>
        /// Must be set before Write.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<UserCalculation> itemsToWrite = new List<UserCalculation>();
        private int writeNestCount = 0;

        /// <summary>
        /// The queue and nest count make writes sequential. Items queued during DoWrite are written
        /// by the outer loop after it returns.
        /// </summary>
        public void Write(UserCalculation item, ValueWriter writer)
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
                    UserCalculation itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(UserCalculation item, ValueWriter writer)
        {
            // Expression is written before Name. Either may be null, and each then takes a single
            // false byte.
            dataWriter.WriteStringWithNullFlag(item.Expression);

            dataWriter.WriteStringWithNullFlag(item.Name);
        }
    }
}
