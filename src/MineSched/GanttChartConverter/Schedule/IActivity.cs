using System;
using System.Collections.Generic;

namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// A scheduled unit of work at a location or sublocation.
    /// </summary>
    public interface IActivity
    {
        /// <summary>
        /// Get the type of the activity
        /// </summary>
        IActivityType Type { get; }

        /// <summary>
        /// Get the activity start date.
        /// </summary>
        DateTime StartDate { get; }

        /// <summary>
        /// Get the activity end date.
        /// </summary>
        DateTime EndDate { get; }

        /// <summary>
        /// Get any resources that are assigned to this activity.
        /// </summary>
        IEnumerable<IActivityResource> AssignedResources { get; }

        /// <summary>
        /// Get all predecessor activities.
        /// </summary>
        IEnumerable<IActivity> PredecessorActivities { get; }

        /// <summary>
        /// The default measure name.
        /// </summary>
        string DefaultMeasureName { get; }

        /// <summary>
        /// The default measure quantity per measure.
        /// </summary>
        double DefaultWorkQuantity { get; }
    }
}
