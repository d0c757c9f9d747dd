using System;
using System.Drawing;
using MineSched.Maths;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// An IGraphicsEntity that displays a label of text in the 3D world.
    /// </summary>
    public interface IGraphicsLabel : IDisposable
    {
        /// <summary>
        /// Not an IGraphicsEntity. It has its own Color and Visible, and separate Remove and
        /// Dispose overloads.
        /// </summary>
        string Text { get; set; }

        Vector3 Position { get; set; }

        Font Font { get; set; }

        Color Color { get; set; }
        
        bool Visible { get; set; }
    }
}
