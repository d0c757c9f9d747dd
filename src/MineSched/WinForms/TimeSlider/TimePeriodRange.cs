/*
 * Tracks a selected span of periods from an ITimePeriodsSource, keeping both the clamped start and
 * end days and the TimePeriod objects they resolve to. Setting StartDay or EndDay clamps the date
 * through the source and, if it changed, resolves both days to periods together. RangeChanged is
 * raised only when that resolved pair of periods differs. The period-number properties turn
 * one-based numbers into clamped array indexes and go back through the day setters, so every
 * change takes the same path.
 */
namespace MineSched.WinForms.TimeSlider
{
    using System;
    using System.Linq;

    /// <summary>
    /// Class containing the start and end period of a selected period range
    ///  within a timeslider control.
    /// </summary>
    internal class TimePeriodRange
    {
        private readonly string name;
        private ITimePeriodsSource periods;
        private DateTime? startDay;
        private DateTime? endDay;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimePeriodRange"/> class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="periodsSource"></param>
        public TimePeriodRange(string name, ITimePeriodsSource periodsSource)
        {
            this.name = name;
            this.periods = periodsSource;
        }

        /// <summary>
        /// The event that is fired when the range has changed.
        /// </summary>
        public event EventHandler RangeChanged;

        /// <summary>
        /// Gets the name of the range.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets or sets the start day.
        /// </summary>
        public DateTime? StartDay
        {
            get
            {
                return this.startDay;
            }

            set
            {
                // The source clamps the value first, so the stored day and the comparison both use
                // the clamped date; a date that clamps to the current day does nothing.
                DateTime? limitedStartDay = this.periods.LimitDateToPeriods(value);
                if (this.startDay != limitedStartDay)
                {
                    this.startDay = limitedStartDay;
                    // Both days are resolved again together, so a start that moves past the end
                    // can pull the end period up to it in SetPeriodRange.
                    this.SetPeriodRange(this.StartDay, this.EndDay);
                }
            }
        }

        /// <summary>
        /// Gets or sets the end day.
        /// </summary>
        public DateTime? EndDay
        {
            get
            {
                return this.endDay;
            }

            set
            {
                DateTime? limitedEndDay = this.periods.LimitDateToPeriods(value);
                if (this.endDay != limitedEndDay)
                {
                    this.endDay = limitedEndDay;
                    this.SetPeriodRange(this.StartDay, this.EndDay);
                }
            }
        }

        /// <summary>
        /// Gets the start period contained within this range.
        /// </summary>
        public TimePeriod StartPeriod { get; internal set; }

        /// <summary>
        /// Gets the end period contained within this range.
        /// </summary>
        public TimePeriod EndPeriod { get; internal set; }

        internal int StartPeriodNumber
        {
            get
            {
                TimePeriod[] allPeriods = this.periods.TimePeriods ?? new TimePeriod[0];
                int startIndex = Array.IndexOf(allPeriods, this.StartPeriod);

                // IndexOf gives -1 when StartPeriod is null or not in the array, and the clamp
                // turns that into index 0, so the getter reports 1; on an empty array Max(0,
                // Min(-1, -1)) is also 0.
                startIndex = Math.Max(0, Math.Min(allPeriods.Length - 1, startIndex));
                return startIndex + 1;
            }

            set
            {
                TimePeriod[] allPeriods = this.periods.TimePeriods ?? new TimePeriod[0];
                int startIndex = value - 1;
                // With 5 periods, value 9 clamps to index 4 and value 0 to index 0; on an empty
                // array Min(-1, ...) yields -1, which the guard below skips.
                startIndex = Math.Min(allPeriods.Length - 1, Math.Max(0, startIndex));
                if (startIndex >= 0)
                {
                    this.StartDay = allPeriods[startIndex].Start;
                }
            }
        }

        internal int EndPeriodNumber
        {
            get
            {
                TimePeriod[] allPeriods = this.periods.TimePeriods ?? new TimePeriod[0];
                int endIndex = Array.IndexOf(allPeriods, this.EndPeriod);

                endIndex = Math.Max(0, Math.Min(allPeriods.Length - 1, endIndex));
                return endIndex + 1;
            }

            set
            {
                TimePeriod[] allPeriods = this.periods.TimePeriods ?? new TimePeriod[0];
                int endIndex = value - 1;
                endIndex = Math.Min(allPeriods.Length - 1, Math.Max(0, endIndex));
                if (endIndex >= 0)
                {
                    // The period's End is used, not its Start, because EndDay resolves through
                    // FindPeriodEndingNear.
                    this.EndDay = allPeriods[endIndex].End;
                }
            }
        }

        internal void SetPeriodRange(DateTime? start, DateTime? end)
        {
            // The source maps each day to a period; a null result falls back to the first or last
            // period in the overload below.
            this.SetPeriodRange(this.periods.FindPeriodStartingNear(start), this.periods.FindPeriodEndingNear(end));
        }

        internal void OnRangeChanged()
        {
            if (this.RangeChanged != null)
            {
                this.RangeChanged(this, System.EventArgs.Empty);
            }
        }

        private void SetPeriodRange(TimePeriod start, TimePeriod end)
        {
            // With no periods, StartPeriod and EndPeriod keep their old values and no event fires.
            if (this.periods.TimePeriods.Any())
            {
                start = start ?? this.periods.TimePeriods[0];
                end = end ?? this.periods.TimePeriods[this.periods.TimePeriods.Length - 1];

                // If the start period begins after the end period, the range collapses to the
                // start period; a start in period 6 with an end in period 3 selects only period 6.
                if (start.Start > end.Start)
                {
                    end = start;
                }

                // The comparison is by reference, so the event fires only when a different period
                // object is chosen.
                if (this.StartPeriod != start || this.EndPeriod != end)
                {
                    this.StartPeriod = start;
                    this.EndPeriod = end;
                    this.OnRangeChanged();
                }
            }
        }
    }
}
