/*
 * Serializes a LocationActivityDateRange as four fields: activity, end date, location and start
 * date. The order is alphabetical by property name, so the end date comes first. Dates are written
 * by WriteDateTime and the objects by the ValueWriter into the shared dataWriter. Write queues
 * each item and lets only the outermost call drain the queue, so re-entrant calls are written
 * after the current record.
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
    class LocationActivityDateRangeWriter
    {
        public BinaryWriter dataWriter;

        List<LocationActivityDateRange> itemsToWrite = new List<LocationActivityDateRange>();

        /// <summary>
        /// Above 1 only while Write has been re-entered during DoWrite.
        /// </summary>
        int writeNestCount;

        public void Write(LocationActivityDateRange item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    LocationActivityDateRange itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(LocationActivityDateRange item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType( baseItem.Activity, this.dataWriter);
                // The end date is written before the location and the start date, and the reader
                // must match that order.
                this.dataWriter.WriteDateTime(baseItem.EndDate);
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(baseItem.Location, this.dataWriter);
                // The layout matches GroupActivityDateRange without the group string.
                this.dataWriter.WriteDateTime(baseItem.StartDate);
            } // end write base class
        }
    }
}
