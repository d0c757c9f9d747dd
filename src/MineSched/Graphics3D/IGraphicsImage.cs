using System;
using System.Drawing;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// An IGraphicsLabel consisting of an image.
    /// </summary>
    public interface IGraphicsImage : IGraphicsLabel, IDisposable
    {
        /// <summary>
        /// Images are labels, so they are removed and disposed through the label overloads of
        /// IGraphics3D.
        /// </summary>
        Bitmap Image { get; set; }

        Point Hotspot { get; set; }
    }
}
