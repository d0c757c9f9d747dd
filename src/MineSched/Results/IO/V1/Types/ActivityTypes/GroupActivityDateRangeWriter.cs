/*
 * Serializes a GroupActivityDateRange as five fields in alphabetical order of their property
 * names: activity, end date, group, location and start date. Because of that order, the end date
 * is written before the start date. Dates go through WriteDateTime, the group through
 * WriteStringWithNullFlag, and the objects through the ValueWriter. Write queues items and only
 * the outermost call drains them in order.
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

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
    class GroupActivityDateRangeWriter
    {
        public BinaryWriter dataWriter;

        List<GroupActivityDateRange> itemsToWrite = new List<GroupActivityDateRange>();

        /// <summary>
        /// Only the depth-1 call empties itemsToWrite.
        /// </summary>
        int writeNestCount;

        public void Write(GroupActivityDateRange item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    GroupActivityDateRange itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(GroupActivityDateRange item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(baseItem.Activity, this.dataWriter);
                // EndDate precedes StartDate in the stream, so a reader that expects start first
                // swaps the range.
                this.dataWriter.WriteDateTime(baseItem.EndDate);
                this.dataWriter.WriteStringWithNullFlag(baseItem.Group);
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(baseItem.Location, this.dataWriter);
                // StartDate is the final field, separated from EndDate by the group and the
                // location.
                this.dataWriter.WriteDateTime(baseItem.StartDate);
            } // end write base class
        }
    }
}
