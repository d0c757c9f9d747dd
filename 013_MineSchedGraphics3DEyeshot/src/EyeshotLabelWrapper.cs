using System.Drawing;
using devDept.Eyeshot.Labels;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// A text label. Position is in the viewport's coordinates (relative to the datum).
	/// </summary>
	internal class EyeshotLabelWrapper : IGraphicsLabel
	{
		public EyeshotLabelWrapper(LeaderAndText label)
		{
			BaseLabel = label;
		}

		public LeaderAndText BaseLabel { get; private set; }

		public string Text
		{
			get { return BaseLabel.Text; }
			set { BaseLabel.Text = value; }
		}

		public Vector3 Position
		{
			get { return BaseLabel.AnchorPoint.ToMineSchedVector(); }
			set { BaseLabel.AnchorPoint = value.ToEyeshotPoint(); }
		}

		public Font Font
		{
			get { return BaseLabel.Font; }
			set { BaseLabel.Font = value; }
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
