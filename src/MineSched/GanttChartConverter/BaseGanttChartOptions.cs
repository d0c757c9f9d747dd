using System;
using System.Collections.Generic;
using MineSched.GanttChartConverter.Schedule;

namespace MineSched.GanttChartConverter
{
	/// <summary>
	/// Options shared by creating and updating a Gantt chart.
	/// </summary>
	public class BaseGanttChartOptions
	{

		public BaseGanttChartOptions()
		{
            // Used when activities have no specific resource to supply a calendar.
            DefaultCalendarName = "MineSched_Calendar";
		    // Resource calendars are named from the resource name, for example resource "Truck1"
		    // gives "MS_cal_Truck1"; resources with the same name share one calendar name.
		    GetResourceCalendarName = resource => string.Format("MS_cal_{0}", resource.Name);
            // Mapping lists start empty, so no custom fields are written unless a caller adds
            // entries.
            MiningMeasureToFields = new List<MiningMeasureToField>();
            LabelToFields = new List<LabelToField>();
            SubLocationDataToFields = new List<SubLocationDataToField>();
            // Keys use the comparer below, so two equal activity types share one prefix entry even
            // when they are different instances.
            ActivityPrefixes = new Dictionary<IActivityType, string>(new ActivityTypeComparer());
            ActivitySuffixes = new Dictionary<IActivityType, string>(new ActivityTypeComparer());
            Comments = "MineSched schedule";
            // Keywords is a fresh list per options object, so callers may add to it without
            // affecting other instances.
            Keywords = new List<string>() { "MineSched" };
		}

        /// <summary>
        /// If the schedule activities does not refer to specific resources,
        /// the task must be assigned to a work calendar. In this case activites
        /// will be assigned to a calendar of this name.
        /// </summary>
        public string DefaultCalendarName { get; set; }

        /// <summary>
        /// Get the calendar name for a specific resource. Used for resource constrained
        /// tasks.
        /// 
        /// This can be used for specifying whether a task requires the equipment, the operator
        /// or both, and how the calendars for the equipment and operator should be combined
        /// (for example, the equipment may be constrained by the truck movement constraints
        /// whereas the operators may only be working between certain times).
        /// </summary>
        public Func<IActivityResource, string> GetResourceCalendarName { get; set; }

        /// <summary>
        /// Get the prefix of the activity names for different kinds of activities.
        /// </summary>
        public Dictionary<IActivityType, string> ActivityPrefixes { get; internal set; }

        /// <summary>
        /// Get the suffix of the activity names for different kinds of activities.
        /// </summary>
        public Dictionary<IActivityType, string> ActivitySuffixes { get; internal set; }

        /// <summary>
        /// Mappings that define how to map activity measures to Gantt chart fields.
        /// </summary>
        public List<MiningMeasureToField> MiningMeasureToFields { get; internal set; }

        /// <summary>
        /// Mappings that define how to map activity labels to Gantt chart fields.
        /// </summary>
        public List<LabelToField> LabelToFields { get; internal set; }

        /// <summary>
        /// Mappings that define how to map sublocation data to Gantt chart fields.
        /// </summary>
        public List<SubLocationDataToField> SubLocationDataToFields { get; internal set; }

        /// <summary>
        /// Override the sublocation names with the value of a text field. Use 
        /// <seealso cref="SubLocationNameOverrideTextFieldName"/> to specify the field name.
        /// </summary>
        public bool OverrideSubLocationNamesWithTextFieldData { get; set; }

        /// <summary>
        /// Name of the text field that will contain overriding sublocation names.
        /// </summary>
        public string SubLocationNameOverrideTextFieldName { get; set; }

        /// <summary>
        /// Comments to add to the Gantt chart.
        /// </summary>
        public string Comments { get; set; }
        
        /// <summary>
        /// Keywords to add to the Gantt chart.
        /// </summary>
        public List<string> Keywords { get; internal set; }

        /// <summary>
        /// Equality comparer for activity types used as dictionary keys.
        /// </summary>
        private class ActivityTypeComparer : IEqualityComparer<IActivityType>
        {
            public bool Equals(IActivityType x, IActivityType y)
            {
                // Throws on a null x; null activity types cannot be used as keys.
                return x.Equals(y);
            }

            public int GetHashCode(IActivityType obj)
            {
                // Hashes by Name, so types that are Equal must also have equal names or lookups
                // miss.
                return obj.Name.GetHashCode();
            }
        }
	}
}
