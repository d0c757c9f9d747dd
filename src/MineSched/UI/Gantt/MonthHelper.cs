/*
 * Splits a date range into calendar-month segments labeled with the year-month pattern. Segments
 * continue while a segment's start is before the range end, so the last one may run past it.
 */
using System;
using System.Collections.Generic;

namespace MineSched.UI.Gantt {
    internal class MonthHelper : ITimelineHelper {

        System.DateTime start;
        System.DateTime end;

        public MonthHelper(DateRange range) {
            // Snapping to day 1 means a range starting mid-month gets a first segment that begins
            // on the first of that month.
            this.start = new DateTime(range.Start.Year, range.Start.Month, 1);
            this.end = range.End;
        }

        public IEnumerable<TimelineSegment> Segments {
            get {
                System.DateTime end;
                for (System.DateTime start = this.start; start < this.end; start = end) {
                    end = start.AddMonths(1);
                    yield return new TimelineSegment(start, end, start.ToString("Y"));
                }
            }
        }
    }
}
