/*
 * Serializes a LastBlockMined as its mining block followed by its period, both through ValueWriter
 * methods that write into the shared dataWriter. Write queues items and only the outermost call
 * drains the queue front to back, so a re-entrant Write on this instance comes out after the
 * current record. dataWriter must be assigned before the first call.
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

namespace MineSched.Results.IO.V1.Types.ActivityTypes.MiningActivityTypes
{
    class LastBlockMinedWriter
    {
        public BinaryWriter dataWriter;

        List<LastBlockMined> itemsToWrite = new List<LastBlockMined>();

        /// <summary>
        /// Write depth; nested calls only enqueue.
        /// </summary>
        int writeNestCount;

        public void Write(LastBlockMined item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    LastBlockMined itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(LastBlockMined item,  ValueWriter writer)
        {
            // The block comes first and the period second, with no separator, so a reader must
            // take them in that order.
            writer.WriteClass_MineSched_Results_Types_LocationTypes_BlockTypes_MiningBlock(item.Block, dataWriter);
            writer.WriteClass_MineSched_Results_Types_Period( item.Period, dataWriter);
        }
    }
}
