/*
 * Serializes a GroupAncillaryActivity as four fields: activity type, group, location and total
 * work, in alphabetical order of the property names. Objects are handed to the ValueWriter with
 * the shared dataWriter, and the group goes through WriteStringWithNullFlag. Write queues each
 * item, and only the call that raises writeNestCount to 1 drains the queue, so nested Write calls
 * on this instance come out after the current record.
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
    class GroupAncillaryActivityWriter
    {
        public BinaryWriter dataWriter;

        /// <summary>
        /// Pending items, written strictly first in, first out.
        /// </summary>
        List<GroupAncillaryActivity> itemsToWrite = new List<GroupAncillaryActivity>();

        int writeNestCount;

        public void Write(GroupAncillaryActivity item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    GroupAncillaryActivity itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(GroupAncillaryActivity item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(baseItem.ActivityType, this.dataWriter);
                // Group sits between the activity type and the location to follow the alphabetical
                // order, and a reader must expect it there.
                this.dataWriter.WriteStringWithNullFlag(baseItem.Group);
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(baseItem.Location, this.dataWriter);
                // TotalWork goes to the ValueWriter's Quantity method, whereas the Work writers
                // put their amounts directly into the stream as doubles.
                writer.WriteClass_MineSched_Results_Helpers_Material_Quantity(baseItem.TotalWork, this.dataWriter);
            } // end write base class
        }
    }
}
