using MineSched.Maths;

namespace MineSched.Logic.Haulage {
    /// <summary>
    ///     A point along a haul path.
    /// </summary>
    internal interface IHaulPathPoint {
        Vector3 Point { get; }

        /// <summary>
        /// Speed at this point along the path.
        /// </summary>
        Speed Speed { get; }

        PointOnHaulCentreline CentrelinePoint { get; }
    }
}
