/*
 * Adds a Location to the Period inherited from IPlaceOfWorkInPeriod.
 */
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod
{
    public interface ILocationInPeriod : IPlaceOfWorkInPeriod
    {
        Location Location { get; }
    }
}
