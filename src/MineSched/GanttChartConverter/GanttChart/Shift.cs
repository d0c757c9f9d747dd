using System;

namespace MineSched.GanttChartConverter.GanttChart
{
    /// <summary>
    /// Holds a daily working window as a start time and an end time of day, which calendars use for
    /// weekly and date-specific shifts. An end time at midnight is stored as 24:00, so a shift that
    /// ends at midnight has a positive length, and a start and end both at midnight mean a full
    /// day.
    /// </summary>
    public struct Shift : IEquatable<Shift>
    {
        public readonly TimeSpan StartTime;
        public readonly TimeSpan EndTime;
        public TimeSpan Duration
        {
            get
            {
                // This branch covers a start stored as 24:00 with an end of 24:00, where the
                // subtraction would give zero; it returns a full day instead.
                if (Is24Hours)
                {
                    return new TimeSpan(24, 0, 0);
                }
                return EndTime - StartTime;
            }
        }

        public static readonly Shift AllDay = new Shift(default(TimeSpan), default(TimeSpan));
        public static readonly Shift NineToFive = new Shift(new TimeSpan(0, 9, 0, 0), new TimeSpan(0, 17, 0, 0));

        public Shift(TimeSpan startTime, TimeSpan endTime)
        {
            // Exactly one day passes this check, so 24:00 is accepted as either bound.
            if (startTime.TotalDays > 1 || endTime.TotalDays > 1)
            {
                throw new ArgumentException("Start and end times for shift must not exceed a day");
            }
            StartTime = startTime;
            // For example, 22:00 to 00:00 is stored as 22:00 to 24:00, so Duration is 2 hours
            // rather than minus 22.
            EndTime = IsMidnight(endTime) ? new TimeSpan(24, 0, 0) : endTime;
        }

        public bool Is24Hours
        {
            get { return IsStartingAtMidnight && IsEndingAtMidnight; }
        }

        public bool IsStartingAtMidnight
        {
            get { return IsMidnight(StartTime); }
        }

        public bool IsEndingAtMidnight
        {
            get { return IsMidnight(EndTime);  }
        }

        public bool Equals(Shift other)
        {
            // The comparison uses the stored times, so an end given as 0:00 equals one given as
            // 24:00.
            return other.StartTime == StartTime
                && other.EndTime == EndTime;
        }

        public override string ToString()
        {
            return string.Format(
                "From: {0}, To: {1} (Duration: {2} hours)",
                StartTime.ToString(),
                EndTime.ToString(),
                Duration.TotalHours
                );
        }

        private static bool IsMidnight(TimeSpan timeOfDay)
        {
            // The match is exact, so a time such as 24:00:01 does not count as midnight.
            return timeOfDay.TotalHours == 0 || timeOfDay.TotalHours == 24;
        }
    }
}
