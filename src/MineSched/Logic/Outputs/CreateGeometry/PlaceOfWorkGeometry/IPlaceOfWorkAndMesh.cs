using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Maths;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry
{
    /// <summary>
    /// An 3D mesh polygon, representing a <see cref="IPlaceOfWorkInPeriod"/>.
    /// </summary>
    public interface IPlaceOfWorkAndMesh<out TPlaceOfWorkInPeriod> : IPlaceOfWorkInPeriod
    {
        /// <summary>
        /// The covariant out parameter lets a mesh of a derived place type be used as one of its
        /// base type.
        /// </summary>
        TPlaceOfWorkInPeriod Place { get; }

        TriangleMesh Mesh { get; }
    }
}
