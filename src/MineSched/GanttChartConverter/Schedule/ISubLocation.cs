using System;

namespace MineSched.GanttChartConverter.Schedule
{
    /// <summary>
    /// A part of a location mined or filled as a unit.
    /// </summary>
    public interface ISubLocation : IHasMaterialMovement, IHasTextFieldData, IEquatable<ISubLocation>
    {
        /// <summary>
        /// Get the sublocation name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get the location.
        /// </summary>
        ILocation Location { get; }
    }

    /// <summary>
    /// An activity on a single sublocation.
    /// </summary>
    public interface ISubLocationActivity : IActivity, IEquatable<ISubLocationActivity>
    {
        ISubLocation SubLocation { get; }
    }
}
