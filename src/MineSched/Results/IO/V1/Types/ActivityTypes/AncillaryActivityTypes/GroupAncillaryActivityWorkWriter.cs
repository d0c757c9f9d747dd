/*
 * Serializes a GroupAncillaryActivityWork as seven fields in alphabetical order of their property
 * names: activity type, fraction completed, group, location, period, resource and work completed.
 * Object fields go through the matching ValueWriter method, the two amounts are written as
 * doubles, and the group string is written through WriteStringWithNullFlag. Write queues each item
 * and only the outermost call drains the queue, so re-entrant calls on this instance are written
 * after the current item.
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
    class GroupAncillaryActivityWorkWriter
    {
        public BinaryWriter dataWriter;

        List<GroupAncillaryActivityWork> itemsToWrite = new List<GroupAncillaryActivityWork>();

        /// <summary>
        /// Only depth 1 drains itemsToWrite; deeper calls just enqueue.
        /// </summary>
        int writeNestCount;

        public void Write(GroupAncillaryActivityWork item, ValueWriter writer)
        {
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                while (this.itemsToWrite.Count > 0)
                {
                    GroupAncillaryActivityWork itemToWrite = this.itemsToWrite[0];
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        public void DoWrite(GroupAncillaryActivityWork item,  ValueWriter writer)
        {
            { // begin write base class
                // baseItem is the same reference as item; the braces only group the properties
                // written for this type.
                var baseItem = item;
                writer.WriteClass_MineSched_Results_Types_ActivityTypes_ActivityType(baseItem.AncillaryActivity, this.dataWriter);
                // The cast selects BinaryWriter's double overload, so this field always takes 8
                // bytes.
                this.dataWriter.Write((double)baseItem.FractionCompleted);
                this.dataWriter.WriteStringWithNullFlag(baseItem.Group);
                writer.WriteClass_MineSched_Results_Types_LocationTypes_MiningLocation(baseItem.Location, this.dataWriter);
                writer.WriteClass_MineSched_Results_Types_Period(baseItem.Period, this.dataWriter);
                writer.WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(baseItem.Resource, this.dataWriter);
                // WorkCompleted is the last field of the record. A reader must read the fields in
                // this same order, or every later value is misread.
                this.dataWriter.Write((double)baseItem.WorkCompleted);
            } // end write base class
        }
    }
}
