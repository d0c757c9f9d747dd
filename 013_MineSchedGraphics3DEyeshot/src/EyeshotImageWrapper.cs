using System.Drawing;
using devDept.Eyeshot.Labels;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// An image label, placed with its hotspot on Position (in the viewport's coordinates, relative to
	/// the datum). An image has no text or font: they read empty and are not kept.
	/// </summary>
	internal class EyeshotImageWrapper : IGraphicsImage
	{
		public EyeshotImageWrapper(ImageOnly image)
		{
			BaseLabel = image;
		}

		public ImageOnly BaseLabel { get; private set; }

		public Bitmap Image
		{
			get { return BaseLabel.Image; }
			set { BaseLabel.Image = value; }
		}

		public Point Hotspot
		{
			get { return new Point(BaseLabel.HotspotX, BaseLabel.HotspotY); }
			set
			{
				BaseLabel.HotspotX = value.X;
				BaseLabel.HotspotY = value.Y;
			}
		}

		public string Text
		{
			get { return string.Empty; }
			set { }
		}

		public Font Font
		{
			get { return null; }
			set { }
		}

		public Vector3 Position
		{
			get { return BaseLabel.AnchorPoint.ToMineSchedVector(); }
			set { BaseLabel.AnchorPoint = value.ToEyeshotPoint(); }
		}

		public Color Color
		{
			get { return BaseLabel.Color; }
			set { BaseLabel.Color = value; }
		}

		public bool Visible
		{
			get { return BaseLabel.Visible; }
			set { BaseLabel.Visible = value; }
		}

		public void Dispose()
		{
			BaseLabel.Dispose();
		}
	}
}
