/*
 * Records, for one period, how much of an ancillary activity a resource completed for a group at a
 * mining location. The result is held both as an amount in WorkCompleted and as a fraction in
 * FractionCompleted. Setters are internal; the public constructor copies its seven arguments
 * unchanged and the internal one leaves all values at their defaults.
 */
#region Namespace Imports
using System;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.ResourceTypes;

#endregion

namespace MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes
{
    [Serializable]
    public class GroupAncillaryActivityWork
    {
        public Period Period
        {
            get;
            internal set;
        }
        public ActivityType AncillaryActivity
        {
            get;
            internal set;
        }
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
        public AncillaryActivityResource Resource
        {
            get;
            internal set;
        }
        public Double WorkCompleted
        {
            get;
            internal set;
        }
        public Double FractionCompleted
        {
            get;
            internal set;
        }

        /// <summary>
        /// groupName is stored as Group and activityResource as Resource; both numbers are kept as
        /// given, with no range check.
        /// </summary>
        public GroupAncillaryActivityWork(
              Period period
            , ActivityType ancillaryActivity
            , MiningLocation location
            , string groupName
            , AncillaryActivityResource activityResource
            , double workCompleted
            , double fractionCompleted)
        {
            Period = period;
            AncillaryActivity = ancillaryActivity;
            Location = location;
            Group = groupName;
            Resource = activityResource;
            WorkCompleted = workCompleted;
            FractionCompleted = fractionCompleted;
        }

        internal GroupAncillaryActivityWork()
        {

        }
    }
}
