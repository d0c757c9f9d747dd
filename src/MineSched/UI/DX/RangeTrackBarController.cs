using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MineSched.Logic.Scheduling;
using MineSched.Util.Localization;

namespace MineSched.UI.DX {
    /// <summary>
    /// Controls the TrackBarControlEx and its auxiliary editors for selecting time ranges for analysis.
    /// </summary>
    public class RangeTrackBarController {
        #region Fields

        /// <summary>
        /// Integer ranges take digits only; real ranges also allow an optional point with up to two
        /// decimals.
        /// </summary>
        private const string IntegerTextEditMask = @"\d*";
        private const string RealTextEditMask = @"\d*\.?\d{0,2}";

        private readonly RangeTrackBarControl rangeTrackBarControl;
        private readonly TextEdit textEditMin;
        private readonly TextEdit textEditMax;

        private bool isAttachedToControls;

        // Determines how float values are rounded in conversion to int values and vice versa
        private bool isIntegerRange;

        [NonLocalised]
        private enum EditSource { None, TrackBar, TextEdit }

        /// <summary>
        /// This is a re-entrancy guard: a change made by one side's handler must not loop back
        /// through the other side's handler.
        /// </summary>
        private EditSource editSource;

        private bool wasReset;

        private double initialRangeMin;
        private double initialRangeMax;

        private double tickOrigin;
        private double valuesPerTick;

        #endregion Fields

        #region Constructor

