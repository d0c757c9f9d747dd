/*
 * Serializes a LocationAncillaryActivity as three fields, activity type, location and total work,
 * each handed to the matching ValueWriter method along with the shared dataWriter. Write queues
 * each item and only the outermost call drains the queue in FIFO order, so a nested Write on this
 * instance follows the current record rather than splitting it. The public dataWriter must be
 * assigned before use.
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

namespace MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes
{
    class LocationAncillaryActivityWriter
    {
        public BinaryWriter dataWriter;

        List<LocationAncillaryActivity> itemsToWrite = new List<LocationAncillaryActivity>();

        /// <summary>
        /// Write depth; a value of 1 marks the call that owns the drain loop.
        /// </summary>
        int writeNestCount;

        public void Write(LocationAncillaryActivity item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    LocationAncillaryActivity itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(LocationAncillaryActivity item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                // The order is activity type, then location, then total work, and a reader must
                // follow the same order.
                writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(baseItem.ActivityType, this.dataWriter);
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(baseItem.Location, this.dataWriter);
                // TotalWork is written as a Quantity through the ValueWriter rather than as a raw
                // double.
                writer.WriteClass_MineSched_Results_Helpers_Material_Quantity(baseItem.TotalWork, this.dataWriter);
            } // end write base class
        }
    }
}
