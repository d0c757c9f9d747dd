using System.Collections.Generic;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// A collection of IGraphicsLayers in an IGraphics.
    /// </summary>
    public interface IGraphicsLayerCollection
    {
        IEnumerable<IGraphicsLayer> Layers { get; }
        IEnumerable<string> LayerNames { get; }
        /// <summary>
        /// The index returned here is the one used by the int indexer and by RemoveLayer(int).
        /// </summary>
        int IndexOf(string layerName);
        IGraphicsLayer this[string name] { get; }
        IGraphicsLayer this[int index] { get; }
        bool Contains(string name);
    }
}
