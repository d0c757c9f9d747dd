/*
 * Serializes a GeologicalModel as its Name alone, written through WriteStringWithNullFlag. Write
 * adds each model to a queue, and only the call that raises writeNestCount to 1 drains it in
 * order. Re-entrant calls on this instance are therefore written after the model in progress. The
 * public dataWriter must be set before the first Write.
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

namespace MineSched.Results.IO.V1.Types.GeologicalModelTypes
{
    class GeologicalModelWriter
    {
        public BinaryWriter dataWriter;

        List<GeologicalModel> itemsToWrite = new List<GeologicalModel>();

        /// <summary>
        /// Only depth 1 runs the drain loop.
        /// </summary>
        int writeNestCount;

        public void Write(GeologicalModel item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    GeologicalModel itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(GeologicalModel item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                // Name is the only field written for a model, so no other property of
                // GeologicalModel reaches the stream.
                this.dataWriter.WriteStringWithNullFlag(baseItem.Name);
            } // end write base class
        }
    }
}
