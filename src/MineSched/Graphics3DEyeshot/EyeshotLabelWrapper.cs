/*
 * Exposes a LeaderAndText label's text and font through IGraphicsLabel, reading and writing the
 * wrapped label directly so that changes apply to it at once.
 */
using System.Drawing;
using devDept.Eyeshot.Labels;
using MineSched.Graphics3D;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// A text label.
	/// </summary>
	internal class EyeshotLabelWrapper : EyeshotLabelWrapperBase<LeaderAndText>, IGraphicsLabel
	{
		public EyeshotLabelWrapper(LeaderAndText label)
			: base(label)
		{
		}

		public string Text
		{
			get { return BaseLabel.Text; }
			set { BaseLabel.Text = value; }
		}

		public Font Font
		{
			get { return BaseLabel.Font; }
			set { BaseLabel.Font = value; }
		}
	}
}
