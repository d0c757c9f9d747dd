using MineSched.Maths;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// An IGraphicsEntity that can be translated, rotated, and scaled in the 3D world.
    /// </summary>
    public interface ITransformableGraphicsEntity : IGraphicsEntity
    {
        /// <summary>
        /// Orientation is given by a direction vector and an up vector, alongside the separate
        /// Translate and Scale properties.
        /// </summary>
        void SetPosition(Vector3 position, Vector3 dirVect, Vector3 upVect);
        double Scale { get; set; }
        Vector3 Translate { get; set; }
        bool AutoVisibility { get; set; }
    }
}
