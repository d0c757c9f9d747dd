namespace MineSched.WinForms.TimeSlider
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// This class knows how to draw a toolTip in a <see cref="TimeSliderControl"/>.
    /// </summary>
    internal class TimePeriodToolTip
    {
        private readonly TimeSliderControl sliderControl;
        private readonly Font font;
        private RectangleF? tooltipRectangle;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimePeriodToolTip"/> class.
        /// </summary>
        /// <param name="tooltipColor">The color of the tooltip.</param>
        /// <param name="sliderControl">The control the tooltip will be drawn upon.</param>
        public TimePeriodToolTip(Color tooltipColor, TimeSliderControl sliderControl)
        {
            this.sliderControl = sliderControl;
            // Alpha starts at zero to match the owning range, so the tip is invisible until its
            // colour is animated in.
            this.ToolTipColor = Color.FromArgb(0, tooltipColor);
            this.font = new Font(SystemFonts.IconTitleFont, FontStyle.Bold);
            this.AvoidCursor = true;
        }

        /// <summary>
        /// Gets or sets the color of the tooltip.
        /// </summary>
        public Color ToolTipColor { get; set; }

        /// <summary>
        /// Gets or sets the alignment text should have in the tooltip.
        /// </summary>
        public HorizontalAlignment TextAlignment { get; set; }

        /// <summary>
        /// Gets or sets the location of the tooltip.
        /// </summary>
        public PointF TargetLocation { get; set; }

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the area that the tooltip is allowed to be
        /// drawn within.
        /// </summary>
        public RectangleF? AllowedBounds { get; set; }

        /// <summary>
        /// Gets or sets the color of the graphics.
        /// </summary>
        public Color GraphicsColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this tooltip
        /// should avoid the mouse cursor when being drawn.
        /// </summary>
        public bool AvoidCursor { get; set; }

        /// <summary>
        /// Draw this tooltip.
        /// </summary>
        /// <param name="g">The graphics to draw upon.</param>
        public void Draw(Graphics g)
        {
            // Reuses the rectangle from the last CalculateLocation, so the cursor-avoiding
            // position is not worked out again. It can be stale if the text or target changed
            // without a new calculation.
            RectangleF borderRect = tooltipRectangle ?? this.CalculateLocation(g);
            this.DrawToolTip(g, borderRect);
        }

        /// <summary>
        /// Calculates the location of the tooltip. Tries to
        /// avoid the cursor, by moving the tooltip
        /// away from the cursor.
        /// </summary>
        /// <param name="g">The graphics used to measure text size with.</param>
        /// <returns>The location for this tooltip.</returns>
        public RectangleF CalculateLocation(Graphics g)
        {
            // Always laid out as left-aligned from TargetLocation. TextAlignment only sets which
            // way the tip moves away from the cursor.
            var tooltipRect = this.GetToolTipRect(g, this.TargetLocation, this.Text, this.font, HorizontalAlignment.Left);

            if (this.AvoidCursor)
            {
                // this part will try to avoid drawing the tooltip within the cursor position.
                Point cursorPos = Cursor.Position;
                // The cursor area is taken as a 16 pixel square starting 4 pixels left of the hot
                // spot, converted from screen to client coordinates.
                cursorPos.Offset(-4, 0);
                RectangleF cursorRect = new RectangleF(this.sliderControl.PointToClient(cursorPos), new SizeF(16, 16));

                var bounds = this.AllowedBounds ?? this.sliderControl.ClientRectangle;
                // Right-aligned tips move left and others move right, in 5 pixel steps.
                int sign = this.TextAlignment == HorizontalAlignment.Right ? -5 : 5;

                while (!RectangleF.Intersect(tooltipRect, cursorRect).IsEmpty)
                {
                    // avoid the cursor to prevent text
                    // corruption on both date adjusters.
                    if (RectangleF.Intersect(tooltipRect, bounds).Width == tooltipRect.Width)
                    {
                        tooltipRect.X += sign;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            this.tooltipRectangle = tooltipRect;
            return tooltipRect;
        }

        /// <summary>
        /// Gets a tooltip rect with the supplied parameters.
        /// </summary>
        /// <param name="pos">The position of the tooltip.</param>
        /// <param name="size">The size of the tooltip.</param>
        /// <param name="alignment">The alignment the tooltip should be drawn.</param>
        /// <param name="bounds">The allowed area of where the tooltip could be drawn.</param>
        /// <returns>The calculated bounds of how the tooltip will be drawn.</returns>
        private static RectangleF GetToolTipRect(PointF pos, SizeF size, HorizontalAlignment alignment, RectangleF bounds)
        {
            float x = pos.X;

            if (alignment == HorizontalAlignment.Center)
            {
                x = pos.X - (size.Width / 2.0f);
            }
            else if (alignment == HorizontalAlignment.Right)
            {
                x = pos.X - size.Width;
            }

            // A tip that would cross the left or right edge is moved in so there is a 4 pixel gap
            // from that edge. Only one side is checked, so a tip wider than the bounds still
            // spills past the right edge.
            if (x < bounds.Left)
            {
                x = bounds.Left + 4;
            }
            else if (x + size.Width > bounds.Right)
            {
                x = bounds.Right - (size.Width + 4);
            }

            return new RectangleF(x, pos.Y, size.Width, size.Height);
        }

        private void DrawToolTip(Graphics g, RectangleF borderRect)
        {
            using (var p = GraphicsHelper.GetRoundedRect(borderRect, 3))
            {
                using (var fillBrush = new SolidBrush(this.ToolTipColor))
                {
                    g.FillPath(fillBrush, p);
                }

                using (var pen = new Pen(Color.FromArgb(this.ToolTipColor.A, this.GraphicsColor), 2))
                {
                    g.DrawPath(pen, p);
                }
            }

            using (var stringFormat = new StringFormat(StringFormat.GenericDefault)
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
            {
                using (var fontBrush = new SolidBrush(Color.FromArgb(this.ToolTipColor.A, 255, 255, 255)))
                {
                    g.DrawString(this.Text, this.font, fontBrush, borderRect, stringFormat);
                }
            }
        }

        private RectangleF GetToolTipRect(Graphics g, PointF pos, string text, Font font, HorizontalAlignment alignment)
        {
            SizeF size = g.MeasureString(text, font);
            // Rounded to whole pixels and then grown by 1 pixel on each side, so a 40.3 by 15.6
            // text at (10, 5) becomes a 42 by 18 box at (9, 4).
            var borderRect = Rectangle.Round(GetToolTipRect(pos, size, alignment, this.AllowedBounds ?? this.sliderControl.ClientRectangle));
            borderRect.Inflate(1, 1);
            return borderRect;
        }
    }
}
