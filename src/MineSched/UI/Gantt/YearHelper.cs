/*
 * Splits a date range into calendar-year segments labeled with the four-digit year. Segments start
 * at 1 January of the range's start year and stop once a segment would start at or after the range
 * end.
 */
using System;
using System.Collections.Generic;

namespace MineSched.UI.Gantt {
    internal class YearHelper : ITimelineHelper {

        System.DateTime start;
        System.DateTime end;

        public YearHelper(DateRange range) {
            this.start = new DateTime(range.Start.Year, 1, 1);
            this.end = range.End;
        }

        public IEnumerable<TimelineSegment> Segments {
            get {
                System.DateTime end;
                for(System.DateTime start = this.start;start < this.end;start = end) {
                    end = start.AddYears(1);
                    // The last segment can extend past the range end, since every segment is a
                    // whole year.
                    yield return new TimelineSegment(start, end, start.ToString("yyyy"));
                }
            }
        }
    }
}
