using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Maths;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry
{
    /// <summary>
    /// An 2D (<see cref="MineSched.Maths.Polygon2D"/>) polygon, representing a <see cref="IPlaceOfWorkInPeriod"/>.
    /// </summary>
    public interface IPlaceOfWorkAndPolygon2D<out TPlaceOfWorkInPeriod> : IPlaceOfWorkInPeriod
    {
        TPlaceOfWorkInPeriod Place { get; }

        /// <summary>
        /// Two-dimensional outline drawn for this place.
        /// </summary>
        Polygon2D Polygon { get; }
    }
}
