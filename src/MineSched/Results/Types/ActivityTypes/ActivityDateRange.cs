/*
 * Records an activity with its start and end dates; the location, bench and group variants derive
 * from it. Setters are internal, and the internal parameterless constructor leaves Activity null
 * and both dates at their default so code in the assembly can fill them later.
 */
#region Namespace Imports
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes
{
    [Serializable]
    public class ActivityDateRange
    {
        public ActivityType Activity
        {
            get;
            internal set;
        }
        public DateTime StartDate
        {
            get;
            internal set;
        }
        public DateTime EndDate
        {
            get;
            internal set;
        }

        public ActivityDateRange(
            ActivityType activity,
            DateTime startDate,
            DateTime endDate)
        {
            Activity = activity;
            StartDate = startDate;
            EndDate = endDate;
        }

        internal ActivityDateRange()
        {

        }
    }
}
