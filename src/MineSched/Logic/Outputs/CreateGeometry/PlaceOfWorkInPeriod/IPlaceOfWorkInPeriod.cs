/*
 * Root of this interface family: anything that exposes a results Period.
 */
using MineSched.Results.Types;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod
{
    public interface IPlaceOfWorkInPeriod
    {
        Period Period { get; }
    }
}
