/*
 * Writes one zero byte for each HeadingMiningMethod passed to Write, without reading the item.
 * Items are queued, and only the outermost Write drains them in order. dataWriter must be set
 * before the first call.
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

namespace MineSched.Results.IO.V1.Types.MiningMethodTypes
{
    class HeadingMiningMethodWriter
    {
        public BinaryWriter dataWriter;

        List<HeadingMiningMethod> itemsToWrite = new List<HeadingMiningMethod>();

        /// <summary>
        /// Only the depth-1 call runs the drain loop.
        /// </summary>
        int writeNestCount;

        public void Write(HeadingMiningMethod item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    HeadingMiningMethod itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(HeadingMiningMethod item,  ValueWriter writer)
        {
            // The record is always exactly this single byte, even for a null item, so a reader
            // skips one byte per method.
            dataWriter.Write((byte)0);
        }
    }
}
