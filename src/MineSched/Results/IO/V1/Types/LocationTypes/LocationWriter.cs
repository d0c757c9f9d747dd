/*
 * Serializes a Location as its Name only, written through WriteStringWithNullFlag into the public
 * dataWriter, which must be set first. Write queues items, and only the outermost call drains them
 * front to back.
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

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
    class LocationWriter
    {
        public BinaryWriter dataWriter;

        List<Location> itemsToWrite = new List<Location>();

        /// <summary>
        /// Only the depth-1 call empties the queue.
        /// </summary>
        int writeNestCount;

        public void Write(Location item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    Location itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(Location item,  ValueWriter writer)
        {
            // The name is the entire record, with no count or type tag around it.
            dataWriter.WriteStringWithNullFlag(item.Name);
        }
    }
}
