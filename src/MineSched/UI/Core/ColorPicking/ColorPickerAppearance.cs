/*
 * Holds the colors and fonts a color picker draws with, seeded with fixed defaults in the
 * constructor. It keeps one brush and one pen, and their getters keep them in step with the
 * heading background and border colors.
 */
using System.Drawing;

namespace MineSched.UI.Core.ColorPicking
{
	public class ColorPickerAppearance
	{
		readonly SolidBrush headingBackgroundBrush;
		readonly Pen borderPen;

		public ColorPickerAppearance()
		{
			this.BorderColor = Color.FromArgb(167, 171, 176);

			this.MenuHighlightBorder = Color.FromArgb(241, 202, 88);
			this.HeadingBackgroundColor = Color.FromArgb(240, 242, 245);
			this.HeadingTextColor = Color.FromArgb(30, 57, 91);
			this.GroupOutlineColor = Color.FromArgb(226, 228, 231);
			this.HeadingFont = new Font("Segoe UI", 8f, FontStyle.Bold);
			this.ItemFont = new Font("Segoe UI", 8f, FontStyle.Regular);
			this.SelectedColorBorderInner = Color.FromArgb(255, 226, 148);
			this.SelectedColorBorderOuter = Color.FromArgb(239, 72, 16);
			this.HoverColorBorderOuter = Color.FromArgb(242, 148, 54);
			this.MenuHighlightBackgroundColorDark = Color.FromArgb(253, 236, 169);
			this.MenuHighlightBackgroundLight = Color.White;

			// The brush and pen are built once from the colors just assigned. The getters below
			// update their color instead of allocating new ones.
			this.headingBackgroundBrush = new SolidBrush(HeadingBackgroundColor);
			this.borderPen = new Pen(BorderColor);
		}

		public Color GroupOutlineColor { get; set; }

		public Font HeadingFont { get; set; }

		public Font ItemFont { get; set; }

		public Color BorderColor { get; set; }

		public Color MenuHighlightBorder { get; set; }

		public Color HeadingBackgroundColor { get; set; }

		public Color HeadingTextColor { get; set; }

		public Brush HeadingBackgroundBrush
		{
			get
			{
				// The brush color is reset only when its RGB differs from HeadingBackgroundColor.
				// Callers always receive the same brush instance, even after the property changes.
				if(!ColorComparer.ColorEquals(headingBackgroundBrush.Color, HeadingBackgroundColor))
				{
					headingBackgroundBrush.Color = HeadingBackgroundColor;
				}
				return headingBackgroundBrush;
			}
		}

		public Pen BorderPen
		{
			get
			{
				// Same resync as the brush, applied to the border pen against BorderColor.
				if(!ColorComparer.ColorEquals(borderPen.Color, BorderColor))
				{
					borderPen.Color = BorderColor;
				}
				return borderPen;
			}
		}

		public Color SelectedColorBorderInner { get; set; }

		public Color SelectedColorBorderOuter { get; set; }

		public Color HoverColorBorderOuter { get; set; }

		public Color MenuHighlightBackgroundColorDark { get; set; }

		public Color MenuHighlightBackgroundLight { get; set; }
	}
}
