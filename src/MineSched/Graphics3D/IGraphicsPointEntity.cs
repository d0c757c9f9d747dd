using MineSched.Maths;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// An IGraphicsEntity that displays a single point.
    /// </summary>
    public interface IGraphicsPointEntity : IGraphicsEntity
    {
        /// <summary>
        /// The point's size is given only to IGraphics3D.CreatePoint. This interface exposes just
        /// the location.
        /// </summary>
        Vector3 Position { get; set; }
    }
}
