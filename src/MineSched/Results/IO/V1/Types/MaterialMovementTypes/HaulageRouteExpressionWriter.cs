/*
 * Serializes a HaulageRouteExpression as its Expression string, written through
 * WriteStringWithNullFlag. Each Write call appends the item to a FIFO queue, and only the call
 * that raises writeNestCount to 1 drains it. Any re-entrant write on this instance therefore
 * follows the current record. The public dataWriter must be assigned before the first call.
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
using MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Results.IO.V1.Types.MaterialMovementTypes
{
    class HaulageRouteExpressionWriter
    {
        public BinaryWriter dataWriter;

        List<HaulageRouteExpression> itemsToWrite = new List<HaulageRouteExpression>();

        /// <summary>
        /// Depth of Write calls; nested ones just enqueue.
        /// </summary>
        int writeNestCount;

        public void Write(HaulageRouteExpression item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    HaulageRouteExpression itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(HaulageRouteExpression item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                // The expression string is the only field written, so the record is exactly what
                // WriteStringWithNullFlag emits for it.
                this.dataWriter.WriteStringWithNullFlag(baseItem.Expression);
            } // end write base class
        }
    }
}
