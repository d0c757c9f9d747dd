using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Types.ResourceTypes
{
    /// <summary>
    /// Represents a mining resource availability.
    /// </summary>
    [Serializable]
    public class MiningResourceCapacity : ResourceCapacity
    {
        #region Public Properties
        /// <summary>
        /// Gets the material classes.
        /// </summary>
        public List<MaterialClass> MaterialClasses { get; internal set; }
        #endregion
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="MiningResourceCapacity"/> class.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <param name="materialClasses">The material classes.</param>
        /// <param name="value">The value.</param>
        /// <param name="measure">The measure.</param>
        /// <param name="dateEffective">The effective date.</param>
        public MiningResourceCapacity(MiningResource resource, IEnumerable<MaterialClass> materialClasses, double value, Measure measure, DateTime dateEffective) : base(resource, value, measure, dateEffective)
        {
            // The input is copied into a new list, so later changes to the caller's sequence are
            // not seen here. A null materialClasses throws ArgumentNullException from ToList,
            // after the base constructor has already run.
            MaterialClasses = materialClasses.ToList();
        }

        /// <summary>
        /// MaterialClasses stays null on this path, unlike the public constructor, which always
        /// sets a list.
        /// </summary>
        internal MiningResourceCapacity() { }
        #endregion
    }
}
