using System;
using System.Drawing;

namespace MineSched.WinForms.TimeSlider
{
    /// <summary>
    /// A single instance of a time period.
    /// </summary>
    public class TimePeriod
    {
        private DateTime _Start;

        /// <summary>
        /// The number is fixed at construction, while start and duration can change.
        /// </summary>
        private readonly int number;

        private Color _Color;

        private Color _TabColor;

        private Duration _Duration;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimePeriod" /> class.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="s">The s.</param>
        /// <param name="d">The d.</param>
        public TimePeriod(int number, DateTime s, Duration d)
        {
            this.number = number;
            this._Start = s;
            this._Duration = d;
            this._Color = Color.Black;
            // Tabs default to transparent until a colour is assigned.
            this._TabColor = Color.Transparent;
        }

        /// <summary>
        /// Gets the Index Number of the period
        /// </summary>
        public int Number
        {
            get
            {
                return this.number;
            }
        }

        /// <summary>
        /// Gets or sets the start date of the period
        /// </summary>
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
        /// Gets or sets the duration of the period
        /// </summary>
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
        /// Gets or sets the color to draw single periods.
        /// </summary>
        /// <value>The color.</value>
        public Color Color
        {
            get
            {
                return this._Color;
            }

            set
            {
                this._Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of tabs for periods.
        /// </summary>
        /// <value>The color of the tab.</value>
        /// <remarks>
        /// This is updated with the <see cref="Duration"/> of a period.
        /// The assumption is that as the duration of time increases, the size and color of tab marker contrast increases.
        /// </remarks>
        public Color TabColor
        {
            get
            {
                return this._TabColor;
            }

            set
            {
                this._TabColor = value;
            }
        }

        /// <summary>
        /// Gets the end date of the period
        /// </summary>
        public DateTime End
        {
            get
            {
                // End is recomputed on each read, so changing Start or Duration moves it;
                // month-based durations give uneven lengths.
                return this.Start + this.Duration;
            }
        }

        internal bool Contains(DateTime dateTime)
        {
            // Half-open range: a date equal to End belongs to the next period, not this one.
            return dateTime >= Start && dateTime < End;
        }
    }
}
