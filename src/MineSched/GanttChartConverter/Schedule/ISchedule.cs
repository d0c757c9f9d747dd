using System.Collections.Generic;

namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// The source mine schedule being converted.
    /// </summary>
    public interface ISchedule
    {
        /// <summary>
        /// Returns the collection of planning periods.
        /// </summary>
        IEnumerable<IPeriod> Periods { get; }

        /// <summary>
        /// Returns the resources that are defined in the schedule.
        /// </summary>
        IEnumerable<IActivityResource> Resources { get; }

        /// <summary>
        /// Returns the measures.
        /// </summary>
        IEnumerable<IMaterialMeasure> Measures { get; }

        /// <summary>
        /// Returns the material classes
        /// </summary>
        IEnumerable<IMaterialClass> MaterialClasses { get; }

        /// <summary>
        /// Activity types used to pick name prefixes and suffixes.
        /// </summary>
        IActivityType MiningActivityType { get; }
        IActivityType FillingActivityType { get; }

        /// <summary>
        /// Returns a collection of activity types that are activity 
        /// types, but that does not mine or fill a sublocation.
        /// </summary>
        IEnumerable<IActivityType> AncillaryActivityTypes { get; }

        /// <summary>
        /// Returns the location activities, include the ones that has sublocation
        /// activities as successor activities.
        /// </summary>
        IEnumerable<ILocationActivity> LocationActivities { get; }

        /// <summary>
        /// Returns all sublocation activities in the schedule.
        /// </summary>
        IEnumerable<ISubLocationActivity> SubLocationActivities { get; }

        /// <summary>
        /// Returns all locations in the MineSched schedule.
        /// </summary>
        IEnumerable<ILocation> Locations { get; }
    }
}
