/*
 * Turns period definitions into numbered timeline segments. Each definition yields Count
 * back-to-back segments of its Duration, starting at its Start, and the numbering runs on across
 * all definitions.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.WinForms.TimeSlider;

namespace MineSched.UI.Gantt {
    internal class PeriodHelper : ITimelineHelper {
        TimePeriodDefinition[] periods;
        DateRange range;

        public PeriodHelper(DateRange range, IEnumerable<TimePeriodDefinition> periods) {
            this.range = range;
            this.periods = periods != null ? periods.ToArray() : null;
        }

        public IEnumerable<TimelineSegment> Segments {
            get {
                // With no definitions, the whole range becomes one placeholder segment.
                if(periods == null || periods.Length == 0) {
                    yield return new TimelineSegment(range.Start, range.End, "No Periods Defined");
                    yield break;
                }
                int periodNumber = 1;
                foreach(TimePeriodDefinition period in periods) {
                    var date = period.Start;
                    for(int i = 0;i < period.Count;i++) {
                        var end = date + period.Duration;
                        // Segments that end at or before the range start are skipped but still use
                        // up a number, so each label stays tied to its position. If the first two
                        // periods end early, the first segment shown is Period 3.
                        if(end > range.Start)
                            yield return new TimelineSegment(date, end, string.Format("Period {0}", periodNumber));
                        date = end;
                        periodNumber++;
                    }
                }
            }
        }
    }

}
