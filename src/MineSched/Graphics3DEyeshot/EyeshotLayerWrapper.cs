using devDept.Eyeshot;
using MineSched.Graphics3D;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// An IGraphicsLayer over a viewport layer.
	/// </summary>
	internal class EyeshotLayerWrapper : IGraphicsLayer
	{
		public EyeshotLayerWrapper(Layer layer)
		{
			BaseLayer = layer;
		}

		public Layer BaseLayer { get; private set; }

		public string Name
		{
			get { return BaseLayer.Name; }
			set { BaseLayer.Name = value; }
		}

		public bool Visible
		{
			get { return BaseLayer.Visible; }
			set { BaseLayer.Visible = value; }
		}

		/// <summary>
		/// A copy of the layer, not added to any viewport.
		/// </summary>
		public object Clone()
		{
			return new EyeshotLayerWrapper(new Layer(Name) { Visible = Visible });
		}
	}
}
