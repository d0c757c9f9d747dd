/*
 * Serializes an ImmutableCombinedQuantity as its family, passed to the ValueWriter's MaterialTable
 * method, followed by its values array as a presence flag, an int length and one double per
 * element. Write queues the item and only the outermost call drains the queue in order, so a
 * re-entrant Write on this instance is written after the current quantity. dataWriter must be
 * assigned before the first Write.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Materials;
using MineSched.Results.Types.GeologicalModelTypes;

using System.IO;
using MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Materials
{
    class ImmutableCombinedQuantityWriter
    {
        public BinaryWriter dataWriter;

        List<ImmutableCombinedQuantity> itemsToWrite = new List<ImmutableCombinedQuantity>();

        /// <summary>
        /// Nesting depth of Write; nested calls return after enqueueing, and the depth-1 call
        /// writes them.
        /// </summary>
        int writeNestCount;

        public void Write(ImmutableCombinedQuantity item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    ImmutableCombinedQuantity itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(ImmutableCombinedQuantity item,  ValueWriter writer)
        {
            // The family comes before the values, so a reader must parse the material table before
            // it reads the flag.
            writer.WriteClass_MineSched_Results_Tables_Implementation_MaterialTable(item.family, dataWriter);

            // The bool flag lets a reader tell a null array from an empty one. Null writes one
            // false byte, while an empty array writes true and a zero length, five bytes in all.
            if (item.values != null)
            {
                dataWriter.Write(true);
                // The length is a 4-byte int and is written before the elements, so a reader can
                // size the array before filling it.
                dataWriter.Write(item.values.Length);
                for (int i = 0; i < item.values.Length; i++)
                {
                    // Each value is a double, so three values take 24 bytes after the
                    // count.
                    dataWriter.Write(item.values[i]);
                }
            }
            else
            {
                dataWriter.Write(false);
            }
        }
    }
}
