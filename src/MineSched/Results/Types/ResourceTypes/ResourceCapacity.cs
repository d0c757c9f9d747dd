using System;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Types.ResourceTypes
{
    /// <summary>
    /// Represents an activity <see cref="Resource"/> availability.
    /// </summary>
    [Serializable]
    public class ResourceCapacity
    {
        #region Public Properties
        /// <summary>
        /// Gets the <see cref="Resource"/>.
        /// </summary>
        public Resource Resource { get; internal set; }

        /// <summary>
        /// Gets the <see cref="Measure"/>.
        /// </summary>
        public Measure Measure { get; internal set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public double Value { get; internal set; }

        /// <summary>
        /// Gets the effective date.
        /// </summary>
        public DateTime DateEffective { get; internal set; }
        #endregion
        #region Construction
        /// <summary>
        /// Parameterless constructor for serialization and subclasses; it leaves Resource and
        /// Measure null and DateEffective at DateTime.MinValue.
        /// </summary>
        internal ResourceCapacity() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceCapacity"/> class.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <param name="value">The value.</param>
        /// <param name="measure">The measure.</param>
        /// <param name="dateEffective">The effective date.</param>
        public ResourceCapacity(Resource resource, double value, Measure measure, DateTime dateEffective)
        {
            // No validation is done: a null resource or measure and a negative or zero value are
            // all stored as given.
            Resource = resource;
            Measure = measure;
            Value = value;
            DateEffective = dateEffective;
        }
        #endregion
    }
}
