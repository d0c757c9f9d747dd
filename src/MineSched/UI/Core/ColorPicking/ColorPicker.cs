/*
 * Draws a colour palette itself from rectangles that ColorPickerViewInfo computes for the current
 * model, and it shares that view info between layout, hit testing and painting. Mouse moves update
 * the hover state and repaint only when the item under the pointer changes. A left click either
 * selects a colour box or hands the current selection to the ChooseColorFromDialog handler and
 * applies its result on OK. Setting SelectedColor relays out, finds the matching box and raises
 * SelectedColorChanged only on a real change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MineSched.Util.Localization;

namespace MineSched.UI.Core.ColorPicking
{
	using Graphics = System.Drawing.Graphics;

	/// <summary>
	/// A palette of theme, standard and recent colours with a "more colours" entry, as shown in the
	/// colour editor's popup. Clicking a box selects its colour; the more colours entry asks the
	/// owner, through ChooseColorFromDialog, for a colour from a dialog.
	/// </summary>
	public class ColorPicker : Control
	{
		/// <summary>
		/// The handler gets the current selection by reference and may replace it; the new value is
		/// applied only when it returns OK.
		/// </summary>
		public delegate DialogResult ChooseColorFromDialogHandler(ref Color? color);

		/// <summary>
		/// Holds the laid-out rectangles plus the hovered, selected and more-colours state that
		/// painting reads.
		/// </summary>
		readonly ColorPickerViewInfo viewInfo;
		ColorPickerModel model;
		/// <summary>
		/// Null means no colour is selected, and then no box is marked.
		/// </summary>
		Color? selectedColor;

		public event EventHandler SelectedColorChanged;

		public event ChooseColorFromDialogHandler ChooseColorFromDialog;

		public ColorPicker()
		{
			// The control paints everything itself, double-buffered, and is redrawn whenever it is
			// resized.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			viewInfo = new ColorPickerViewInfo(this);
			Appearance = new ColorPickerAppearance();
			BackColor = Color.White;
			LayoutRectangles(true);
			// Forced layout first, so the minimum size is known before it is used as the starting
			// size.
			Size = MinimumRectangle.Size;
		}

		public ColorPickerAppearance Appearance { get; set; }

		/// <summary>
		/// The palette shown; the shared default model until another is set.
		/// </summary>
		public ColorPickerModel Model
		{
			// A null field falls back to the shared default, so setting Model to null restores it.
			get { return model ?? ColorPickerModel.Default; }
			set
			{
				model = value;
				// Forced relayout because the boxes depend on the palette.
				LayoutRectangles(true);
				Invalidate();
			}
		}

		public Color? SelectedColor
		{
			get { return selectedColor; }
			set
			{
				// Compared before the assignment; layout and the selected box are refreshed on
				// every set, but the event fires only when the value really differs.
				bool changed = selectedColor != value;
				selectedColor = value;
				LayoutRectangles(true);
				// Find gives null when no box holds an equal colour, so a colour that is not in
				// the palette is kept but shown unmarked.
				viewInfo.SelectedBox = value == null ? null
					: viewInfo.ColorsAndRectangles.Find(b => ColorComparer.ColorEquals(b.Color, value.Value));
				Invalidate();
				if(changed && SelectedColorChanged != null)
					SelectedColorChanged(this, EventArgs.Empty);
			}
		}

		public Rectangle MinimumRectangle
		{
			get { return viewInfo.MinimumRectangle; }
		}

		public void LayoutRectangles(bool force)
		{
			viewInfo.LayoutRectangles(force);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutRectangles(false);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ColorPickerHitInfo hit = viewInfo.HitTest(e);
			ColorItem box = hit.Item == ColorPickerHitInfo.ItemType.ColorBox ? hit.ColorBox : null;
			bool onMore = hit.Item == ColorPickerHitInfo.ItemType.MoreColorsMenuItem;
			// Moving within one box or over empty space causes no repaint; only a change of target
			// does.
			if(box != viewInfo.BoxUnderMouse || onMore != viewInfo.IsMoreColorsMenuItemUnderMouse)
			{
				viewInfo.BoxUnderMouse = box;
				viewInfo.IsMoreColorsMenuItemUnderMouse = onMore;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			viewInfo.BoxUnderMouse = null;
			viewInfo.IsMoreColorsMenuItemUnderMouse = false;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			// Right and middle clicks are ignored.
			if(e.Button != MouseButtons.Left)
				return;
			ColorPickerHitInfo hit = viewInfo.HitTest(e);
			if(hit.Item == ColorPickerHitInfo.ItemType.ColorBox)
			{
				SelectedColor = hit.ColorBox.Color;
			}
			else if(hit.Item == ColorPickerHitInfo.ItemType.MoreColorsMenuItem && ChooseColorFromDialog != null)
			{
				// The current selection, possibly null, is passed in so the handler can start from
				// it.
				Color? color = SelectedColor;
				if(ChooseColorFromDialog(ref color) == DialogResult.OK)
				{
					LayoutRectangles(true);
					SelectedColor = color;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Unforced layout before drawing, so the rectangles match the current size.
			LayoutRectangles(false);
			Graphics g = e.Graphics;
			ColorPickerAppearance app = Appearance;
			g.Clear(BackColor);
			g.DrawRectangle(app.BorderPen, 0, 0, Width - 1, Height - 1);

			DrawHeading(g, viewInfo.ThemeColorsHeadingRect, ColorPickerText.ThemeColorsHeading);
			DrawHeading(g, viewInfo.StandardColorsHeadingRect, ColorPickerText.StandardColorsHeading);
			if(viewInfo.HasRecentColors)
				DrawHeading(g, viewInfo.RecentColorsHeadingRect, ColorPickerText.RecentColorsHeading);

			using(var outline = new Pen(app.GroupOutlineColor))
			{
				// Each group outline sits one pixel outside its boxes.
				foreach(Rectangle group in viewInfo.GroupsOfColors.Values)
				{
					g.DrawRectangle(outline, group.X - 1, group.Y - 1, group.Width + 1, group.Height + 1);
				}
			}
			foreach(ColorItem box in viewInfo.ColorsAndRectangles)
			{
				using(var brush = new SolidBrush(box.Color))
				{
					g.FillRectangle(brush, box.Rectangle);
				}
			}
			// The hover border is drawn before the selected border, so the selected border shows
			// on top when both are the same box.
			if(viewInfo.BoxUnderMouse != null)
				DrawBoxBorder(g, viewInfo.BoxUnderMouse.Rectangle, app.HoverColorBorderOuter);
			if(viewInfo.SelectedBox != null)
				DrawBoxBorder(g, viewInfo.SelectedBox.Rectangle, app.SelectedColorBorderOuter);

			Rectangle more = viewInfo.MoreColorsMenuItemRect;
			if(viewInfo.IsMoreColorsMenuItemUnderMouse)
			{
				// At 90 degrees the gradient runs vertically over the entry's rectangle.
				using(var brush = new System.Drawing.Drawing2D.LinearGradientBrush(more,
					app.MenuHighlightBackgroundLight, app.MenuHighlightBackgroundColorDark, 90f))
				{
					g.FillRectangle(brush, more);
				}
				using(var pen = new Pen(app.MenuHighlightBorder))
				{
					g.DrawRectangle(pen, more.X, more.Y, more.Width - 1, more.Height - 1);
				}
			}
			// The text starts 24 pixels in, leaving a margin at the left of the entry.
			TextRenderer.DrawText(g, EnumLocalizer.GetEnumValue(ColorPickerText.MoreColorsMenuItem).DisplayValue, app.ItemFont,
				new Rectangle(more.X + 24, more.Y, more.Width - 24, more.Height), ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
		}

		void DrawHeading(Graphics g, Rectangle rect, ColorPickerText text)
		{
			g.FillRectangle(Appearance.HeadingBackgroundBrush, rect);
			TextRenderer.DrawText(g, EnumLocalizer.GetEnumValue(text).DisplayValue, Appearance.HeadingFont,
				new Rectangle(rect.X + 6, rect.Y, rect.Width - 6, rect.Height), Appearance.HeadingTextColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
		}

		/// <summary>
		/// Draws a two-pixel frame: the given colour just outside the box and the inner
		/// selected-border colour on its edge, used for hover too.
		/// </summary>
		void DrawBoxBorder(Graphics g, Rectangle rect, Color outer)
		{
			using(var outerPen = new Pen(outer))
			using(var innerPen = new Pen(Appearance.SelectedColorBorderInner))
			{
				g.DrawRectangle(outerPen, rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height + 1);
				g.DrawRectangle(innerPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			}
		}
	}
}
