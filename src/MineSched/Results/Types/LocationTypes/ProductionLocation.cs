/*
 * Concrete mining location whose constructors forward to MiningLocation without adding state.
 */
using System;

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public class ProductionLocation : MiningLocation
    {
        /// <summary>
        /// Public, unlike FillLocation's parameterless constructor, which is internal.
        /// </summary>
        public ProductionLocation()
        {
        }

        public ProductionLocation(string name, SpatialLocationDescription description)
            : base(name, description)
        {
        }
    }
}
