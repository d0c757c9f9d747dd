namespace MineSched.WinForms.TimeSlider
{
    using MineSched.WinForms.Animation;

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Class which controls the showing of animated tooltips above TimeSlider controls.
    /// </summary>
    public class PeriodBoundaryTooltip
    {
        private readonly TimeSliderControl sliderControl;

        private DateTime? dayUnderMouse;
        private RectangleF? boundaryUnderMouseRect;
        private TimePeriodToolTip periodBoundaryTooltip;
        private int? periodBoundaryTooltipNumber;
        private TooltipSourceEnum tooltipSource;
        private bool mouseInControl;
        private DateTime? timeForKeyboardInteraction;

        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodBoundaryTooltip" /> class.
        /// </summary>
        /// <param name="sliderControl">The slider control.</param>
        public PeriodBoundaryTooltip(TimeSliderControl sliderControl)
        {
            this.sliderControl = sliderControl;
            this.periodBoundaryTooltip = new TimePeriodToolTip(Color.Orange, this.sliderControl);
            this.periodBoundaryTooltip.GraphicsColor = Color.Orange;
            this.periodBoundaryTooltipNumber = null;
            this.periodBoundaryTooltip.AvoidCursor = false;
            // Polls every 500 ms, so a keyboard-driven tooltip hides between 3 and 3.5 seconds
            // after the last keyboard change.
            var pollTimer = new Timer { Interval = 500, Enabled = true };
            pollTimer.Tick += (sender, args) =>
                {
                    this.RemoveKeyboardTooltipIfNeeded();
                };
            this.sliderControl.Disposed += (sender, args) => pollTimer.Dispose();
        }

        private void RemoveKeyboardTooltipIfNeeded()
        {
            if (this.timeForKeyboardInteraction.HasValue)
            {
                // Mouse movement clears this timestamp, so a tooltip shown by the mouse is never
                // hidden by this check.
                if (DateTime.Now > this.timeForKeyboardInteraction.Value.AddSeconds(3))
                {
                    this.HidePeriodTooltip();
                }
            }
        }

        /// <summary>
        /// Gets or sets the horizontal position of the tooltip.
        /// </summary>
        public float PeriodBoundaryTooltipX
        {
            get
            {
                if (!this.boundaryUnderMouseRect.HasValue)
                {
                    return 0;
                }

                return this.boundaryUnderMouseRect.Value.X;
            }

            // Moves the rectangle horizontally while keeping its width and height; does nothing
            // until a boundary rectangle exists.
            set
            {
                if (this.boundaryUnderMouseRect.HasValue)
                {
                    var boundaryRect = this.boundaryUnderMouseRect.Value;
                    // E.g. a rect spanning 10 to 14 set to 50 becomes 50 to 54 with the same top
                    // and bottom.
                    this.boundaryUnderMouseRect = RectangleF.FromLTRB(value, boundaryRect.Top, value + boundaryRect.Width, boundaryRect.Bottom);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the period boundary tool tip.
        /// </summary>
        public Color BoundaryToolTipColor
        {
            get
            {
                return this.periodBoundaryTooltip.ToolTipColor;
            }

            set
            {
                this.periodBoundaryTooltip.ToolTipColor = value;
            }
        }

        /// <summary>
        /// Gets the animation manager.
        /// </summary>
        /// <value>The animation manager.</value>
        protected AnimationManager AnimationManager
        {
            get
            {
                return this.sliderControl.AnimationManager;
            }
        }

        /// <summary>
        /// Draws a tooltip on the control for the nearest time period boundary.
        /// </summary>
        /// <param name="g">The graphics instance.</param>
        public void Draw(Graphics g)
        {
            if (this.periodBoundaryTooltipNumber.HasValue && this.boundaryUnderMouseRect.HasValue)
            {
                this.periodBoundaryTooltip.TargetLocation = new PointF(this.boundaryUnderMouseRect.Value.Right, 5);
                // A fully transparent tooltip has faded out, so its text and layout are not
                // computed.
                if (this.periodBoundaryTooltip.ToolTipColor.A > 0)
                {
                    this.periodBoundaryTooltip.Text = this.sliderControl.GetPeriodTooltipText(this.periodBoundaryTooltipNumber.Value);
                    this.periodBoundaryTooltip.CalculateLocation(g);
                    this.periodBoundaryTooltip.Draw(g);
                }
            }
        }

        /// <summary>
        /// Called when mouse has moved over the parent panel.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            this.timeForKeyboardInteraction = null;
            this.dayUnderMouse = this.sliderControl.GetDayAtLocation(e.Location);
            var newPeriodBoundaryUnderMouse = this.sliderControl.GetPeriodEndClosestToDate(this.dayUnderMouse);
            // The first move after entering snaps straight to the boundary; later moves only react
            // when the nearest boundary changes.
            var showMethod = this.mouseInControl ? ShowMethodEnum.ShowIfDifferent : ShowMethodEnum.ShowAndMoveImmediately;
            this.ChangePeriodTooltip(newPeriodBoundaryUnderMouse, TooltipSourceEnum.FromMouse, showMethod);

            this.mouseInControl = true;
        }

        /// <summary>
        /// Changes the period tooltip from keyboard.
        /// </summary>
        /// <param name="periodBoundary">The period boundary.</param>
        public void ChangePeriodFromKeyboard(int periodBoundary)
        {
            this.timeForKeyboardInteraction = DateTime.Now;
            this.ChangePeriodTooltip(periodBoundary, TooltipSourceEnum.FromKeyboard, ShowMethodEnum.ShowAndMoveImmediately);
        }

        /// <summary>
        /// Changes the period boundary tooltip.
        /// </summary>
        /// <param name="newPeriodBoundaryUnderMouse">The new period boundary under mouse.</param>
        /// <param name="source">The source.</param>
        /// <param name="showMethod">The visualization method to use</param>
        private void ChangePeriodTooltip(int? newPeriodBoundaryUnderMouse, TooltipSourceEnum source, ShowMethodEnum showMethod)
        {
            if (newPeriodBoundaryUnderMouse.HasValue)
            {
                // With ShowIfDifferent, the same boundary triggers no new animation; other methods
                // always refresh.
                if (newPeriodBoundaryUnderMouse != this.periodBoundaryTooltipNumber || showMethod != ShowMethodEnum.ShowIfDifferent)
                {
                    this.tooltipSource = source;
                    var targetRect = this.sliderControl.CalculatePeriodBoundaryRect(newPeriodBoundaryUnderMouse.Value);
                    // On first show or immediate mode the rect is placed directly, so the slide
                    // animation below starts already at its target.
                    if (!this.boundaryUnderMouseRect.HasValue || showMethod == ShowMethodEnum.ShowAndMoveImmediately)
                    {
                        this.boundaryUnderMouseRect = targetRect;
                        this.PeriodBoundaryTooltipX = targetRect.Left;
                    }

                    // Replace under a fixed key cancels any slide still in progress, so only the
                    // latest target is animated towards.
                    this.sliderControl.AnimationManager.Replace(this, "periodboundaryX", new FloatPropertyAnimator(300, this, "PeriodBoundaryTooltipX", targetRect.Left, Animation.EasingAnimator.Easings.EaseOutCubic));
                    // Fades to an opaque colour, which also makes Draw render the tooltip again.
                    this.AnimateTooltip(200, Color.FromArgb(255, 40, 60, 80));
                    this.periodBoundaryTooltipNumber = newPeriodBoundaryUnderMouse;
                }
            }
        }

        /// <summary>
        /// Called when the mouse has left the parent panel.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnMouseLeave(System.EventArgs e)
        {
            this.mouseInControl = false;
            this.HidePeriodTooltip();
        }

        /// <summary>
        /// Hides the period tooltip.
        /// </summary>
        public void HidePeriodTooltip()
        {
            // Fades alpha to zero over 500 ms; it shares the fade key, so it cancels a fade-in
            // still running.
            this.AnimateTooltip(500, Color.FromArgb(0, SystemColors.Info));
        }

        /// <summary>
        /// Animates the tooltip.
        /// </summary>
        /// <param name="interval">The time to take to fade.</param>
        /// <param name="toColor">The destination color.</param>
        private void AnimateTooltip(int interval, Color toColor)
        {
            // The key includes the slider name, so each slider's fade replaces only its own
            // earlier fade.
            this.AnimationManager.Replace(this, this.sliderControl.Name + "_BoundaryTooltip", new ColorPropertyAnimator(interval, this, "BoundaryToolTipColor", toColor));
        }

        private enum ShowMethodEnum
        {
            ShowIfDifferent,
            ShowAndMoveAnimated,
            ShowAndMoveImmediately,
        }

        private enum TooltipSourceEnum
        {
            FromMouse,
            FromKeyboard,
        }
    }
}
