/*
 * Abstract, serializable SpatialLocation subtype; its constructors are protected, so only
 * subclasses such as ProductionLocation create instances.
 */
using System;

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public abstract class MiningLocation : SpatialLocation
    {
        protected MiningLocation()
        {
        }

        protected MiningLocation(string name, SpatialLocationDescription description)
            : base(name, description)
        {
        }
    }
}
