using MineSched.Results.IO;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.MaterialTypes
{
    // Serialization template for TextUserParameter
    internal class TextUserParameterWriter
    {
        /// <summary>
        /// Must be assigned before Write is called.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<TextUserParameter> itemsToWrite = new List<TextUserParameter>();
        private int writeNestCount = 0;

        /// <summary>
        /// A reentrant call only adds its item. The call that raised the count to one writes the
        /// whole queue.
        /// </summary>
        public void Write(TextUserParameter item, ValueWriter writer)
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
                    TextUserParameter itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(TextUserParameter item, ValueWriter writer)
        {
            // BackgroundValue comes before Name. Both are flagged, so null values round-trip as
            // null.
            dataWriter.WriteStringWithNullFlag(item.BackgroundValue);

            dataWriter.WriteStringWithNullFlag(item.Name);
        }
    }
}
