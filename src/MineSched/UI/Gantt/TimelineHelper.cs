/*
 * Splits a DateRange into consecutive timeline segments, either whole weeks starting on Monday or
 * single days. Each helper moves the start of the range back to a boundary, then lazily yields
 * segments until the next one would start at or after the range end. The last segment can
 * therefore run past the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MineSched.UI.Gantt
{
    internal struct TimelineSegment
    {
        public readonly DateRange Range;
        public readonly string Caption;

        public TimelineSegment(DateTime start, DateTime end, string caption)
        {
            Range = new DateRange(start, end);
            Caption = caption;
        }
    }

    class WeekHelper : ITimelineHelper
    {
        internal static readonly DayOfWeek StartOfWeek = DayOfWeek.Monday;
        private DateTime start;
        private DateTime end;

        public WeekHelper(DateRange range)
        {
            start = GetStartDate(range.Start);
            end = range.End;
        }

        /// <summary>
        /// Drops the time of day and steps back to Monday. A Thursday at 14:30 becomes the Monday
        /// of that week at 00:00, and a Monday keeps its own date.
        /// </summary>
        private static DateTime GetStartDate(DateTime start)
        {
            start = start.Date;
            while (start.DayOfWeek != StartOfWeek)
            {
                start = start.AddDays(-1);
            }
            return start;
        }

        public IEnumerable<TimelineSegment> Segments
        {
            get
            {
                // A range from Monday to the Wednesday of the following week gives two seven-day
                // segments. Each caption is the segment's start date in the current culture's
                // short date format. A start at or after the end gives no segments.
                for (var i = start; i < end; )
                {
                    var next = i.AddDays(7);
                    yield return new TimelineSegment(i, next, i.ToShortDateString());
                    i = next;
                }
            }
        }
    }

    class DayHelper : ITimelineHelper
    {
        private DateTime start;
        private DateTime end;

        public DayHelper(DateRange range)
        {
            // The start is cut to midnight but the end is not, so a range ending at 10:00 still
            // gets a segment for that whole day.
            start = range.Start.Date;
            end = range.End;
        }

        public IEnumerable<TimelineSegment> Segments
        {
            get
            {
                for (var i = start; i < end; )
                {
                    var next = i.AddDays(1);
                    // The caption is the first letter of the invariant abbreviated day name.
                    // Monday gives "M", while Tuesday and Thursday both give "T".
                    yield return new TimelineSegment(i, next, i.ToString("ddd", CultureInfo.InvariantCulture).Substring(0, 1));
                    i = next;
                }
            }
        }
    }
}
