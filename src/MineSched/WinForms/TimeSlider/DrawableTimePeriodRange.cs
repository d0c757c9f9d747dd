namespace MineSched.WinForms.TimeSlider
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq.Expressions;
    using MineSched.WinForms.Animation;
    using MineSched.WinForms.Shapes;
    using MineSched.Util;
    using MineSched.Util.Localization;

    /// <summary>
    /// Time period range that is possible to draw on a
    /// <see cref="WinForms.TimeSlider.TimeSliderControl"/>.
    /// Uses <see cref="RectangleShape"/> to calculate the range
    /// adjuster areas. Uses <see cref="TimePeriodToolTip"/> objects
    /// to calculate where the start and end tooltips should be
    /// drawn.
    /// </summary>
    internal class DrawableTimePeriodRange : TimePeriodRange
    {
        private readonly TimeSliderControl sliderControl;
        private readonly bool top;
        private RectangleShape rangeRect;

        // tooltips
        private Color toolTipColor;
        private Color graphicsColor;
        private readonly TimePeriodToolTip rangeStartTooltip;
        private readonly TimePeriodToolTip rangeEndTooltip;
        private FocusedDragPoint lastFocusedDragPoint;

        // for displaying the tooltips with the correct number.
        private Expression<Func<string>> toolTipFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawableTimePeriodRange"/> class.
        /// </summary>
        /// <param name="name">The name of the range.</param>
        /// <param name="periodsSource">The periods source.</param>
        /// <param name="sliderControl">The slider control the range belongs to.</param>
        /// <param name="top">If the graphics should be drawn in the top of the control.</param>
        /// <param name="graphicsColor">The color of the graphics. (Cursors)</param>
        /// <param name="tooltipColor">The color of the tooltips.</param>
        /// <param name="tooltipFormat">The position number text.</param>
        public DrawableTimePeriodRange(string name, ITimePeriodsSource periodsSource, TimeSliderControl sliderControl, bool top, Color graphicsColor, Color tooltipColor, Expression<Func<string>> tooltipFormat)
            : base(name, periodsSource)
        {
            this.sliderControl = sliderControl;
            this.top = top;

            // The start tip aligns left and the end tip right; CalculateLocation uses this to push
            // each tip away from the cursor in opposite directions.
            this.rangeStartTooltip = new TimePeriodToolTip(tooltipColor, this.sliderControl) { TextAlignment = System.Windows.Forms.HorizontalAlignment.Left };
            this.rangeEndTooltip = new TimePeriodToolTip(tooltipColor, this.sliderControl) { TextAlignment = System.Windows.Forms.HorizontalAlignment.Right };

            this.GraphicsColor = graphicsColor;
            // Alpha starts at zero, so Draw skips both tooltips until ToolTipColor is given a
            // visible alpha, for example by AnimateTooltip.
            this.toolTipColor = Color.FromArgb(0, tooltipColor);
            this.toolTipFormat = tooltipFormat;
            this.Visible = true;
        }

        /// <summary>
        /// Occurs when the range of this <see cref="DrawableTimePeriodRange"/> is invalidated and
        /// the range adjuster locations needs to be recalculated.
        /// </summary>
        public event EventHandler RangeInvalidated;

        /// <summary>
        /// Gets or sets a value indicating whether this range should be drawn on the <see cref="sliderControl"/>.
        /// </summary>
        [DefaultValue(true)]
        public bool Visible { get; set; }

        /// <summary>
        /// Gets the rounded rect shape surrounding this <see cref="TimePeriodRange"/>.
        /// </summary>
        public RectangleShape RangeRect
        {
            // Created on first use so the animation has one stable object to move; callers share
            // this instance rather than a copy.
            get
            {
                if (this.rangeRect == null)
                {
                    this.rangeRect = new RectangleShape();
                }

                return this.rangeRect;
            }
        }

        /// <summary>
        /// Gets or sets the color of the tool tips.
        /// </summary>
        public Color ToolTipColor
        {
            get
            {
                return this.toolTipColor;
            }

            set
            {
                this.rangeStartTooltip.ToolTipColor = value;
                this.rangeEndTooltip.ToolTipColor = value;

                this.toolTipColor = value;
                this.OnRangeInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets the color of the graphics.
        /// </summary>
        public Color GraphicsColor
        {
            get
            {
                return this.graphicsColor;
            }

            set
            {
                this.graphicsColor = value;
                this.rangeStartTooltip.GraphicsColor = value;
                this.rangeEndTooltip.GraphicsColor = value;

                this.OnRangeInvalidated();
            }
        }

        /// <summary>
        /// Gets the recangle of where the start range adjuster should be if it were visible.
        /// </summary>
        public RectangleF StartAdjusterRect
        {
            get
            {
                GetRangeAdjusterRects(out RectangleF start, out RectangleF end);
                return start;
            }
        }

        /// <summary>
        /// Gets the rectangle for where the end range adjuster should be drawn if it were visible.
        /// </summary>
        public RectangleF EndAdjusterRect
        {
            get
            {
                GetRangeAdjusterRects(out RectangleF start, out RectangleF end);
                return end;
            }
        }

        /// <summary>
        /// Gets the position of the bottom slider.
        /// </summary>
        public RectangleF SliderWidgetBoundsRect
        {
            get
            {
                if (this.Visible)
                {
                    // A 5 pixel strip along the top or bottom edge of the control, used to detect
                    // a drag of the whole range.
                    var y = this.top ? 0 : this.sliderControl.Height - 5;
                    return new RectangleF(0, y, this.sliderControl.Width, 5);
                }

                // Placed left of the control with no size, so Contains never returns true while
                // the range is hidden.
                return new RectangleF(-100, 0, 0, 0);
            }
        }

        /// <summary>
        /// True only when both ends are set and the range does not already cover every period from
        /// the first to the last. For example, with 10 periods and a range of 1 to 10 there is
        /// nothing to drag, but 2 to 10 can be dragged.
        /// </summary>
        private bool CanDragRange
        {
            get
            {
                var timePeriods = this.sliderControl.TimePeriods;
                var timePeriodsLength = timePeriods.Length;
                // Identity is compared, not equality, so the ends must be the same objects as
                // those in the control's TimePeriods array.
                return timePeriodsLength > 0 && this.StartPeriod != null && this.EndPeriod != null
                       && (!object.ReferenceEquals(this.StartPeriod, timePeriods[0])
                           || !object.ReferenceEquals(this.EndPeriod, timePeriods[timePeriodsLength - 1]));
            }
        }

        [NonLocalised]
        private enum FocusedDragPoint
        {
            None,
            Left,
            Right
        }

        /// <summary>
        /// Checks if the mouse is over this range
        /// </summary>
        /// <param name="location">The location of the mouse.</param>
        /// <returns>True if the mouse is over this range</returns>
        public bool IsMouseOver(Point location)
        {
            // The focus is stored here as a side effect. Draw reads it to choose which tooltip
            // shows the formatted text and which wins when the tips overlap.
            var isOverLeft = this.StartAdjusterRect.Contains(location);
            var isOverRight = this.EndAdjusterRect.Contains(location);

            // The left adjuster wins when both contain the point, which matches the order of
            // checks in GetMouseDragAction.
            this.lastFocusedDragPoint = FocusedDragPoint.None;
            if (isOverLeft)
            {
                this.lastFocusedDragPoint = FocusedDragPoint.Left;
            }
            else if (isOverRight)
            {
                this.lastFocusedDragPoint = FocusedDragPoint.Right;
            }

            return isOverLeft || isOverRight || (this.SliderWidgetBoundsRect.Contains(location) && this.CanDragRange);
        }

        /// <summary>
        /// Gets the mouse action that come from this range, from
        /// the given location.
        /// </summary>
        /// <param name="location">The location of the mouse.</param>
        /// <returns>The action taken with the mouse.</returns>
        public TimeSliderControl.MouseAction GetMouseDragAction(Point location)
        {
            TimeSliderControl.MouseAction action = TimeSliderControl.MouseAction.None;

            // The adjusters are checked before the strip, so pressing a handle that lies inside
            // the strip moves one end rather than the whole range.
            if (this.StartAdjusterRect.Contains(location))
            {
                action = TimeSliderControl.MouseAction.RangeStart;
            }
            else if (this.EndAdjusterRect.Contains(location))
            {
                action = TimeSliderControl.MouseAction.RangeEnd;
            }
            else if (this.SliderWidgetBoundsRect.Contains(location) && this.CanDragRange)
            {
                action = TimeSliderControl.MouseAction.RangeBoth;
            }

            return action;
        }

        /// <summary>
        /// Gets the two range adjuster rects based on the <see cref="TimePeriodRange.StartPeriod"/>,
        /// <see cref="TimePeriodRange.EndPeriod"/> and the rectangle location and size.
        /// </summary>
        /// <param name="start">The calculated start range adjuster</param>
        /// <param name="end">The calculated end range adjuster</param>
        public void GetRangeAdjusterRects(out RectangleF start, out RectangleF end)
        {
            if (this.Visible)
            {
                // The raw rectangles can overlap when the range is narrow; they are separated
                // below so each handle stays separately clickable.
                start = this.GetRangeAdjusterStartRectOverlapping();
                end = this.GetRangeAdjusterEndRectOverlapping();

                // Hit rectangles only. Draw computes its own 15 pixel circles, so changing the
                // size here does not change what is drawn.
                FixOverlappingAdjusterRects(ref start, ref end);
            }
            else
            {
                start = RectangleF.Empty;
                end = RectangleF.Empty;
            }
        }

        /// <summary>
        /// Gets the range adjuster shape that should be calculated where the start range would be, even if
        /// that could be outside the visible bounds
        /// </summary>
        /// <returns>The rectangle for the start range adjuster</returns>
        public RectangleF GetRangeAdjusterStartRectOverlapping()
        {
            // A 19 by 19 box centred on the left edge of the range, at its top or bottom. For
            // example, Left = 100 and Bottom = 40 give X = 90.5 and Y = 30.5.
            return this.StartPeriod != null
                ? new RectangleF(this.RangeRect.Left, this.top ? this.RangeRect.Top : this.RangeRect.Bottom, 19, 19)
                {
                    X = this.RangeRect.Left - ((19) / 2f),
                    Y = (this.top ? this.RangeRect.Top : this.RangeRect.Bottom) - ((19) / 2f)
                }
                : new RectangleF(0f, this.sliderControl.Height - 5, this.sliderControl.Width / 2, 5);
        }

        /// <summary>
        /// Gets the range adjuster shape that should be calculated where the end range would be, even if
        /// that could be outside the visible bounds
        /// </summary>
        /// <returns>The rectangle for the end range adjuster</returns>
        public RectangleF GetRangeAdjusterEndRectOverlapping()
        {
            // This also tests StartPeriod, not EndPeriod, so both rectangles switch to the
            // fallback together.
            return this.StartPeriod != null
                ? new RectangleF(this.RangeRect.Right, this.top ? this.RangeRect.Top : this.RangeRect.Bottom, 19, 19)
                {
                    X = this.RangeRect.Right - ((19) / 2f),
                    Y = (this.top ? this.RangeRect.Top : this.RangeRect.Bottom) - ((19) / 2f)
                }
                : new RectangleF(this.sliderControl.Width / 2, this.sliderControl.Height - 5, this.sliderControl.Width / 2, 5);
        }

        /// <summary>
        /// Animates the range rect towards the rectangle covering the
        /// current start and end periods.
        /// </summary>
        public void AnimateRangeRect()
        {
            if (this.StartPeriod != null && this.EndPeriod != null)
            {
                // Animates under a fixed key, "range", which AnimateRect presumably uses to
                // replace any running range animation.
                this.sliderControl.AnimateRect("range", this.RangeRect, this.sliderControl.GetRectangleForDateRange(this.StartPeriod.Start, this.EndPeriod.End));
                // The manager is updated at once so that RangeRect has moved before the repaint
                // below.
                this.sliderControl.AnimationManager.Update(true);
                this.sliderControl.Invalidate();
            }
        }

        /// <summary>
        /// Animates the tooltip color using the passed parameter.
        /// </summary>
        /// <param name="interval">The interval to the destination color.</param>
        /// <param name="c">The destination color.</param>
        public void AnimateTooltip(int interval, Color c)
        {
            // Keyed by range name so that a new fade replaces any running fade for this range. The
            // property name string must match ToolTipColor.
            this.sliderControl.AnimationManager.Replace(this, this.Name + "_Tooltip", new ColorPropertyAnimator(interval, this, "ToolTipColor", c));
        }

        public void Draw(Graphics g)
        {
            if (this.Visible && this.StartPeriod != null && this.EndPeriod != null)
            {
                var rect = this.RangeRect;
                float y = this.top ? rect.Top : rect.Bottom;
                var startPt = new PointF(rect.Left, y);
                var startRangeAdjuster = new RectangleF(startPt.X, startPt.Y, 15, 15);
                startRangeAdjuster.X -= startRangeAdjuster.Width / 2;
                startRangeAdjuster.Y -= startRangeAdjuster.Height / 2;
                // Right - 1 keeps the end circle and the bar inside the pixel span of the range.
                var endPt = new PointF(rect.Right - 1, y);
                var endRangeAdjuster = new RectangleF(endPt.X, endPt.Y, 15, 15);
                endRangeAdjuster.X -= endRangeAdjuster.Width / 2;
                endRangeAdjuster.Y -= endRangeAdjuster.Height / 2;

                using (var brush = new SolidBrush(this.GraphicsColor))
                {
                    g.FillEllipse(brush, startRangeAdjuster);
                    g.FillEllipse(brush, endRangeAdjuster);
                }

                using (var pen = new Pen(this.GraphicsColor, 4))
                {
                    g.DrawLine(pen, startPt, endPt);
                }

                // A tip at alpha zero would be invisible, so layout and text measuring are
                // skipped.
                if (this.ToolTipColor.A > 0)
                {
                    var toolTipTop = this.top
                                         ? rect.Top + 8
                                         : (rect.Top + rect.Bottom) / 2;
                    this.rangeStartTooltip.TargetLocation = new PointF(rect.Left + 4, toolTipTop);
                    this.rangeEndTooltip.TargetLocation = new PointF(rect.Right - 4, toolTipTop);

                    // the text is changed by the focused adjuster
                    var startText = this.StartPeriodNumber.ToString();
                    var endText = this.EndPeriodNumber.ToString();

                    // text should be changed by mouse over
                    if (this.lastFocusedDragPoint == FocusedDragPoint.Left)
                    {
                        // Only the tip of the focused handle shows the full formatted text; the
                        // other keeps showing its plain period number.
                        startText = Localizer.Format(this.toolTipFormat, this.StartPeriodNumber, this.EndPeriodNumber);
                    }
                    else if (this.lastFocusedDragPoint == FocusedDragPoint.Right)
                    {
                        endText = Localizer.Format(this.toolTipFormat, this.StartPeriodNumber, this.EndPeriodNumber);
                    }

                    this.rangeStartTooltip.Text = startText;
                    this.rangeEndTooltip.Text = endText;

                    // The locations are computed before drawing so the overlap test below uses the
                    // same rectangles that Draw will use.
                    var startTooltipRectangle = this.rangeStartTooltip.CalculateLocation(g);
                    var endTooltipRectangle = this.rangeEndTooltip.CalculateLocation(g);

                    // if the tooltips will overlap, only draw
                    // the one the mouse is over OR the own one
                    // in the range
                    bool drawStart = true;
                    bool drawEnd = true;
                    if (!RectangleF.Intersect(startTooltipRectangle, endTooltipRectangle).IsEmpty)
                    {
                        // When the tips overlap and neither handle is focused, both flags become
                        // false and no tooltip is drawn.
                        drawStart = this.lastFocusedDragPoint == FocusedDragPoint.Left;
                        drawEnd = this.lastFocusedDragPoint == FocusedDragPoint.Right;
                    }

                    if (drawStart)
                    {
                        this.rangeStartTooltip.Draw(g);
                    }

                    if (drawEnd)
                    {
                        this.rangeEndTooltip.Draw(g);
                    }
                }
            }
        }

        /// <summary>
        /// Clearing both periods makes Draw and AnimateRangeRect do nothing, and the adjusters fall
        /// back to halves of the strip, until new periods are set.
        /// </summary>
        internal void InvalidateRange()
        {
            this.StartPeriod = null;
            this.EndPeriod = null;
            this.OnRangeInvalidated();
        }

        /// <summary>
        /// Moves range adjusters, away from eachother if they overlap,
        /// this needs to be done here, because the range period
        /// positions might have been changed by <see cref="GetRangeAdjusterStartRectOverlapping()"/>
        /// and <see cref="GetRangeAdjusterEndRectOverlapping()"/>.
        /// </summary>
        /// <param name="start">The start of the rect</param>
        /// <param name="end">The end of the rect</param>
        private static void FixOverlappingAdjusterRects(ref RectangleF start, ref RectangleF end)
        {
            RectangleF intersection = RectangleF.Intersect(start, end);
            if (!intersection.IsEmpty)
            {
                // Both rectangles are moved to meet at the middle of the overlap, keeping their
                // sizes. For example, start X 90–109 and end X 100–119 overlap over 100–109, so
                // the split is at 104.5: start becomes 85.5–104.5 and end 104.5–123.5.
                float pos = intersection.X + intersection.Width / 2;
                start = new RectangleF(pos - start.Width, start.Y, start.Width, start.Height);
                end = new RectangleF(pos, end.Y, end.Width, end.Height);
            }
        }

        private void OnRangeInvalidated()
        {
            // Having no subscribers is allowed; the event then does nothing.
            if (this.RangeInvalidated != null)
            {
                this.RangeInvalidated(this, EventArgs.Empty);
            }
        }
    }
}
