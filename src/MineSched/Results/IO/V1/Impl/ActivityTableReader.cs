/*
 * Fills an ActivityTable from a binary stream by reading ten lists in a fixed sequence. Each list
 * is a UInt32 element count followed by that many elements, decoded through the matching
 * ValueReader ReadClass method. Each finished list replaces the matching field on the table the
 * caller passes in, so the caller must construct the table first and position dataReader at the
 * start of its data. The sections come in alphabetical order of field name. Nothing marks where
 * one section ends, so reading them in any other order would decode one list's bytes as another's.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Tables.Implementation;

namespace MineSched.Results.IO.V1.Impl
{
    internal class ActivityTableReader
    {
        /// <summary>
        /// Reads from dataReader's current position and leaves it just after the last mining block
        /// fraction. The reader argument supplies the decoders for every nested object, so this
        /// method itself only reads counts.
        /// </summary>
        public void Read(ActivityTable item, BinaryReader dataReader, ValueReader reader)
        {
            // The count is a 4-byte unsigned integer in little-endian order, as BinaryReader
            // always reads. A count of 0 skips the loop and still stores a new empty list, never
            // null.
            var activityDateRanges = dataReader.ReadUInt32();
            var activityDateRangesList = new List<MineSched.Results.Types.ActivityTypes.ActivityDateRange>();
            // The ulong counter is compared with the uint count, which widens to ulong, so the
            // loop runs exactly count times for any value up to 4,294,967,295.
            for (ulong c_activityDateRanges = 0; c_activityDateRanges < activityDateRanges; c_activityDateRanges++)
            {
                // Each element is decoded in full, including its nested objects, before the next
                // one starts, because elements sit back to back with no per-element length. A
                // decoder that reads too few or too many bytes shifts every later element and
                // section.
                activityDateRangesList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityDateRange(dataReader));
            }
            // The new list replaces whatever the field held rather than merging into it, so
            // calling Read twice on one table keeps only the second result.
            item.activityDateRanges = activityDateRangesList;
            // Activity types start immediately after the last date range's bytes.
            var activityTypes = dataReader.ReadUInt32();
            var activityTypesList = new List<MineSched.Results.Types.ActivityTypes.ActivityType>();
            for (ulong c_activityTypes = 0; c_activityTypes < activityTypes; c_activityTypes++)
            {
                activityTypesList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_ActivityType(dataReader));
            }
            item.activityTypes = activityTypesList;
            // Fill block fractions follow, with the same count-then-elements layout.
            var fillBlockFractions = dataReader.ReadUInt32();
            var fillBlockFractionsList = new List<MineSched.Results.Types.ActivityTypes.MiningActivityTypes.FillBlockFraction>();
            for (ulong c_fillBlockFractions = 0; c_fillBlockFractions < fillBlockFractions; c_fillBlockFractions++)
            {
                fillBlockFractionsList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_FillBlockFraction(dataReader));
            }
            item.fillBlockFractions = fillBlockFractionsList;
            // The group ancillary activities and their work records are two separate lists, read
            // one after the other.
            var groupAncillaryActivities = dataReader.ReadUInt32();
            var groupAncillaryActivitiesList = new List<MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivity>();
            for (ulong c_groupAncillaryActivities = 0; c_groupAncillaryActivities < groupAncillaryActivities; c_groupAncillaryActivities++)
            {
                groupAncillaryActivitiesList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivity(dataReader));
            }
            item.groupAncillaryActivities = groupAncillaryActivitiesList;
            var groupAncillaryActivityWork = dataReader.ReadUInt32();
            var groupAncillaryActivityWorkList = new List<MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.GroupAncillaryActivityWork>();
            for (ulong c_groupAncillaryActivityWork = 0; c_groupAncillaryActivityWork < groupAncillaryActivityWork; c_groupAncillaryActivityWork++)
            {
                groupAncillaryActivityWorkList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_GroupAncillaryActivityWork(dataReader));
            }
            item.groupAncillaryActivityWork = groupAncillaryActivityWorkList;
            // The heading development entries are decoded as DevelopmentDetail, so this type name,
            // not the field name, identifies their decoder.
            var headingDevelopment = dataReader.ReadUInt32();
            var headingDevelopmentList = new List<MineSched.Results.Types.DevelopmentTypes.DevelopmentDetail>();
            for (ulong c_headingDevelopment = 0; c_headingDevelopment < headingDevelopment; c_headingDevelopment++)
            {
                headingDevelopmentList.Add(reader.ReadClass_MineSched_Results_Types_DevelopmentTypes_DevelopmentDetail(dataReader));
            }
            item.headingDevelopment = headingDevelopmentList;
            // The last-mined blocks come after heading development in the stream.
            var lastBlocksMined = dataReader.ReadUInt32();
            var lastBlocksMinedList = new List<MineSched.Results.Types.ActivityTypes.MiningActivityTypes.LastBlockMined>();
            for (ulong c_lastBlocksMined = 0; c_lastBlocksMined < lastBlocksMined; c_lastBlocksMined++)
            {
                lastBlocksMinedList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_LastBlockMined(dataReader));
            }
            item.lastBlocksMined = lastBlocksMinedList;
            // The location ancillary activities and their work records follow, mirroring the group
            // pair above.
            var locationAncillaryActivities = dataReader.ReadUInt32();
            var locationAncillaryActivitiesList = new List<MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivity>();
            for (ulong c_locationAncillaryActivities = 0; c_locationAncillaryActivities < locationAncillaryActivities; c_locationAncillaryActivities++)
            {
                locationAncillaryActivitiesList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivity(dataReader));
            }
            item.locationAncillaryActivities = locationAncillaryActivitiesList;
            var locationAncillaryActivityWork = dataReader.ReadUInt32();
            var locationAncillaryActivityWorkList = new List<MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes.LocationAncillaryActivityWork>();
            for (ulong c_locationAncillaryActivityWork = 0; c_locationAncillaryActivityWork < locationAncillaryActivityWork; c_locationAncillaryActivityWork++)
            {
                locationAncillaryActivityWorkList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_AncillaryActivityTypes_LocationAncillaryActivityWork(dataReader));
            }
            item.locationAncillaryActivityWork = locationAncillaryActivityWorkList;
            // Last section: once it is read, dataReader sits just past this table's data, where
            // the caller continues.
            var miningBlockFractions = dataReader.ReadUInt32();
            var miningBlockFractionsList = new List<MineSched.Results.Types.ActivityTypes.MiningActivityTypes.MiningBlockFraction>();
            for (ulong c_miningBlockFractions = 0; c_miningBlockFractions < miningBlockFractions; c_miningBlockFractions++)
            {
                miningBlockFractionsList.Add(reader.ReadClass_MineSched_Results_Types_ActivityTypes_MiningActivityTypes_MiningBlockFraction(dataReader));
            }
            item.miningBlockFractions = miningBlockFractionsList;
        }
    }
}
