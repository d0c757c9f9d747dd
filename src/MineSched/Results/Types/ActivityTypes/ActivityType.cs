/*
 * Names an activity and flags whether it is mining; properties can be set only inside the
 * assembly, and the internal constructor leaves Name null and IsMining false.
 */
#region Namespace Imports
using System;

#endregion

namespace MineSched.Results.Types.ActivityTypes
{
    [Serializable]
    public class ActivityType
    {
        internal ActivityType()
        {

        }

        public ActivityType(
            string name,
            bool isMining)
        {
            Name = name;
            IsMining = isMining;
        }

        public String Name
        {
            get;
            internal set;
        }
        public Boolean IsMining
        {
            get;
            internal set;
        }
    }
}
