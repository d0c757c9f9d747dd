/*
 * Holds one scheduled piece of work: its activity, location and group names, its DateRange, a list
 * of predecessor items and an optional map of extra text parameters. The fields cannot be
 * reassigned after construction, but the predecessor list returned by Predecessors can still be
 * changed.
 */
using System;
using System.Collections.Generic;

namespace MineSched.UI.Gantt
{
    public class ScheduledItem
    {
        readonly List<ScheduledItem> predecessors = new List<ScheduledItem>();
        /// <summary>
        /// Null unless the six-argument constructor supplies it, and it keeps the caller's
        /// dictionary by reference. Lookups lower-case the requested name, so only lower-case keys
        /// can match.
        /// </summary>
        readonly Dictionary<string, string> textParameters;

        public readonly string Location;
        public readonly string Activity;
        public readonly string Group;
        public readonly DateRange Work;

        /// <summary>
        /// Uses empty strings for all three names and a default DateRange.
        /// </summary>
        public ScheduledItem()
            : this(string.Empty, string.Empty, string.Empty, new DateRange())
        {
        }


        public ScheduledItem(string activity, string location, string group, DateTime start, DateTime end)
            : this(activity, location, group, new DateRange(start, end))
        {
        }

        /// <summary>
        /// The chained constructor first sets the map to null, and this body then replaces it with
        /// the given one.
        /// </summary>
        public ScheduledItem(string activity, string location, string group, Dictionary<string, string> textParameters, DateTime start, DateTime end)
            : this(activity, location, group, new DateRange(start, end))
        {
            this.textParameters = textParameters;
        }

        public ScheduledItem(string activity, string location, string group, DateRange work)
        {
            Location = location;
            Activity = activity;
            Group = group;
            Work = work;
            textParameters = null;
        }

        /// <summary>
        /// Returns the same list instance every time, so items added to it become this item's
        /// predecessors.
        /// </summary>
        public List<ScheduledItem> Predecessors { get { return predecessors; } }

        /// <summary>
        /// For example, "Depth" is looked up as "depth". A missing map, a missing key or a null
        /// value all give an empty string.
        /// </summary>
        public string TextParameterValue(string parameterName)
        {
            string value;
            return textParameters != null && textParameters.TryGetValue(parameterName.ToLower(), out value) && value != null ? value : string.Empty;
        }

        /// <summary>
        /// The group appears in the text only when it is non-empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Group))
            {
                return string.Format("Activity '{0}' in location '{1}', group '{2}'", Activity, Location, Group);
            }
            return string.Format("Activity '{0}' in location '{1}'", Activity, Location);
        }

    }
}
