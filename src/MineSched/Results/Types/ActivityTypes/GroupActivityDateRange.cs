/*
 * Adds a mining location and a group name to an activity date range. The public constructor hands
 * the activity and dates to the base and stores groupName as Group; the internal one leaves every
 * property unset.
 */
#region Namespace Imports
using MineSched.Results.Types.LocationTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes
{
    [Serializable]
    public class GroupActivityDateRange : ActivityDateRange
    {
        public MiningLocation Location
        {
            get;
            internal set;
        }
        public String Group
        {
            get;
            internal set;
        }

        internal GroupActivityDateRange()
        {

        }

        public GroupActivityDateRange(
            ActivityType activity,
            MiningLocation location,
            String groupName,
            DateTime startDate,
            DateTime endDate) : base(activity, startDate, endDate)
        {
            Location = location;
            Group = groupName;
        }
    }
}
