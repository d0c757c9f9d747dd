using System.Collections.Generic;
using MineSched.Model.Activities;

namespace MineSched.Model.IO.XML
{
    /// <summary>
    /// Two-way lookup between activities and numeric ids.
    /// </summary>
    class ActivityIdMap
    {
        private readonly Dictionary<Activity, int> activityToId = new Dictionary<Activity, int>(); 
        private readonly Dictionary<int, Activity> idToActivity = new Dictionary<int, Activity>();

        public int this[Activity activity]
        {
            // An unknown or null activity yields 0.
            get
            {
                int id = 0;
                if (activity != null)
                {
                    activityToId.TryGetValue(activity, out id);
                }
                return id;
            }
        }

        public int Count
        {
            get
            {
                return this.activityToId.Count;
            }
        }

        /// <summary>
        /// Adding an existing activity or id overwrites the entry in that direction only, so the
        /// two maps can stop mirroring each other.
        /// </summary>
        public void Add(Activity activity, int id)
        {
            this.activityToId[activity] = id;
            this.idToActivity[id] = activity;
        }
    }
}
