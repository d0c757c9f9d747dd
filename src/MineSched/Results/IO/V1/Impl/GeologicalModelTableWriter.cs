/*
 * Serializes a GeologicalModelTable to a binary stream as two count-prefixed lists, block models
 * first and then CSV models, and hands each element to the ValueWriter together with the shared
 * dataWriter. Write does not serialize straight away. It queues the item, and only the outermost
 * call drains the queue. If Write is re-entered on this instance while DoWrite is running, that
 * item is written after the current table rather than in the middle of it. The public dataWriter
 * must be assigned before the first Write.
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

using System;
using System.IO;
using System.Linq;
using MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Impl
{
    class GeologicalModelTableWriter
    {
        /// <summary>
        /// Every byte this writer emits goes here, and it is passed on to the ValueWriter so that
        /// nested elements land in the same stream.
        /// </summary>
        public BinaryWriter dataWriter;

        List<GeologicalModelTable> itemsToWrite = new List<GeologicalModelTable>();

        /// <summary>
        /// Depth of the Write calls now on the stack; only the call that raises it to 1 drains
        /// itemsToWrite.
        /// </summary>
        int writeNestCount;

        public void Write(GeologicalModelTable item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    GeologicalModelTable itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(GeologicalModelTable item,  ValueWriter writer)
        {
            // Each list is prefixed with its Count as a 4-byte int so a reader knows how many
            // elements follow. An empty table writes 0 and 0, which is eight bytes in all. A null
            // list throws NullReferenceException at its Count.
            dataWriter.Write(item.blockModels.Count);
            for (int i = 0; i < item.blockModels.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_GeologicalModelTypes_BlockModel(item.blockModels[i], this.dataWriter);
            }

            dataWriter.Write(item.csvModels.Count);
            for (int i = 0; i < item.csvModels.Count; i++)
            {
                writer.WriteClass_MineSched_Results_Types_GeologicalModelTypes_CSVModel(item.csvModels[i], this.dataWriter);
            }
        }
    }
}
