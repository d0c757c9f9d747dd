namespace MineSched.WinForms.TimeSlider
{
    using System;

    /// <summary>
    /// The time period bin which represents a contiguous list of similarly sized periods within a timeslider.
    /// </summary>
    public class TimePeriodDefinition
    {
        private DateTime _Start;

        private Duration _Duration;

        private int _Count;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimePeriodDefinition" /> class.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="d">The d.</param>
        /// <param name="c">The c.</param>
        public TimePeriodDefinition(DateTime s, Duration d, int c)
        {
            this._Start = s;
            this._Duration = d;
            this._Count = c;
        }

        /// <summary>
        /// Gets or sets the start date of the series of periods.
        /// </summary>
        /// <value>The start.</value>
        public DateTime Start
        {
            get
            {
                return this._Start;
            }

            set
            {
                this._Start = value;
            }
        }

        /// <summary>
        /// Gets or sets the duration of an individual period in this series of periods.
        /// </summary>
        /// <value>The duration.</value>
        public Duration Duration
        {
            get
            {
                return this._Duration;
            }

            set
            {
                this._Duration = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of periods in this series.
        /// </summary>
        public int Count
        {
            get
            {
                return this._Count;
            }

            set
            {
                this._Count = value;
            }
        }

        /// <summary>
        /// Gets the duration of the entire set of periods.  Comprised of number of periods multiplied by the individual duration.
        /// </summary>
        public Duration TotalDuration
        {
            get
            {
                // E.g. 4 * (Weeks, 1) gives (Weeks, 4); the unit of a single period is kept.
                return this.Count * this.Duration;
            }
        }

        /// <summary>
        /// Gets the End date of the series of periods
        /// </summary>
        public DateTime End
        {
            get
            {
                // The whole span is added in one step from Start, e.g. 3 one-month periods from 31
                // Jan use a single AddMonths(3), giving 30 Apr.
                return this.Start + this.TotalDuration;
            }
        }

        internal bool Contains(DateTime dateTime)
        {
            // Half-open like a single period: End itself is outside this series.
            return dateTime >= Start && dateTime < End;
        }
    }
}
