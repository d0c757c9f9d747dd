/*
 * Holds the total work of an ancillary activity for a named group at a mining location. Values
 * come from the public constructor, or are left null by the internal parameterless one until code
 * in the assembly sets them through the internal setters.
 */
#region Namespace Imports
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.LocationTypes;
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes
{
    [Serializable]
    public class GroupAncillaryActivity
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
        public String Group
        {
            get;
            internal set;
        }
        public Quantity TotalWork
        {
            get;
            internal set;
        }

        /// <summary>
        /// Stores the four arguments as passed, with no validation.
        /// </summary>
        public GroupAncillaryActivity(
            ActivityType activityType,
            MiningLocation location,
            String group,
            Quantity totalWork)
        {
            this.ActivityType = activityType;
            this.Location = location;
            this.Group = group;
            this.TotalWork = totalWork;
        }

        internal GroupAncillaryActivity()
        {

        }
    }
}
