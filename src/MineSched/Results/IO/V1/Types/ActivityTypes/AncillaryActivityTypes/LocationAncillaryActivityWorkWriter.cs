/*
 * Serializes a LocationAncillaryActivityWork as six fields: activity, fraction completed,
 * location, period, resource and work completed. This is the GroupAncillaryActivityWork layout
 * without a group string, still in alphabetical order of the property names. Write enqueues the
 * item and only the outermost call drains the queue front to back, so re-entrant calls on this
 * instance are written after the current record. dataWriter must be set beforehand.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes;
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
    class LocationAncillaryActivityWorkWriter
    {
        public BinaryWriter dataWriter;

        List<LocationAncillaryActivityWork> itemsToWrite = new List<LocationAncillaryActivityWork>();

        /// <summary>
        /// Counts active Write calls; only the first level runs the loop.
        /// </summary>
        int writeNestCount;

        public void Write(LocationAncillaryActivityWork item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    LocationAncillaryActivityWork itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(LocationAncillaryActivityWork item,  ValueWriter writer)
        {
            { // begin write base class
                var baseItem = item;
                writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(baseItem.Activity, this.dataWriter);
                // The cast forces the 8-byte double overload, so the record's byte layout does not
                // depend on the property's declared numeric type.
                this.dataWriter.Write((double)baseItem.FractionCompleted);
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(baseItem.Location, this.dataWriter);
                writer.WriteClass_MineSched_Results_Types_Period(baseItem.Period, this.dataWriter);
                writer.WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(baseItem.Resource, this.dataWriter);
                // The record ends here with no length prefix or marker, so a reader relies on this
                // exact field sequence.
                this.dataWriter.Write((double)baseItem.WorkCompleted);
            } // end write base class
        }
    }
}
