/*
 * Holds the total work of an ancillary activity at a mining location without a group. Otherwise it
 * mirrors the group variant: internal setters, a public constructor that copies its arguments and
 * an internal empty constructor.
 */
#region Namespace Imports
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.LocationTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes
{
    [Serializable]
    public class LocationAncillaryActivity
    {
        public ActivityType ActivityType
        {
            get;
            internal set;
        }
        public MiningLocation Location
        {
            get;
            internal set;
        }
        public Quantity TotalWork
        {
            get;
            internal set;
        }

        public LocationAncillaryActivity(
            ActivityType activityType,
            MiningLocation location,
            Quantity totalWork)
        {
            this.ActivityType = activityType;
            this.Location = location;
            this.TotalWork = totalWork;
        }

        internal LocationAncillaryActivity()
        {

        }
    }
}
