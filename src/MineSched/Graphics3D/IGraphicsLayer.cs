using System;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// Defines a layer in the IGraphics.
    /// </summary>
    public interface IGraphicsLayer : ICloneable
    {
        /// <summary>
        /// Layer lookups, visibility calls and entity creation all identify layers by this name.
        /// </summary>
        string Name { get; set; }
        bool Visible { get; set; }
    }
}
