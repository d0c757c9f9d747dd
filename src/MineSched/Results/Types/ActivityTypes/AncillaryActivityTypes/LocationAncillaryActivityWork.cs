/*
 * Records, for one period, the work a resource completed on an ancillary activity at a mining
 * location, as an amount and as a fraction. Setters are internal; the internal constructor leaves
 * every value at its default.
 */
#region Namespace Imports
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.ResourceTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes
{
    [Serializable]
    public class LocationAncillaryActivityWork
    {
        public Period Period
        {
            get;
            internal set;
        }
        public ActivityType Activity
        {
            get;
            internal set;
        }
        public MiningLocation Location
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
        /// type is stored as Activity and activityResource as Resource; both numbers are copied as
        /// passed, with no range check.
        /// </summary>
        public LocationAncillaryActivityWork(
              Period period
            , ActivityType type
            , MiningLocation location
            , AncillaryActivityResource activityResource
            , double workCompleted
            , double fractionCompleted)
        {
            Period = period;
            Activity = type;
            Location = location;
            Resource = activityResource;
            WorkCompleted = workCompleted;
            FractionCompleted = fractionCompleted;
        }

        internal LocationAncillaryActivityWork()
        {

        }
    }
}
