/*
 * Adds a mining location and a bench value, held as a Double, to an activity date range. The
 * public constructor passes the activity and dates to the base and sets the rest; the internal one
 * leaves every property unset.
 */
#region Namespace Imports
using MineSched.Results.Types.LocationTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes
{
    [Serializable]
    public class BenchActivityDateRange : ActivityDateRange
    {
        public MiningLocation Location
        {
            get;
            internal set;
        }
        public Double Bench
        {
            get;
            internal set;
        }

        internal BenchActivityDateRange()
        {

        }

        public BenchActivityDateRange(
            ActivityType activity,
            MiningLocation location,
            Double bench,
            DateTime startDate,
            DateTime endDate) : base(activity, startDate, endDate)
        {
            Location = location;
            Bench = bench;
        }
    }
}
