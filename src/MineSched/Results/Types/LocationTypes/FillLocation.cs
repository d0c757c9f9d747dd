/*
 * Concrete, serializable spatial location for fill; both constructors forward to SpatialLocation
 * without adding state.
 */
using System;

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public class FillLocation : SpatialLocation
    {
        /// <summary>
        /// Internal, so code outside this assembly must use the name-and-description constructor.
        /// </summary>
        internal FillLocation()
        {
        }

        public FillLocation(string name, SpatialLocationDescription description)
            : base(name, description)
        {
        }
    }
}