        public RangeTrackBarController(RangeTrackBarControl trackBarControl, TextEdit textEditMin, TextEdit textEditMax) {
            if (trackBarControl == null) {
                throw new ArgumentException(@"Control cannot be null.", "trackBarControl");
            }
            if (textEditMin == null) {
                throw new ArgumentException(@"Control cannot be null.", "textEditMin");
            }
            if (textEditMax == null) {
                throw new ArgumentException(@"Control cannot be null.", "textEditMax");
            }

            this.rangeTrackBarControl = trackBarControl;
            this.textEditMax = textEditMax;
            this.textEditMin = textEditMin;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Sets the range track bar control to the given range, and adjusts the start and end values. This effectively resets
        /// the function of the range control.
        /// </summary>
        /// <param name="min"> The start of the range. </param>
        /// <param name="max"> The end of the range. </param>
        /// <param name="valueMin">Initial starting value.</param>
        /// <param name="valueMax">Initial maximum value.</param>
        /// <param name="isIntRange">Indicates whether the range is of integer .</param>
        /// <param name="intRangeOffset"> The integer range offset.</param>
        public void ConfigureRange(double min, double max, double valueMin, double valueMax, bool isIntRange, double intRangeOffset = 0) {
            //Start listening to events.
            ConnectEvents();

            // This flag must be set before any conversion below, because SetRangeReal, ToInt and
            // FromInt all branch on it.
            isIntegerRange = isIntRange;

            // The outer range is made at least 1 wide, but the values may be equal, since their
            // minimum difference is 0.
            AdjustAndCorrectRange(min, max, 1, out min, out max);
            AdjustAndCorrectRange(valueMin, valueMax, 0, out valueMin, out valueMax);

            editSource = EditSource.None;

            // On integer ranges the offset pulls both ends inward. For example, 0..10 with offset
            // 1 becomes 1..9.
            if (isIntegerRange) {
                min += intRangeOffset;
                max -= intRangeOffset;
                valueMin += intRangeOffset;
                valueMax -= intRangeOffset;
            }

            // The range is widened when needed, so the initial maximum value always fits on the
            // slider.
            max = Math.Max(max, valueMax);

            SetRangeReal(min, max);

            // The range is read back after integer conversion, so ResetRange restores the rounded
            // bounds, not the raw inputs.
            initialRangeMin = RangeMinReal;
            initialRangeMax = RangeMaxReal;
            ValueMaxReal = valueMax;
            ValueMinReal = valueMin;

            // Integer division gives a step of about a tenth of the range. Fewer than 10 ticks
            // gives a step of 0.
            int stepSize = (RangeMaxInt - RangeMinInt) / 10;

            textEditMin.Properties.Mask.EditMask = isIntegerRange ? IntegerTextEditMask : RealTextEditMask;
            textEditMax.Properties.Mask.EditMask = isIntegerRange ? IntegerTextEditMask : RealTextEditMask;

            rangeTrackBarControl.Properties.TickFrequency = stepSize;
            rangeTrackBarControl.Properties.SmallChange = stepSize;
            rangeTrackBarControl.Properties.LargeChange = stepSize;
        }

        public void ResetRange() {
            SetRangeReal(initialRangeMin, initialRangeMax);

            ValueMinReal = RangeMinReal;
            ValueMaxReal = RangeMaxReal;
            // Only the max box is written here; the slider's ValueChanged handler normally updates
            // both boxes.
            textEditMax.EditValue = ValueMaxReal;

            wasReset = true;
        }

        /// <summary>
        /// After clearing the flag, the recursive call returns at once through the guard above.
        /// </summary>
        public void Detach() {
            if (!isAttachedToControls) {
                return;
            }

            rangeTrackBarControl.Properties.BeforeShowValueToolTip -= RangeTrackBarControl_Properties_BeforeShowValueToolTip;
            rangeTrackBarControl.ValueChanged -= RangeTrackBarControl_ValueChanged;
            textEditMin.EditValueChanged -= TextEditMin_EditValueChanged;
            textEditMax.EditValueChanged -= TextEditMax_EditValueChanged;

            isAttachedToControls = false;

            Detach();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Adds callbacks to the trackbar and the associated text edits.
        /// </summary>
        private void ConnectEvents() {
            // Detaching first keeps handlers from being added twice when ConfigureRange is called
            // again.
            if (isAttachedToControls) {
                Detach();
            }

            rangeTrackBarControl.Properties.BeforeShowValueToolTip += RangeTrackBarControl_Properties_BeforeShowValueToolTip;
            rangeTrackBarControl.ValueChanged += RangeTrackBarControl_ValueChanged;
            textEditMin.EditValueChanged += TextEditMin_EditValueChanged;
            textEditMax.EditValueChanged += TextEditMax_EditValueChanged;

            isAttachedToControls = true;
        }

        #endregion Private Methods

        #region Properties

        #region public

        /// <summary>
        ///     Gets whether the range values were reset.
        /// </summary>
        public bool RangeWasReset {
            get { return wasReset; }
        }

        public double ValueMin {
            get { return FromInt(ValueMinInt); }
        }

        public double ValueMax {
            // The max box can hold a value the slider cannot show after rounding, so the larger of
            // the two wins.
            get { return Math.Max(FromInt(ValueMaxInt), GetTextEditValue(textEditMax)); }
        }

        #endregion public

        #region private

        private double RangeMinReal {
            get { return FromInt(RangeMinInt); }
        }

        private double RangeMaxReal {
            get { return FromInt(RangeMaxInt); }
        }

        private double ValueMinReal {
            get { return FromInt(ValueMinInt); }
            // Any programmatic value change clears the reset flag, so ResetRange sets it only
            // after assigning the values.
            set {
                ValueMinInt = ToInt(value);
                wasReset = false;
            }
        }

        private double ValueMaxReal {
            get { return FromInt(ValueMaxInt); }
            set {
                ValueMaxInt = ToInt(value);
                wasReset = false;
            }
        }

        /// <summary>
        /// Gets or sets the range minimum.
        /// </summary>
        /// <value>The range minimum.</value>
        private int RangeMinInt {
            get { return rangeTrackBarControl.Properties.Minimum; }
            set { rangeTrackBarControl.Properties.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the range maximum.
        /// </summary>
        /// <value>The range maximum.</value>
        private int RangeMaxInt {
            get { return rangeTrackBarControl.Properties.Maximum; }
            set { rangeTrackBarControl.Properties.Maximum = value; }
        }

        /// <summary>
        /// Gets or sets the value minimum.
        /// </summary>
        /// <value>The value minimum.</value>
        private int ValueMinInt {
            get { return rangeTrackBarControl.Value.Minimum; }
            // The slider range is rebuilt from the new minimum and the current maximum, so only
            // one end changes at a time.
            set { rangeTrackBarControl.Value = new TrackBarRange(value, rangeTrackBarControl.Value.Maximum); }
        }

        /// <summary>
        /// Gets or sets the value maximum.
        /// </summary>
        /// <value>The value maximum.</value>
        private int ValueMaxInt {
            get { return rangeTrackBarControl.Value.Maximum; }
            set { rangeTrackBarControl.Value = new TrackBarRange(rangeTrackBarControl.Value.Minimum, value); }
        }

        #endregion private

        #region private static

        /// <summary>
        /// Adjust and correct the input range, so that the minimum- and maximum-values are swapped if necessary, and that the values differ
        /// from each other by at least the given minimum difference
        /// </summary>
        /// <param name="min">
        /// The mim.
        /// </param>
        /// <param name="max">
        /// The max.
        /// </param>
        /// <param name="minimumDifference">The minimum difference</param>
        /// <param name="adjustedMin">The adjusted min.</param>
        /// <param name="adjustedMax">The adjusted max.</param>
        private static void AdjustAndCorrectRange(double min, double max, double minimumDifference, out double adjustedMin, out double adjustedMax) {
            adjustedMin = Math.Min(min, max);
            adjustedMax = Math.Max(min, max);

            // If the ends are too close, they are spread evenly around their midpoint. For
            // example, 5 and 5 with difference 1 gives 4.5 and 5.5.
            if (Math.Abs(adjustedMin - adjustedMax) < minimumDifference) {
                var middle = 0.5*(adjustedMin + adjustedMax);
                adjustedMin = middle - minimumDifference*0.5d;
                adjustedMax = middle + minimumDifference*0.5d;
            }
        }

        #endregion privte static

        #endregion Properties

        #region Conversion

        private void SetRangeReal(double min, double max) {
            CalculateValuesPerTick(min, max);

            if (isIntegerRange) {
                tickOrigin = 0;
                // Integer ranges map one to one, so the bounds are cut to int directly.
                RangeMinInt = (int) min;
                RangeMaxInt = (int)max;
                return;
            }

            // Real ranges start at 0 on the slider. The origin is min rounded down to a whole
            // tick, and the top is rounded up so max is covered. For example, 3.7..12 with a tick
            // of 0.01 gives origin 3.7 and 830 ticks.
            tickOrigin = Math.Floor( min / valuesPerTick ) * valuesPerTick;
            RangeMinInt = 0;
            RangeMaxInt = (int)Math.Ceiling((max - tickOrigin) / valuesPerTick);
        }

        /// <summary>
        /// Calculates the values per tick for the given range.
        /// </summary>
        /// <param name="min">
        /// The min.
        /// </param>
        /// <param name="max">
        /// The max.
        /// </param>
        private void CalculateValuesPerTick(double min, double max) {
            if (isIntegerRange) {
                valuesPerTick = 1;
            } else {
                double delta = Math.Abs(max - min);
                // There are two decades fewer ticks than the range's order of magnitude. For
                // example, a width of 250 gives order 2 and 0.01 per tick, roughly 100 to 1000
                // ticks per span. A width of 0 makes Log10 return negative infinity.
                int order = (int)Math.Log10(delta);
                valuesPerTick = Math.Pow(10, order - 2);
            }
        }

        /// <summary>
        /// Converts an integer value of the range track bar control to its real value
        /// according to the tick origin and the values per tick.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        private double FromInt(int value) {
            if (isIntegerRange) {
                return value;
            }

            return value * valuesPerTick + tickOrigin;
        }

        /// <summary>
        /// Converts a float value to its corresponding integer by truncating its
        /// delta from the tick origin divided by the values per tick.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int ToInt(double value) {
            if (isIntegerRange) {
                return (int) value;
            }

            // Values are cut toward zero, so a value between ticks moves down to the lower tick
            // when converted.
            return (int) Math.Round((value - tickOrigin) / valuesPerTick, 9);
        }

        /// <summary>
        /// Gets the text edit value.
        /// </summary>
        /// <param name="edit">The text edit control.</param>
        /// <returns>The value in the text edit control.</returns>
        private double GetTextEditValue(TextEdit edit) {
            var objectValue = string.Empty;

            if ((edit != null) && (edit.EditValue != null)) {
                objectValue = edit.EditValue.ToString();
            }

            double value;
            // Text that does not parse, or an empty box, is read as 0.
            double.TryParse(objectValue, out value);

            return value;
        }

        #endregion Conversion
        #region Event Handlers
        private void TextEditMin_EditValueChanged(object sender, EventArgs e) {
            // The edit source is set while the slider is written, so its ValueChanged does not
            // write back into the box being typed in.
            if (editSource == EditSource.None) {
                editSource = EditSource.TextEdit;
                ValueMinInt = ToInt(GetTextEditValue(textEditMin));
                editSource = EditSource.None;
            }
        }

        private void TextEditMax_EditValueChanged(object sender, EventArgs e) {
            if (editSource == EditSource.None) {
                editSource = EditSource.TextEdit;
                ValueMaxInt = ToInt(GetTextEditValue(textEditMax));
                editSource = EditSource.None;
            }
        }

        private void RangeTrackBarControl_ValueChanged(object sender, EventArgs e) {
            if (editSource == EditSource.None) {
                // While the slider writes the boxes, their EditValueChanged handlers are skipped,
                // so the boxes are not rounded back into the slider.
                editSource = EditSource.TrackBar;
                textEditMin.EditValue = ValueMinReal;
                textEditMax.EditValue = ValueMaxReal;
                editSource = EditSource.None;
            }
        }

        private void RangeTrackBarControl_Properties_BeforeShowValueToolTip(object sender, TrackBarValueToolTipEventArgs e) {
            e.ShowArgs.ToolTip = Localizer.Format(() => Properties.Resources.RangeTrackBarTooltip_Format, ValueMinReal, ValueMaxReal);
        }

        #endregion Event Handlers
    }
}
