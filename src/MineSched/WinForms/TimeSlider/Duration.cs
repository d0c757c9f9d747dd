using System;

namespace MineSched.WinForms.TimeSlider
{
    using MineSched.Util.Localization;

    /// <summary>Information about a length (direction, number of units)</summary>
    public struct Duration
    {
        /// <summary>
        /// The units of time that are used to describe a period in time.
        /// </summary>
        [EnumVariation("Singular", "Plural")]
        public enum UnitType
        {
            /// <summary>The length is defined in years.</summary>
            Years,

            /// <summary>The length is defined in months.</summary>
            Months,

            /// <summary>The length is defined in weeks.</summary>
            Weeks,

            /// <summary>The length is defined in days.</summary>
            Days,

            /// <summary>The length is defined in hours.</summary>
            Hours,

            /// <summary>The length is defined in minutes.</summary>
            Minutes,

            /// <summary>The length is defined in seconds.</summary>
            Seconds,
        }

        /// <summary> The units of length associated with the amount belows.</summary>
        public UnitType Unit;

        /// <summary> A count of the units above.</summary>
        public int Amount;

        /// <summary>Initializes a new instance of the <see cref="Duration" /> struct.</summary>
        /// <param name="u">The unit.</param>
        /// <param name="d">The amount.</param>
        public Duration(UnitType u, int d)
        {
            this.Unit = u;
            this.Amount = d;
        }

        /// <summary>Adds the specified duration to the given date</summary>
        /// <param name="lhs">A datetime</param>
        /// <param name="rhs">the duration to add</param>
        /// <returns>the new shifted datetime</returns>
        public static DateTime operator +(DateTime lhs, Duration rhs)
        {
            // Months and years use calendar arithmetic, so lengths vary; AddMonths clamps to the
            // month end, e.g. 31 Jan plus 1 month gives 28 or 29 Feb.
            switch (rhs.Unit)
            {
                case UnitType.Years:
                    return lhs.AddYears(rhs.Amount);
                case UnitType.Months:
                    return lhs.AddMonths(rhs.Amount);
                // A week is treated as exactly 7 days.
                case UnitType.Weeks:
                    return lhs.AddDays(7 * rhs.Amount);
                case UnitType.Days:
                    return lhs.AddDays(rhs.Amount);
                case UnitType.Hours:
                    return lhs.AddHours(rhs.Amount);
                case UnitType.Minutes:
                    return lhs.AddMinutes(rhs.Amount);
                case UnitType.Seconds:
                    return lhs.AddSeconds(rhs.Amount);
                // An unrecognised unit leaves the date unchanged.
                default:
                    return lhs;
            }
        }

        /// <summary>Multiply the given (positive) number by the duration.</summary>
        /// <param name="lhs">The numeric value</param>
        /// <param name="rhs">The base duration</param>
        /// <returns>The newly calculated duration.</returns>
        public static Duration operator *(int lhs, Duration rhs)
        {
            // The unit is kept and only the amount scales, e.g. 3 * (Days, 2) gives (Days, 6); a
            // negative factor makes a backward duration.
            return new Duration(rhs.Unit, rhs.Amount * lhs);
        }
    }
}
