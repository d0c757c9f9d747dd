/*
 * Lays a list of scheduling period definitions end to end on a timeline, starting at a given
 * moment. MakeDefinitions walks the input in order and feeds each result's End in as the next
 * start. MakeDefinition maps the period's time unit onto a Duration unit and builds one definition
 * from it.
 */
using System;

using MineSched.Model;
using MineSched.WinForms.TimeSlider;

namespace MineSched.UI {
    public static class TimePeriodHelper {
        public static TimePeriodDefinition[] MakeDefinitions( DateTime start, SchedulingPeriodDefinition[] defs ) {
            // An empty input array gives an empty result.
            var result = new TimePeriodDefinition[defs.Length];
            for(int i = 0; i < defs.Length; i++) {
                result[i] = MakeDefinition(start, defs[i]);
                // Chaining the end to the next start leaves no gaps, so reordering the input moves
                // every later period.
                start = result[i].End;
            }
            return result;
        }

        private static TimePeriodDefinition MakeDefinition( DateTime start, SchedulingPeriodDefinition src ) {
            Duration.UnitType unit;
            switch(src.TimeUnit) {
                case SchedulingPeriodDefinition.TimeUnitType.Years:
                    unit = Duration.UnitType.Years;
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Months:
                    unit = Duration.UnitType.Months;
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Days:
                    unit = Duration.UnitType.Days;
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Weeks:
                    unit = Duration.UnitType.Weeks;
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Hours:
                    unit = Duration.UnitType.Hours;
                    break;
                // Any time unit not listed above falls back to days rather than failing.
                default:
                    unit = Duration.UnitType.Days;
                    break;
            }
            return new TimePeriodDefinition(start, new Duration(unit, src.TimeUnitCount), src.PeriodCount);
        }
    }
}
