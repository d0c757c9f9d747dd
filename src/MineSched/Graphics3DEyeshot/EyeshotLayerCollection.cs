using System.Collections.Generic;
using System.Linq;
using MineSched.Graphics3D;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// The layers of a viewport, by name or by their index in the viewport's layer list.
	/// </summary>
	internal class EyeshotLayerCollection : IGraphicsLayerCollection
	{
		private readonly MineSchedViewport viewport;

		public EyeshotLayerCollection(MineSchedViewport viewport)
		{
			this.viewport = viewport;
		}

		public IEnumerable<IGraphicsLayer> Layers
		{
			get { return viewport.Layers.Select(layer => (IGraphicsLayer)new EyeshotLayerWrapper(layer)); }
		}

		public IEnumerable<string> LayerNames
		{
			get { return viewport.Layers.Select(layer => layer.Name); }
		}

		/// <summary>
		/// The layer's index, or -1 when there is no layer of that name.
		/// </summary>
		public int IndexOf(string layerName)
		{
			return viewport.Layers.FindIndex(layer => layer.Name == layerName);
		}

		/// <summary>
		/// The layer of that name, or null.
		/// </summary>
		public IGraphicsLayer this[string name]
		{
			get
			{
				var index = IndexOf(name);
				return index < 0 ? null : this[index];
			}
		}

		public IGraphicsLayer this[int index]
		{
			get { return new EyeshotLayerWrapper(viewport.Layers[index]); }
		}

		public bool Contains(string name)
		{
			return IndexOf(name) >= 0;
		}
	}
}
