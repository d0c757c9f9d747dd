using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Types.TargetTypes;

namespace MineSched.Results.IO.V1.Types.TargetTypes
{
    // Serialization template for UserCalculationTarget
    internal class UserCalculationTargetWriter
    {
        /// <summary>
        /// Must be assigned before Write.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<UserCalculationTarget> itemsToWrite = new List<UserCalculationTarget>();
        private int writeNestCount = 0;

        /// <summary>
        /// Only the outermost call writes. Nested UserCalculationTarget writes are queued and
        /// follow in arrival order.
        /// </summary>
        public void Write(UserCalculationTarget item, ValueWriter writer)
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
                    UserCalculationTarget itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        /// <summary>
        /// The layout is destination, compound string, period, priority (double), calculation,
        /// value (double). Readers must mirror it exactly.
        /// </summary>
        public void DoWrite(UserCalculationTarget item, ValueWriter writer)
        {
            writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.DestinationLocation, dataWriter);

            dataWriter.WriteStringWithNullFlag(item.MaterialClassCompound);

            writer.WriteClass_MineSched_Results_Types_Period(item.Period, dataWriter);

            dataWriter.Write((double)item.Priority);

            writer.WriteClass_MineSched_Results_Types_MaterialTypes_UserCalculation(item.UserCalculation, dataWriter);

            dataWriter.Write((double)item.Value);
        }
    }
}
