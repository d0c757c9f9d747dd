using System;
using System.Collections.Generic;
using System.Linq;

using MineSched.Results.IO;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.SpatialTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes.SubsetTypes
{
    // Serialization template for SolidSubset
    internal class SolidSubsetWriter
    {
        /// <summary>
        /// Must be assigned before Write. It receives both the scalar fields and the nested
        /// references.
        /// </summary>
        public System.IO.BinaryWriter dataWriter;
        
        private List<SolidSubset> itemsToWrite = new List<SolidSubset>();
        private int writeNestCount = 0;

        /// <summary>
        /// Nested SolidSubset writes, for example ones reached through blocks, are queued and
        /// written after the current item. They are never written inside it.
        /// </summary>
        public void Write(SolidSubset item, ValueWriter writer)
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
                    SolidSubset itemToWrite = itemsToWrite[0];

                    // Remove it from the list
                    itemsToWrite.RemoveAt(0);

                    // Finally write it
                    DoWrite(itemToWrite, writer);
                }
            }

            // Decrease the nest count
            writeNestCount--;
        }

        public void DoWrite(SolidSubset item, ValueWriter writer)
        {
            // Azimuth is widened to double, so the record always holds 8 bytes here whatever the
            // property's type is.
            dataWriter.Write((double)item.Azimuth);

            writer.WriteClass_MineSched_Results_Types_LocationTypes_Location(item.ContainingLocation, dataWriter);

            dataWriter.WriteStringWithNullFlag(item.LegacyName);

            dataWriter.WriteStringWithNullFlag(item.Name);

            writer.WriteClass_MineSched_Results_Types_SpatialTypes_SolidShape(item.Shape, dataWriter);

            // The Int32 count goes before the elements so a reader knows how many Block entries
            // follow. An empty list writes only 0.
            dataWriter.Write(item.blocks.Count);
            for (int i = 0; i < item.blocks.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_Block(item.blocks[i], dataWriter);
            }

            // objectNumber comes last. Reordering fields changes the layout that readers depend
            // on.
            dataWriter.WriteStringWithNullFlag(item.objectNumber);
        }
    }
}
