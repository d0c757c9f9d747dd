using MineSched.Results.IO;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;
using System.Collections.Generic;

namespace MineSched.Results.IO.V1.Types.MaterialMovementTypes
{
    // Serialization template for StartingSockpileBalance
    internal class StartingSockpileBalanceWriter
    {
        /// <summary>
        /// Must be set before Write. All five fields go through it.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<StartingSockpileBalance> itemsToWrite = new List<StartingSockpileBalance>();
        private int writeNestCount = 0;

        /// <summary>
        /// Writes that arrive during DoWrite are deferred through the queue, so each balance record
        /// stays contiguous in the stream.
        /// </summary>
        public void Write(StartingSockpileBalance item, ValueWriter writer)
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
                    StartingSockpileBalance itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(StartingSockpileBalance item, ValueWriter writer)
        {
            // Three references, MaterialClass, Measure and Stockpile, come before the two numeric
            // values. A reader must use the same sequence.
            writer.WriteClass_MineSched_Results_Types_MaterialTypes_MaterialClass(item.MaterialClass, dataWriter);

            writer.WriteClass_MineSched_Results_Types_MaterialTypes_Measure(item.Measure, dataWriter);

            writer.WriteClass_MineSched_Results_Types_LocationTypes_Stockpile(item.Stockpile, dataWriter);
            
            // Weight and WeightedValue are each widened to an 8-byte double.
            dataWriter.Write((double)item.Weight);

            dataWriter.Write((double)item.WeightedValue);
        }
    }
}
