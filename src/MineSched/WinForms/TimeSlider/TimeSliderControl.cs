namespace MineSched.WinForms.TimeSlider
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using MineSched.Util.Localization;
    using MineSched.WinForms.Animation;
    using MineSched.WinForms.Properties;
    using MineSched.WinForms.Shapes;

    /// <summary>
    /// A timeline of scheduling periods, laid out from the period definitions of its
    /// <see cref="DataSource"/>. Clicking or dragging selects a day (or, with
    /// <see cref="ShowSelectedPeriodBoundary"/>, the nearest period boundary). Two optional
    /// range sliders pick a range of periods: the results range along the bottom edge and the
    /// reschedule range along the top edge.
    /// </summary>
    public class TimeSliderControl : UserControl, ITimePeriodsSource, IDashboardResultsPeriodRange, ISupportInitialize
    {
        /// <summary>
        /// Space left and right of the timeline, so the range adjusters at its ends stay visible.
        /// </summary>
        private const float Margin = 10;

        private readonly AnimationManager animationManager;
        private readonly DrawableTimePeriodRange resultsRange;
        private readonly DrawableTimePeriodRange rescheduleRange;
        private readonly PeriodBoundaryTooltip boundaryTooltip;
        private readonly RectangleShape selectionRect = new RectangleShape();

        private TimePeriodDefinition[] definitions = new TimePeriodDefinition[0];
        private TimePeriod[] timePeriods = new TimePeriod[0];
        private DateTime? selectedDateTime;
        private int? selectedPeriodBoundary;
        private string noPeriodsDefinedText = string.Empty;
        private float tickWidth = 1;
        private bool showSelectedPeriod = true;
        private bool showSelectedPeriodDefinition;
        private bool showSelectedPeriodBoundary;
        private bool showDuration = true;
        private Cursor defaultCursor = Cursors.Default;

        private MouseAction mouseAction = MouseAction.None;
        private DrawableTimePeriodRange draggedRange;
        private int dragStartPeriodIndex;
        private int dragStartRangeStart;
        private int dragStartRangeEnd;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSliderControl"/> class.
        /// </summary>
        public TimeSliderControl()
        {
            this.animationManager = new AnimationManager();
            this.animationManager.AnimationHappened += (sender, e) => this.Invalidate();

            this.resultsRange = new DrawableTimePeriodRange("results", this, this, false, Color.FromArgb(40, 120, 220), Color.FromArgb(40, 120, 220), () => Resources.TimeSlider_ResultsRangeTooltip_Format);
            this.rescheduleRange = new DrawableTimePeriodRange("reschedule", this, this, true, Color.FromArgb(220, 90, 40), Color.FromArgb(220, 90, 40), () => Resources.TimeSlider_RescheduledRangeTooltip_Format);
            this.resultsRange.RangeChanged += (sender, e) =>
                {
                    this.resultsRange.AnimateRangeRect();
                    this.OnResultsRangeChanged();
                };
            this.rescheduleRange.RangeChanged += (sender, e) => this.rescheduleRange.AnimateRangeRect();

            this.boundaryTooltip = new PeriodBoundaryTooltip(this);

            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.Size = new Size(400, 40);
            this.Font = new Font(SystemFonts.IconTitleFont.FontFamily, 7.5f);
        }

        /// <summary>
        /// What a press of the left mouse button started.
        /// </summary>
        [NonLocalised]
        public enum MouseAction
        {
            /// <summary>Nothing is being dragged.</summary>
            None,

            /// <summary>The selected day follows the mouse.</summary>
            SelectDay,

            /// <summary>The start of a range follows the mouse.</summary>
            RangeStart,

            /// <summary>The end of a range follows the mouse.</summary>
            RangeEnd,

            /// <summary>A whole range moves with the mouse, keeping its number of periods.</summary>
            RangeBoth,
        }

        /// <summary>
        /// Occurs when the selected day changes.
        /// </summary>
        public event EventHandler SelectedDayChanged;

        /// <summary>
        /// Occurs when the period boundary nearest the selected day changes.
        /// </summary>
        public event EventHandler SelectedPeriodBoundaryChanged;

        /// <summary>
        /// Occurs when the results range changes.
        /// </summary>
        public event EventHandler ResultsRangeChanged;

        /// <summary>
        /// Gets or sets the period definitions shown; each gives Count periods of its Duration
        /// from its Start, numbered on from the periods before it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<TimePeriodDefinition> DataSource
        {
            get
            {
                return this.definitions;
            }

            set
            {
                this.definitions = (value ?? new TimePeriodDefinition[0]).ToArray();
                var periods = new List<TimePeriod>();
                foreach (var definition in this.definitions)
                {
                    for (int i = 0; i < definition.Count; i++)
                    {
                        periods.Add(new TimePeriod(periods.Count + 1, definition.Start + (i * definition.Duration), definition.Duration));
                    }
                }

                this.timePeriods = periods.ToArray();
                this.resultsRange.InvalidateRange();
                this.rescheduleRange.InvalidateRange();
                this.resultsRange.SetPeriodRange(null, null);
                this.rescheduleRange.SetPeriodRange(null, null);
                this.SetSelectedDateTime(this.selectedDateTime);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the periods laid out from the <see cref="DataSource"/>.
        /// </summary>
        [Browsable(false)]
        public TimePeriod[] TimePeriods
        {
            get { return this.timePeriods; }
        }

        /// <summary>
        /// Gets or sets the start of the timeline while no periods are defined.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the selected day (the date of <see cref="SelectedDateTime"/>).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? SelectedDay
        {
            get { return this.selectedDateTime.HasValue ? this.selectedDateTime.Value.Date : (DateTime?)null; }
            set { this.SetSelectedDateTime(value.HasValue ? value.Value.Date : (DateTime?)null); }
        }

        /// <summary>
        /// Gets or sets the selected time, kept within the periods.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? SelectedDateTime
        {
            get { return this.selectedDateTime; }
            set { this.SetSelectedDateTime(value); }
        }

        /// <summary>
        /// Gets the period boundary nearest the selected time: 0 is the start of the first period
        /// and n the end of period n. Null while nothing is selected.
        /// </summary>
        [Browsable(false)]
        public int? SelectedPeriodBoundary
        {
            get { return this.selectedPeriodBoundary; }
        }

        /// <summary>
        /// Gets a value indicating whether the left mouse button is held after a press on the
        /// control.
        /// </summary>
        [Browsable(false)]
        public bool MouseDragging
        {
            get { return this.mouseAction != MouseAction.None; }
        }

        /// <summary>
        /// Gets the animation manager of the control's moving parts.
        /// </summary>
        [Browsable(false)]
        public AnimationManager AnimationManager
        {
            get { return this.animationManager; }
        }

        /// <summary>
        /// Gets or sets the text shown while no periods are defined.
        /// </summary>
        public string NoPeriodsDefinedText
        {
            get
            {
                return this.noPeriodsDefinedText;
            }

            set
            {
                this.noPeriodsDefinedText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the width of the lines between periods; 0 draws none.
        /// </summary>
        [DefaultValue(1f)]
        public float TickWidth
        {
            get
            {
                return this.tickWidth;
            }

            set
            {
                this.tickWidth = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the period holding the selected day is marked.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowSelectedPeriod
        {
            get
            {
                return this.showSelectedPeriod;
            }

            set
            {
                this.showSelectedPeriod = value;
                this.UpdateSelectionRect(false);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the period definition holding the selected day
        /// is marked.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowSelectedPeriodDefinition
        {
            get
            {
                return this.showSelectedPeriodDefinition;
            }

            set
            {
                this.showSelectedPeriodDefinition = value;
                this.UpdateSelectionRect(false);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selection snaps to, and marks, the nearest
        /// period boundary.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowSelectedPeriodBoundary
        {
            get
            {
                return this.showSelectedPeriodBoundary;
            }

            set
            {
                this.showSelectedPeriodBoundary = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether each period definition shows its period length.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowDuration
        {
            get
            {
                return this.showDuration;
            }

            set
            {
                this.showDuration = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the reschedule range slider (top edge) is shown
        /// and can be dragged.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableRescheduleRangeSlider
        {
            get
            {
                return this.rescheduleRange.Visible;
            }

            set
            {
                this.rescheduleRange.Visible = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the results range slider (bottom edge) is shown
        /// and can be dragged.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableResultsRangeSlider
        {
            get
            {
                return this.resultsRange.Visible;
            }

            set
            {
                this.resultsRange.Visible = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the number of the first period of the results range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ResultsStartPeriod
        {
            get { return this.resultsRange.StartPeriodNumber; }
            set { this.resultsRange.StartPeriodNumber = value; }
        }

        /// <summary>
        /// Gets or sets the number of the last period of the results range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ResultsEndPeriod
        {
            get { return this.resultsRange.EndPeriodNumber; }
            set { this.resultsRange.EndPeriodNumber = value; }
        }

        /// <summary>
        /// Gets or sets the number of the first period of the reschedule range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RescheduleStartPeriod
        {
            get { return this.rescheduleRange.StartPeriodNumber; }
            set { this.rescheduleRange.StartPeriodNumber = value; }
        }

        /// <summary>
        /// Gets or sets the number of the last period of the reschedule range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RescheduleEndPeriod
        {
            get { return this.rescheduleRange.EndPeriodNumber; }
            set { this.rescheduleRange.EndPeriodNumber = value; }
        }

        /// <summary>
        /// Gets the left and right ends of the timeline in client coordinates.
        /// </summary>
        private float TimelineLeft
        {
            get { return Margin; }
        }

        private float TimelineRight
        {
            get { return Math.Max(Margin + 1, this.Width - Margin); }
        }

        private DateTime TimelineStart
        {
            get { return this.timePeriods.Length > 0 ? this.timePeriods[0].Start : this.StartDate; }
        }

        private DateTime TimelineEnd
        {
            get { return this.timePeriods.Length > 0 ? this.timePeriods[this.timePeriods.Length - 1].End : this.StartDate; }
        }

        /// <summary>
        /// Sets the cursor shown while the mouse is not over a range adjuster.
        /// </summary>
        /// <param name="cursor">The cursor.</param>
        public void SetDefaultCursor(Cursor cursor)
        {
            this.defaultCursor = cursor;
            this.Cursor = cursor;
        }

        /// <summary>
        /// Sets the colour of the tab drawn along the bottom of a period; alpha 0 hides it.
        /// </summary>
        /// <param name="index">The index of the period (its number less one).</param>
        /// <param name="color">The colour.</param>
        public void SetPeriodTabColor(int index, Color color)
        {
            this.timePeriods[index].TabColor = color;
            this.Invalidate();
        }

        /// <summary>
        /// Fades out the period boundary tooltip.
        /// </summary>
        public void HidePeriodTooltip()
        {
            this.boundaryTooltip.HidePeriodTooltip();
        }

        /// <summary>
        /// Shows the tooltip of the selected period boundary, as after a key press; it hides
        /// itself a few seconds later.
        /// </summary>
        public void ShowTooltipFromKeyboard()
        {
            if (this.selectedPeriodBoundary.HasValue)
            {
                this.boundaryTooltip.ChangePeriodFromKeyboard(this.selectedPeriodBoundary.Value);
            }
        }

        /// <summary>
        /// Gets the text of the tooltip of a period boundary: the start of the timeline for
        /// boundary 0, else the dates of the period that ends there.
        /// </summary>
        /// <param name="periodBoundary">The period boundary.</param>
        /// <returns>The tooltip text.</returns>
        public string GetPeriodTooltipText(int periodBoundary)
        {
            if (periodBoundary <= 0 || this.timePeriods.Length == 0)
            {
                return Localizer.Format(() => Resources.TimeSlider_PeriodtooltipStart_Format, this.TimelineStart.ToShortDateString());
            }

            var period = this.timePeriods[Math.Min(periodBoundary, this.timePeriods.Length) - 1];
            return Localizer.Format(() => Resources.TimeSlider_PeriodTooltip_Format, period.Start.ToShortDateString(), period.End.ToShortDateString());
        }

        /// <summary>
        /// Gets the time under a point of the control, kept within the timeline; null while no
        /// periods are defined.
        /// </summary>
        /// <param name="location">The point in client coordinates.</param>
        /// <returns>The time at that point.</returns>
        public DateTime? GetDayAtLocation(Point location)
        {
            if (this.timePeriods.Length == 0)
            {
                return null;
            }

            double fraction = (location.X - this.TimelineLeft) / (this.TimelineRight - this.TimelineLeft);
            fraction = Math.Max(0, Math.Min(1, fraction));
            return this.TimelineStart.AddTicks((long)(fraction * (this.TimelineEnd - this.TimelineStart).Ticks));
        }

        /// <summary>
        /// Gets the period boundary nearest the time (0 the start of the first period, n the end
        /// of period n); null for no time or no periods.
        /// </summary>
        /// <param name="date">The time.</param>
        /// <returns>The nearest period boundary.</returns>
        public int? GetPeriodEndClosestToDate(DateTime? date)
        {
            if (!date.HasValue || this.timePeriods.Length == 0)
            {
                return null;
            }

            int best = 0;
            TimeSpan bestDistance = (this.timePeriods[0].Start - date.Value).Duration();
            for (int i = 0; i < this.timePeriods.Length; i++)
            {
                var distance = (this.timePeriods[i].End - date.Value).Duration();
                if (distance < bestDistance)
                {
                    best = i + 1;
                    bestDistance = distance;
                }
            }

            return best;
        }

        /// <summary>
        /// Gets a thin rectangle over the whole height of the control at a period boundary.
        /// </summary>
        /// <param name="periodBoundary">The period boundary.</param>
        /// <returns>The rectangle.</returns>
        public RectangleF CalculatePeriodBoundaryRect(int periodBoundary)
        {
            float x = this.GetXForDate(this.GetBoundaryDate(periodBoundary));
            return new RectangleF(x - 2, 0, 4, this.Height);
        }

        /// <summary>
        /// Gets the rectangle of the timeline band between two times.
        /// </summary>
        /// <param name="start">The start time.</param>
        /// <param name="end">The end time.</param>
        /// <returns>The rectangle in client coordinates.</returns>
        public RectangleF GetRectangleForDateRange(DateTime start, DateTime end)
        {
            float left = this.GetXForDate(start);
            float right = this.GetXForDate(end);
            return new RectangleF(left, 4, right - left, Math.Max(1, this.Height - 8));
        }

        /// <summary>
        /// Moves a rectangle shape towards a target rectangle over 300 ms, replacing any running
        /// animation of that shape under the same key.
        /// </summary>
        /// <param name="key">The animation key.</param>
        /// <param name="shape">The shape to move.</param>
        /// <param name="target">The target rectangle.</param>
        public void AnimateRect(string key, RectangleShape shape, RectangleF target)
        {
            this.animationManager.Replace(shape, key + "_left", new FloatPropertyAnimator(300, shape, "Left", target.Left, EasingAnimator.Easings.EaseOutCubic));
            this.animationManager.Replace(shape, key + "_top", new FloatPropertyAnimator(300, shape, "Top", target.Top, EasingAnimator.Easings.EaseOutCubic));
            this.animationManager.Replace(shape, key + "_width", new FloatPropertyAnimator(300, shape, "Width", target.Width, EasingAnimator.Easings.EaseOutCubic));
            this.animationManager.Replace(shape, key + "_height", new FloatPropertyAnimator(300, shape, "Height", target.Height, EasingAnimator.Easings.EaseOutCubic));
            this.Invalidate();
        }

        /// <summary>
        /// Does nothing: the control lays itself out on every paint.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// Does nothing: the control lays itself out on every paint.
        /// </summary>
        public void EndInit()
        {
        }

        DateTime? ITimePeriodsSource.LimitDateToPeriods(DateTime? value)
        {
            return value.HasValue ? this.LimitDateToPeriods(value.Value) : (DateTime?)null;
        }

        DateTime ITimePeriodsSource.LimitDateToPeriods(DateTime day)
        {
            return this.LimitDateToPeriods(day);
        }

        TimePeriod ITimePeriodsSource.FindPeriodStartingNear(DateTime? datetime)
        {
            return datetime.HasValue ? this.timePeriods.OrderBy(p => (p.Start - datetime.Value).Duration()).FirstOrDefault() : null;
        }

        TimePeriod ITimePeriodsSource.FindPeriodEndingNear(DateTime? datetime)
        {
            return datetime.HasValue ? this.timePeriods.OrderBy(p => (p.End - datetime.Value).Duration()).FirstOrDefault() : null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            this.animationManager.Update(false);

            if (this.timePeriods.Length == 0)
            {
                TextRenderer.DrawText(g, this.noPeriodsDefinedText, this.Font, this.ClientRectangle, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                return;
            }

            this.DrawPeriods(g);

            if (this.selectedDateTime.HasValue && (this.showSelectedPeriod || this.showSelectedPeriodDefinition))
            {
                using (var brush = new SolidBrush(Color.FromArgb(90, Color.Orange)))
                using (var pen = new Pen(Color.DarkOrange, 2))
                {
                    var r = this.selectionRect.RectangleF;
                    g.FillRectangle(brush, r);
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
            }

            if (this.showSelectedPeriodBoundary && this.selectedPeriodBoundary.HasValue)
            {
                float x = this.GetXForDate(this.GetBoundaryDate(this.selectedPeriodBoundary.Value));
                using (var pen = new Pen(Color.DarkOrange, 3))
                {
                    g.DrawLine(pen, x, 2, x, this.Height - 2);
                }

                using (var brush = new SolidBrush(Color.DarkOrange))
                {
                    g.FillPolygon(brush, new[] { new PointF(x - 5, 0), new PointF(x + 5, 0), new PointF(x, 6) });
                }
            }

            this.rescheduleRange.Draw(g);
            this.resultsRange.Draw(g);
            this.boundaryTooltip.Draw(g);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The ranges and the selection are laid out in client coordinates, so they move to
            // their new places at once.
            this.resultsRange.AnimateRangeRect();
            this.rescheduleRange.AnimateRangeRect();
            this.UpdateSelectionRect(false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || this.timePeriods.Length == 0)
            {
                return;
            }

            this.draggedRange = null;
            this.mouseAction = MouseAction.None;
            foreach (var range in new[] { this.resultsRange, this.rescheduleRange })
            {
                var action = range.Visible ? range.GetMouseDragAction(e.Location) : MouseAction.None;
                if (action != MouseAction.None)
                {
                    this.draggedRange = range;
                    this.mouseAction = action;
                    this.dragStartPeriodIndex = this.GetPeriodIndexAt(e.Location);
                    this.dragStartRangeStart = range.StartPeriodNumber;
                    this.dragStartRangeEnd = range.EndPeriodNumber;
                    break;
                }
            }

            if (this.mouseAction == MouseAction.None)
            {
                this.mouseAction = MouseAction.SelectDay;
                this.SelectAt(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.showSelectedPeriodBoundary)
            {
                this.boundaryTooltip.OnMouseMove(e);
            }

            switch (this.mouseAction)
            {
                case MouseAction.SelectDay:
                    this.SelectAt(e.Location);
                    break;
                case MouseAction.RangeStart:
                    this.draggedRange.StartDay = this.GetDayAtLocation(e.Location);
                    break;
                case MouseAction.RangeEnd:
                    this.draggedRange.EndDay = this.GetDayAtLocation(e.Location);
                    break;
                case MouseAction.RangeBoth:
                    // The range keeps its number of periods and stops at either end of the
                    // timeline.
                    int shift = this.GetPeriodIndexAt(e.Location) - this.dragStartPeriodIndex;
                    shift = Math.Max(1 - this.dragStartRangeStart, Math.Min(this.timePeriods.Length - this.dragStartRangeEnd, shift));
                    this.draggedRange.EndPeriodNumber = this.dragStartRangeEnd + shift;
                    this.draggedRange.StartPeriodNumber = this.dragStartRangeStart + shift;
                    break;
                default:
                    this.UpdateHover(e.Location);
                    break;
            }

            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                this.mouseAction = MouseAction.None;
                this.draggedRange = null;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.boundaryTooltip.OnMouseLeave(e);
            this.resultsRange.AnimateTooltip(500, Color.FromArgb(0, this.resultsRange.ToolTipColor));
            this.rescheduleRange.AnimateTooltip(500, Color.FromArgb(0, this.rescheduleRange.ToolTipColor));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.animationManager.Dispose();
                this.selectionRect.Dispose();
            }

            base.Dispose(disposing);
        }

        private DateTime LimitDateToPeriods(DateTime day)
        {
            if (this.timePeriods.Length == 0)
            {
                return day;
            }

            return day < this.TimelineStart ? this.TimelineStart : (day > this.TimelineEnd ? this.TimelineEnd : day);
        }

        private DateTime GetBoundaryDate(int periodBoundary)
        {
            return periodBoundary <= 0 || this.timePeriods.Length == 0
                ? this.TimelineStart
                : this.timePeriods[Math.Min(periodBoundary, this.timePeriods.Length) - 1].End;
        }

        private float GetXForDate(DateTime date)
        {
            double total = (this.TimelineEnd - this.TimelineStart).Ticks;
            double fraction = total > 0 ? (date - this.TimelineStart).Ticks / total : 0;
            return (float)(this.TimelineLeft + (fraction * (this.TimelineRight - this.TimelineLeft)));
        }

        /// <summary>
        /// The index of the period under the point; points beyond either end give the first or
        /// last period.
        /// </summary>
        private int GetPeriodIndexAt(Point location)
        {
            var day = this.GetDayAtLocation(location).Value;
            int index = Array.FindIndex(this.timePeriods, p => p.Contains(day));
            return index >= 0 ? index : (day < this.TimelineStart ? 0 : this.timePeriods.Length - 1);
        }

        private void SelectAt(Point location)
        {
            var day = this.GetDayAtLocation(location);
            if (this.showSelectedPeriodBoundary)
            {
                this.SetSelectedDateTime(this.GetBoundaryDate(this.GetPeriodEndClosestToDate(day) ?? 0));
            }
            else
            {
                this.SelectedDay = day;
            }
        }

        private void SetSelectedDateTime(DateTime? value)
        {
            var limited = value.HasValue ? this.LimitDateToPeriods(value.Value) : (DateTime?)null;
            if (limited != this.selectedDateTime)
            {
                this.selectedDateTime = limited;
                this.UpdateSelectionRect(true);
                this.SelectedDayChanged?.Invoke(this, EventArgs.Empty);
            }

            // A SelectedDayChanged handler may have moved the selection again; the boundary
            // follows wherever it ended up.
            var boundary = this.GetPeriodEndClosestToDate(this.selectedDateTime);
            if (boundary != this.selectedPeriodBoundary)
            {
                this.selectedPeriodBoundary = boundary;
                this.Invalidate();
                this.SelectedPeriodBoundaryChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Moves the selection mark to the selected period or period definition.
        /// </summary>
        private void UpdateSelectionRect(bool animate)
        {
            if (this.selectedDateTime.HasValue && this.timePeriods.Length > 0)
            {
                var day = this.selectedDateTime.Value;
                RectangleF? target = null;
                if (this.showSelectedPeriodDefinition)
                {
                    var definition = this.definitions.FirstOrDefault(d => d.Contains(day)) ?? this.definitions.Last(d => d.Count > 0);
                    target = this.GetRectangleForDateRange(definition.Start, definition.End);
                }
                else if (this.showSelectedPeriod)
                {
                    var period = this.timePeriods.FirstOrDefault(p => p.Contains(day)) ?? this.timePeriods[this.timePeriods.Length - 1];
                    target = this.GetRectangleForDateRange(period.Start, period.End);
                }

                if (target.HasValue)
                {
                    if (animate && this.selectionRect.Width > 0)
                    {
                        this.AnimateRect("selection", this.selectionRect, target.Value);
                    }
                    else
                    {
                        this.selectionRect.Left = target.Value.Left;
                        this.selectionRect.Top = target.Value.Top;
                        this.selectionRect.Width = target.Value.Width;
                        this.selectionRect.Height = target.Value.Height;
                    }
                }
            }

            this.Invalidate();
        }

        /// <summary>
        /// Shows the range tooltips while the mouse is over their range, and a resize cursor over a
        /// range adjuster.
        /// </summary>
        private void UpdateHover(Point location)
        {
            bool overAdjuster = false;
            foreach (var range in new[] { this.resultsRange, this.rescheduleRange })
            {
                bool over = range.Visible && range.IsMouseOver(location);
                var toColor = Color.FromArgb(over ? 255 : 0, range.GraphicsColor);
                if (range.ToolTipColor.A != toColor.A)
                {
                    range.AnimateTooltip(over ? 200 : 500, toColor);
                }

                overAdjuster |= over && range.GetMouseDragAction(location) != MouseAction.None;
            }

            this.Cursor = overAdjuster ? Cursors.SizeWE : this.defaultCursor;
        }

        private void DrawPeriods(System.Drawing.Graphics g)
        {
            var band = this.GetRectangleForDateRange(this.TimelineStart, this.TimelineEnd);
            using (var brush = new LinearGradientBrush(new RectangleF(0, 0, this.Width, this.Height + 1), Color.FromArgb(250, 250, 250), Color.FromArgb(215, 218, 224), LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, this.ClientRectangle);
            }

            // Period definitions are shaded in turn, so a change of period length shows.
            for (int i = 0; i < this.definitions.Length; i++)
            {
                var definition = this.definitions[i];
                var r = this.GetRectangleForDateRange(definition.Start, definition.End);
                using (var brush = new SolidBrush(i % 2 == 0 ? Color.FromArgb(235, 238, 244) : Color.FromArgb(222, 228, 238)))
                {
                    g.FillRectangle(brush, r);
                }

                if (this.showDuration)
                {
                    string text = this.GetDurationText(definition.Duration);
                    var size = g.MeasureString(text, this.Font);
                    if (size.Width < r.Width)
                    {
                        g.DrawString(text, this.Font, SystemBrushes.GrayText, r.Left + 2, r.Top);
                    }
                }
            }

            using (var textFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var tickPen = new Pen(Color.FromArgb(150, 155, 165), this.tickWidth))
            {
                foreach (var period in this.timePeriods)
                {
                    var r = this.GetRectangleForDateRange(period.Start, period.End);
                    if (period.TabColor.A > 0)
                    {
                        using (var brush = new SolidBrush(period.TabColor))
                        {
                            g.FillRectangle(brush, r.Left, r.Bottom - 6, r.Width, 6);
                        }
                    }

                    if (this.tickWidth > 0)
                    {
                        g.DrawLine(tickPen, r.Left, r.Top, r.Left, r.Bottom);
                    }

                    string number = period.Number.ToString();
                    if (g.MeasureString(number, this.Font).Width < r.Width)
                    {
                        g.DrawString(number, this.Font, SystemBrushes.ControlText, r, textFormat);
                    }
                }
            }

            g.DrawRectangle(SystemPens.ControlDark, band.X, band.Y, band.Width, band.Height);
        }

        private string GetDurationText(Duration duration)
        {
            string variation = Math.Abs(duration.Amount) == 1 ? "Singular" : "Plural";
            return Localizer.Format(typeof(Resources), "enum_MineSched_WinForms_TimeSlider_Duration__UnitType___" + duration.Unit + "____" + variation, duration.Amount);
        }

        private void OnResultsRangeChanged()
        {
            this.ResultsRangeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
