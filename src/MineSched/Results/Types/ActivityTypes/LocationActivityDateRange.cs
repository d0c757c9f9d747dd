/*
 * Adds a mining location to an activity date range. The public constructor hands the activity and
 * dates to the base; the internal one leaves all values at their defaults.
 */
#region Namespace Imports
using MineSched.Results.Types.LocationTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes
{
    [Serializable]
    public class LocationActivityDateRange : ActivityDateRange
    {
        public MiningLocation Location
        {
            get;
            internal set;
        }

        internal LocationActivityDateRange()
        {

        }

        public LocationActivityDateRange(
            ActivityType activity,
            MiningLocation location,
            DateTime startDate,
            DateTime endDate) : base(activity, startDate, endDate)
        {
            Location = location;
        }
    }
}
