using System.Drawing;
using devDept.Eyeshot.Labels;
using MineSched.Graphics3D;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// An image label, placed with its hotspot on Position. An image has no text or font: they read
	/// empty and are not kept.
	/// </summary>
	internal class EyeshotImageWrapper : EyeshotLabelWrapperBase<ImageOnly>, IGraphicsImage
	{
		public EyeshotImageWrapper(ImageOnly image)
			: base(image)
		{
		}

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
	}
}
