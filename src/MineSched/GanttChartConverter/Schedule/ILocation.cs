using System;
using System.Collections.Generic;

namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// A mining location that groups sublocations.
    /// </summary>
    public interface ILocation : IHasMaterialMovement, IHasLabels, IEquatable<ILocation>
    {
        /// <summary>
        /// Get the location name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get the sublocations in this location.
        /// </summary>
        IEnumerable<ISubLocation> SubLocations { get; }
    }

    /// <summary>
    /// An activity on a whole location.
    /// </summary>
    public interface ILocationActivity : IActivity, IEquatable<ILocationActivity>
    {
        ILocation Location { get; }
    }
}
