using System.Drawing;
using devDept.Eyeshot.Labels;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// What text and image labels share. Position is in the viewport's coordinates (relative to the
	/// datum).
	/// </summary>
	internal abstract class EyeshotLabelWrapperBase<T> where T : Label
	{
		protected EyeshotLabelWrapperBase(T label)
		{
			BaseLabel = label;
		}

		public T BaseLabel { get; private set; }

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
