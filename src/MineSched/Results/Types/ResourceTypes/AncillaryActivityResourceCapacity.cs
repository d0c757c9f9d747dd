using System;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Types.ResourceTypes
{
    /// <summary>
    /// Represents an ancillary activity resource availability.
    /// </summary>
    [Serializable]
    public class AncillaryActivityResourceCapacity : ResourceCapacity
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="AncillaryActivityResourceCapacity"/> class.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <param name="value">The value.</param>
        /// <param name="measure">The measure.</param>
        /// <param name="dateEffective">The effective date.</param>
        public AncillaryActivityResourceCapacity(AncillaryActivityResource resource, double value, AncillaryActivityMeasure measure, DateTime dateEffective) : base(resource, value, measure, dateEffective) { }

        /// <summary>
        /// Used for serialization; all inherited properties stay at their defaults until set
        /// internally.
        /// </summary>
        internal AncillaryActivityResourceCapacity() { }
        #endregion
    }
}
