using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MineSched.Util.Localization;

namespace MineSched.UI.Core
{
	using Graphics = System.Drawing.Graphics;

	/// <summary>
	/// A message with the icon of its kind beside it. The text wraps at the preferred label width
	/// (but never narrower than the minimum) and the panel's height follows the wrapped text.
	/// </summary>
	public class MessagePanel : UserControl
	{
		[NonLocalised]
		public enum MessageTypes
		{
			Information,
			Warning
		}

		private const int IconSize = 32;
		private const int Gap = 8;

		private string messageText = string.Empty;
		private MessageTypes messageType;
		private Size minLabelSize;
		private Size preferredLabelSize;

		public MessagePanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Padding = new Padding(4);
		}

		[DefaultValue("")]
		public string MessageText
		{
			get { return messageText; }
			set
			{
				messageText = value ?? string.Empty;
				FitHeight();
				Invalidate();
			}
		}

		public MessageTypes MessageType
		{
			get { return messageType; }
			set
			{
				messageType = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The text is never wrapped narrower than this width.
		/// </summary>
		public Size MinLabelSize
		{
			get { return minLabelSize; }
			set
			{
				minLabelSize = value;
				FitHeight();
			}
		}

		/// <summary>
		/// The width the text wraps at when the panel is wide enough; 0 wraps at the panel's width.
		/// </summary>
		public Size PreferredLabelSize
		{
			get { return preferredLabelSize; }
			set
			{
				preferredLabelSize = value;
				FitHeight();
			}
		}

		private Icon MessageIcon
		{
			get
			{
				return messageType == MessageTypes.Warning ? SystemIcons.Warning : SystemIcons.Information;
			}
		}

		private int LabelWidth
		{
			get
			{
				int available = ClientSize.Width - Padding.Horizontal - IconSize - Gap;
				if (preferredLabelSize.Width > 0)
				{
					available = Math.Min(available, preferredLabelSize.Width);
				}
				return Math.Max(Math.Max(available, minLabelSize.Width), 1);
			}
		}

		private Rectangle LabelBounds
		{
			get
			{
				Size text = TextRenderer.MeasureText(messageText, Font, new Size(LabelWidth, int.MaxValue), TextFormatFlags.WordBreak);
				return new Rectangle(Padding.Left + IconSize + Gap, Padding.Top, LabelWidth, Math.Max(text.Height, minLabelSize.Height));
			}
		}

		private void FitHeight()
		{
			Height = Math.Max(IconSize, LabelBounds.Height) + Padding.Vertical;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			int height = Math.Max(IconSize, LabelBounds.Height) + Padding.Vertical;
			if (height != Height && Dock != DockStyle.Fill)
			{
				Height = height;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			g.DrawIcon(MessageIcon, new Rectangle(Padding.Left, Padding.Top, IconSize, IconSize));
			TextRenderer.DrawText(g, messageText, Font, LabelBounds, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
		}
	}
}
