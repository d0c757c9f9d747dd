using System;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Types.ResourceTypes
{
    /// <summary>
    /// Represents a maximum rate for a mining location by mining resource.
    /// </summary>
    [Serializable]
    public class MiningResourceMaximumRate
    {
        #region Public Properties
        /// <summary>
        /// Gets the <see cref="Resource"/>.
        /// </summary>
        public MiningResource Resource { get; internal set; }

        /// <summary>
        /// Gets the <see cref="MiningLocation"/>.
        /// </summary>
        public MiningLocation MiningLocation { get; internal set; }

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
        /// Initializes a new instance of the <see cref="MiningResourceMaximumRate"/> class.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <param name="miningLocation">The mining location.</param>
        /// <param name="measure">The measure.</param>
        /// <param name="dateEffective">The effective date.</param>
        /// <param name="value">The numeric capacity value per day.</param>
        public MiningResourceMaximumRate(MiningResource resource, MiningLocation miningLocation, double value, Measure measure, DateTime dateEffective)
        {
            // Nothing is checked here. Value is described as a per-day rate, so a rate of 5000 at
            // this location limits this resource to 5000 units of Measure each day from
            // DateEffective onward.
            Resource = resource;
            MiningLocation = miningLocation;
            Measure = measure;
            Value = value;
            DateEffective = dateEffective;
        }

        /// <summary>
        /// Parameterless constructor for serialization; its properties stay null or zero until set
        /// internally.
        /// </summary>
        internal MiningResourceMaximumRate() { }
        #endregion
    }
}
