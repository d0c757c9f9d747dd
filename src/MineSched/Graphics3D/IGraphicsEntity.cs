using System;
using System.Drawing;
using MineSched.Maths;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// An IGraphicsEntity that can be rendered in an IGraphics.
    /// </summary>
    public interface IGraphicsEntity : IDisposable
    {
        Color Color { get; set; }

        bool Selectable { get; set; }

        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the object that this entity represents
        /// </summary>
        object Data { get; set; }

        /// <summary>
        /// Read-only, so it is decided by the implementation rather than set by callers.
        /// </summary>
        bool HasContent { get; }
    }

    /// <summary>
    /// An IGraphicsEntity that can be tracked when the mouse hovers over it.
    /// </summary>
    public interface IGraphicsHotTrackedEntity : IGraphicsEntity, IDisposable
    {
        /// <summary>
        /// AllowHotTracking controls whether hovering may mark the entity, and IsHotTracked holds
        /// its current hover state.
        /// </summary>
        bool AllowHotTracking { get; set; }

        bool IsHotTracked { get; set; }
    }
}
