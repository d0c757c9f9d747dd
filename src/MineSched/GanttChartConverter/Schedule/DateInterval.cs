/*
 * An immutable span of time, built either from a start and a duration or from a start and an end;
 * both constructors set all three fields, so the fields agree with each other. Equality compares
 * only the start and end dates.
 */
using System;
using System.Globalization;

namespace MineSched.GanttChartConverter.Schedule
{
    public struct DateInterval : IEquatable<DateInterval>
    {
        public readonly DateTime StartDate;
        public readonly DateTime EndDate;
        public readonly TimeSpan Duration;

        public DateInterval(DateTime startDate, TimeSpan duration)
        {
            StartDate = startDate;
            Duration = duration;
            EndDate = startDate + duration;
        }

        public DateInterval(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            // For example, 08:00 to 16:00 gives an eight-hour Duration, and an end before the
            // start gives a negative one.
            Duration = endDate - startDate;
            EndDate = endDate;
        }

        public bool Equals(DateInterval other)
        {
            return other.StartDate == StartDate && other.EndDate == EndDate;
        }

        public override string ToString()
        {
            // Dates are written in the invariant culture and the duration in days, so a
            // twelve-hour interval prints as 0.5.
            return String.Format(
                "From: {0}, To: {1} (Duration: {2} days)",
                StartDate.ToString(CultureInfo.InvariantCulture),
                EndDate.ToString(CultureInfo.InvariantCulture),
                Duration.TotalDays
                );
        }
    }
}
