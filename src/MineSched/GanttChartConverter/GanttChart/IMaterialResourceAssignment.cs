using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// Assignment of a consumable material resource to a task.
    /// </summary>
    public interface IMaterialResourceAssignment : IResourceAssignment, IEquatable<IResourceAssignment>
    {
        /// <summary>
        /// Get the material resource.
        /// </summary>
        IMaterialResource MaterialResource { get; }

        /// <summary>
        /// Get or set the consumption rate per day
        /// </summary>
        double ConsumptionRatePerDay { get; set; }
    }
}
