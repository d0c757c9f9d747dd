/*
 * Serializes a FillLocation as two fields, its spatial description and then its name. The
 * description goes through the ValueWriter and the name through WriteStringWithNullFlag, both into
 * the shared dataWriter. Write queues each item and only the outermost call drains the queue in
 * FIFO order, so nested Write calls on this instance follow the current record. dataWriter must be
 * assigned beforehand.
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
    class FillLocationWriter
    {
        public BinaryWriter dataWriter;

        List<FillLocation> itemsToWrite = new List<FillLocation>();

        /// <summary>
        /// Nesting depth of Write; only 1 drains itemsToWrite.
        /// </summary>
        int writeNestCount;

        public void Write(FillLocation item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    FillLocation itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(FillLocation item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                // The description is written before the name, so a reader must parse the
                // description first.
                writer.WriteClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(baseItem.Description, this.dataWriter);
                this.dataWriter.WriteStringWithNullFlag(baseItem.Name);
            } // end write base class
        }
    }
}
