/*
 * Collects a mining schedule's activity results in ten in-memory lists, one per kind of record.
 * Writers fill it through the IActivityTableWriter Add methods, and readers get the same lists
 * back through the IActivityTableReader properties. Each Add appends to one list and never touches
 * the others, so the lists are independent and need no particular order of calls. The class is
 * marked Serializable, so all ten lists are serialized along with the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Types.DevelopmentTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;

namespace MineSched.Results.Tables.Implementation
{
    /// <summary>
    /// Contains methods for retrieving and asserting results from a write activity type for a mining location.
    /// </summary>
    [Serializable]
    class ActivityTable : IActivityTableReader, IActivityTableWriter
    {
        #region Internal Fields
        /// <summary>
        /// These fields are internal, so code elsewhere in the assembly can change the lists
        /// directly as well as through the Add methods.
        /// </summary>
        internal List<ActivityType> activityTypes = new List<ActivityType>();
        internal List<GroupAncillaryActivity> groupAncillaryActivities = new List<GroupAncillaryActivity>();
        internal List<LocationAncillaryActivity> locationAncillaryActivities = new List<LocationAncillaryActivity>();
        internal List<GroupAncillaryActivityWork> groupAncillaryActivityWork = new List<GroupAncillaryActivityWork>();
        internal List<LocationAncillaryActivityWork> locationAncillaryActivityWork = new List<LocationAncillaryActivityWork>();
        internal List<ActivityDateRange> activityDateRanges = new List<ActivityDateRange>();
        internal List<DevelopmentDetail> headingDevelopment = new List<DevelopmentDetail>();
        internal List<MiningBlockFraction> miningBlockFractions = new List<MiningBlockFraction>();
        internal List<FillBlockFraction> fillBlockFractions = new List<FillBlockFraction>();
        internal List<LastBlockMined> lastBlocksMined = new List<LastBlockMined>();
        #endregion
        #region Public Properties
        /// <summary>
        /// Unlike every other property here, this one returns the list itself without going through
        /// AsIndexedEnumerable. A reader enumerating it therefore sees the live list, including
        /// types added after the property was read.
        /// </summary>
        public IEnumerable<ActivityType> ActivityTypes { get { return activityTypes; } }
        /// <summary>
        /// This property and the ones below it expose their lists through AsIndexedEnumerable
        /// rather than handing out the List object.
        /// </summary>
        public IEnumerable<ActivityDateRange> ActivityDateRanges { get { return activityDateRanges.AsIndexedEnumerable(); } }
        public IEnumerable<DevelopmentDetail> HeadingDevelopment { get { return headingDevelopment.AsIndexedEnumerable(); } }
        public IEnumerable<LocationAncillaryActivity> LocationAncillaryActivities { get { return locationAncillaryActivities.AsIndexedEnumerable(); } }
        public IEnumerable<GroupAncillaryActivity> GroupAncillaryActivities { get { return groupAncillaryActivities.AsIndexedEnumerable(); } }
        public IEnumerable<LocationAncillaryActivityWork> LocationAncillaryActivityWork { get { return locationAncillaryActivityWork.AsIndexedEnumerable(); } }
        public IEnumerable<GroupAncillaryActivityWork> GroupAncillaryActivityWork { get { return groupAncillaryActivityWork.AsIndexedEnumerable(); } }
        public IEnumerable<MiningBlockFraction> MiningBlockFractions { get { return miningBlockFractions.AsIndexedEnumerable(); } }
        public IEnumerable<FillBlockFraction> FillBlockFractions { get { return fillBlockFractions.AsIndexedEnumerable(); } }
        public IEnumerable<LastBlockMined> LastBlocksMined { get { return lastBlocksMined.AsIndexedEnumerable(); } }
        #endregion
        #region Public Methods
        /// <summary>
        /// Like every Add method in this class, this appends with no null or duplicate check.
        /// Adding the same value twice gives two entries, and the list keeps insertion order.
        /// </summary>
        public void AddActivityType(ActivityType type)
        {
            activityTypes.Add(type);
        }

        public void AddActivityDateRange(ActivityDateRange value)
        {
            activityDateRanges.Add(value);
        }

        public void AddHeadingDevelopment(DevelopmentDetail value)
        {
            headingDevelopment.Add(value);
        }

        public void AddLocationAncillaryActivity(LocationAncillaryActivity value)
        {
            locationAncillaryActivities.Add(value);
        }

        public void AddGroupAncillaryActivity(GroupAncillaryActivity value)
        {
            groupAncillaryActivities.Add(value);
        }

        public void AddLocationAncillaryActivityWork(LocationAncillaryActivityWork value)
        {
            locationAncillaryActivityWork.Add(value);
        }

        public void AddGroupAncillaryActivityWork(GroupAncillaryActivityWork value)
        {
            groupAncillaryActivityWork.Add(value);
        }

        /// <summary>
        /// Mining and fill fractions are kept in separate lists and are read back separately.
        /// Adding one kind never affects what the other property returns.
        /// </summary>
        public void AddMiningBlockFraction(MiningBlockFraction value)
        {
            miningBlockFractions.Add(value);
        }

        public void AddFillBlockFraction(FillBlockFraction value)
        {
            fillBlockFractions.Add(value);
        }

        /// <summary>
        /// This is the last writer method; it appends only to lastBlocksMined.
        /// </summary>
        public void AddLastBlockMined(LastBlockMined value)
        {
            lastBlocksMined.Add(value);
        }
        #endregion
    }
}
