/*
 * Adds, removes and shows or hides the named layers that IGraphics3D creation methods take as
 * layerName, exposing them through Layers.
 */
using System;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// Manages the layers of an IGraphics.
    /// </summary>
    public interface IGraphicsLayerManager
    {
        IGraphicsLayerCollection Layers { get; }

        IGraphicsLayer AddLayer(string layerName);

        /// <summary>
        /// The index overload pairs with IGraphicsLayerCollection.IndexOf and its int indexer.
        /// </summary>
        void RemoveLayer(int layerIdx);
        void RemoveLayer(string layerName);

        event EventHandler CollectionChanged;
        bool GetLayerVisible(string layerName);
        void SetLayerVisible(string layerName, bool visible);
    }
}
