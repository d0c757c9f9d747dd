/*
 * Loads and saves the time sheet of a schedule workbook: date formats, the scheduling start date,
 * repeating and one-off holidays, and the list of scheduling periods. ReadWorksheet_ms_time_5_0
 * reads fixed cells first. It then passes two-row column blocks to ReadColumns with a holiday
 * reader bound to one new global calendar, and three-column rows to ReadRows with ReadPeriods.
 * WriteWorksheet_ms_time_5_1 writes back the format cells, the start date and the periods through
 * WriteRows and WritePeriods. Each read callback returns true when it adds an item and false on a
 * blank or non-positive first value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MineSched.Model;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;
using SpreadsheetGear;

namespace MineSched.Logic.IO.ExcelWorkbook
{
    internal partial class WorkbookImportExport : IDisposable
    {
        /// <summary>
        /// Fills defaultSettings and schedule from fixed cells and blocks of the sheet. The start
        /// date is read before the holiday blocks because the monthly and yearly readers use
        /// schedule.SchedulingStartDate, the monthly one to place its day and the yearly and
        /// once-off ones as their fallback date.
        /// </summary>
        private void ReadWorksheet_ms_time_5_0(ScheduleDefinition schedule, DefaultSettings defaultSettings, IWorksheet worksheet)
        {
            defaultSettings.InputDateTimeFormat = GetStringValue(worksheet.Cells["C19"]);
            defaultSettings.CustomReportsDateTimeFormat = GetStringValue(worksheet.Cells["D19"]);
            defaultSettings.GraphicalOutputDateTimeFormat = GetStringValue(worksheet.Cells["E19"]);

            // DateTime.MinValue is the fallback passed to GetDateValue, and whatever this yields
            // becomes the default date for yearly and once-off holiday columns below.
            schedule.SchedulingStartDate = GetDateValue(GetStringValue(worksheet.Cells["C24"]),DateTime.MinValue);

            // One calendar collects the holidays from all four blocks, and the lambdas below
            // capture it, so it must exist before them. Each call adds another calendar to
            // schedule.Calendars and leaves any already there in place.
            var calendar = new Calendar()
            {
                Name = "Global",
                Active = true,
                Global = true,
                Type = Calendar.CalendarType.LegacyImported
            };

            // Each holiday block spans columns C to BB over two rows. Per column, the first value
            // is the day or date and the second is the duration in days, seen by the readers as
            // values[0] and values[1].
            ReadColumns(schedule, worksheet.Cells["C26:BB27"],
                (sched, values) => ReadWeeklyHolidays(sched, calendar.HolidayCalendar, values));

            ReadColumns(schedule, worksheet.Cells["C29:BB30"],
                (sched, values) => ReadMonthlyHolidays(sched, calendar.HolidayCalendar, values));

            ReadColumns(schedule, worksheet.Cells["C32:BB33"],
                (sched, values) => ReadYealyHolidays(sched, calendar.HolidayCalendar, values));

            ReadColumns(schedule, worksheet.Cells["C35:BB36"],
                (sched, values) => ReadOnceOffHolidays(sched, calendar.HolidayCalendar, values));

            schedule.Calendars.Add(calendar);

            // Period definitions are replaced, not merged: the list is emptied before the rows
            // from C39 down are read. Columns C, D and E give the period count, the unit name and
            // the unit count.
            schedule.PeriodDefinitions.Clear();
            ReadRows(schedule, worksheet.Cells["C39:E1048575"], ReadPeriods);
        }

        /// <summary>
        /// Writes the format cells, the start date and the period list into the sheet, and no
        /// holidays. The cell addresses used here are not the same as those
        /// ReadWorksheet_ms_time_5_0 reads.
        /// </summary>
        private void WriteWorksheet_ms_time_5_1(ScheduleDefinition schedule, DefaultSettings defaultSettings, IWorksheet worksheet)
        {
            // The input date format cell always receives the literal dd/mm/yyyy, whatever
            // defaultSettings.InputDateTimeFormat holds.
            worksheet.Cells["C21"].Value = SetStringValue("dd/mm/yyyy");
            worksheet.Cells["D21"].Value = SetStringValue(defaultSettings.CustomReportsDateTimeFormat);
            worksheet.Cells["E21"].Value = SetStringValue(defaultSettings.GraphicalOutputDateTimeFormat);

            worksheet.Cells["C26"].Value = SetDateValue(schedule.SchedulingStartDate);

            // WritePeriods fills one three-value row in the C44:E block for each
            // SchedulingPeriodDefinition, in list order.
            WriteRows<SchedulingPeriodDefinition>(schedule, schedule.PeriodDefinitions, worksheet.Cells["C44:E1048575"], WritePeriods);
        }

        /// <summary>
        /// Turns one row into a SchedulingPeriodDefinition and appends it to
        /// schedule.PeriodDefinitions. For example, the row 12, Months, 1 gives PeriodCount 12,
        /// TimeUnit Months and TimeUnitCount 1.
        /// </summary>
        private bool ReadPeriods(ScheduleDefinition schedule, object[] values)
        {
            // A count of 0 or less adds nothing and returns false, and so does the fallback 0
            // passed to GetIntValue.
            var c = GetIntValue(values[0],0);
            if (c > 0)
            {
                var unit = GetStringValue(values[1]);
                // The unit count falls back to 1 when GetIntValue cannot supply one.
                var unitCount = GetIntValue(values[2], 1);

                var period = new SchedulingPeriodDefinition()
                {
                    PeriodCount = c, 
                    TimeUnitCount = unitCount
                };
                // Each name is compared ignoring case under the current culture, so "HOURS" and
                // "hours" both match. A name that matches none of the five leaves TimeUnit as the
                // new SchedulingPeriodDefinition set it.
                if (unit.Equals("hours", StringComparison.CurrentCultureIgnoreCase)) period.TimeUnit = SchedulingPeriodDefinition.TimeUnitType.Hours;
                if (unit.Equals("weeks", StringComparison.CurrentCultureIgnoreCase)) period.TimeUnit = SchedulingPeriodDefinition.TimeUnitType.Weeks;
                if (unit.Equals("days", StringComparison.CurrentCultureIgnoreCase)) period.TimeUnit = SchedulingPeriodDefinition.TimeUnitType.Days;
                if (unit.Equals("months", StringComparison.CurrentCultureIgnoreCase)) period.TimeUnit = SchedulingPeriodDefinition.TimeUnitType.Months;
                if (unit.Equals("years", StringComparison.CurrentCultureIgnoreCase)) period.TimeUnit = SchedulingPeriodDefinition.TimeUnitType.Years;

                schedule.PeriodDefinitions.Add(period);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills values[0..2] with count, unit name and unit count, the order ReadPeriods expects,
        /// and always returns true. The lower-case names match the reader's comparisons, so a
        /// written row reads back to the same unit.
        /// </summary>
        private bool WritePeriods(ScheduleDefinition schedule, SchedulingPeriodDefinition d, object[] values)
        {
            values[0] = SetIntValue(d.PeriodCount);

            switch (d.TimeUnit)
            {
                case SchedulingPeriodDefinition.TimeUnitType.Days:
                    values[1] = "days";
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Weeks:
                    values[1] = "weeks";
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Months:
                    values[1] = "months";
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Years:
                    values[1] = "years";
                    break;
                case SchedulingPeriodDefinition.TimeUnitType.Hours:
                    values[1] = "hours";
                    break;
                // A TimeUnit outside the five listed cases is written as months, so it reads back
                // as Months.
                default:
                    values[1] = "months";
                    break;
            }

            values[2] = SetIntValue(d.TimeUnitCount);

            return true;
        }

        /// <summary>
        /// Adds a holiday that repeats every week (frequency 1/1 in weeks) on the day named in the
        /// first value. A blank first cell adds nothing and returns false. For example, a day name
        /// with 1.5 below it adds an item with DurationInDays 1.5 on that weekday.
        /// </summary>
        private bool ReadWeeklyHolidays(ScheduleDefinition schedule, HolidayCalendar cal, object[] values)
        {
            if (GetStringValue(values[0]) != "")
            {
                var day = GetDayOfWeekValue(GetStringValue(values[0]));
                // The duration is a decimal, so part days are kept, and it falls back to 1 day.
                var numHolidays = GetDecimalValue(values[1],1);

                cal.Holidays.Add(new HolidayItem()
                {
                    DurationInDays = numHolidays, 
                    DayForWeeklyHoliday = day,
                    FrequencyNumerator = 1,
                    FrequencyDenominator = 1,
                    FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Week
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a holiday that repeats every month on a day-of-month number, with a duration that
        /// falls back to 1 day. A blank first cell adds nothing and returns false.
        /// </summary>
        private bool ReadMonthlyHolidays(ScheduleDefinition schedule, HolidayCalendar cal, object[] values)
        {
            if (GetStringValue(values[0]) != "")
            {
                // The blank test above uses the string form of the same cell, and the day number
                // itself falls back to 1.
                var day = GetIntValue(values[0],1);
                var numHolidays = GetDecimalValue(values[1], 1);
                var dtStart = schedule.SchedulingStartDate;
                // A day past the end of the start month, such as 31 in a 30-day month, is
                // limited to the last day of that month. The value itself is not stored.
                var dtStartCurrent = new DateTime(dtStart.Year, schedule.SchedulingStartDate.Month, Math.Min(day, DateTime.DaysInMonth(dtStart.Year, schedule.SchedulingStartDate.Month)));
                cal.Holidays.Add(new HolidayItem()
                {
                    DurationInDays = numHolidays, 
                    DayForMonthlyHoliday = day,
                    FrequencyNumerator = 1,
                    FrequencyDenominator = 1,
                    FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Month
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a holiday that repeats every year (frequency 1/1 in years) on the date in the first
        /// value. A blank first cell adds nothing and returns false.
        /// </summary>
        private bool ReadYealyHolidays(ScheduleDefinition schedule, HolidayCalendar cal, object[] values)
        {
            if (GetStringValue(values[0]) != "")
            {
                // A cell GetDateValue cannot turn into a date falls back to the scheduling start
                // date read earlier.
                var day = GetDateValue(values[0], schedule.SchedulingStartDate);
                var numHolidays = GetDecimalValue(values[1], 1);
                cal.Holidays.Add(new HolidayItem()
                {
                    DurationInDays = numHolidays, 
                    DateForAnnualHoliday = day,
                    FrequencyNumerator = 1,
                    FrequencyDenominator = 1,
                    FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Year
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a holiday on the date in the first value, with the start date as fallback and a
        /// duration that falls back to 1 day. The date goes in the same DateForAnnualHoliday field
        /// the yearly reader uses, and only FrequencyUnit Day tells this item apart from a yearly
        /// one.
        /// </summary>
        private bool ReadOnceOffHolidays(ScheduleDefinition schedule, HolidayCalendar cal, object[] values)
        {
            if (GetStringValue(values[0]) != "")
            {
                var day = GetDateValue(values[0], schedule.SchedulingStartDate);
                var numHolidays = GetDecimalValue(values[1], 1);
                cal.Holidays.Add(new HolidayItem()
                {
                    DurationInDays = numHolidays, 
                    DateForAnnualHoliday = day,
                    FrequencyNumerator = 1,
                    FrequencyDenominator = 1,
                    FrequencyUnit = RepeatingDateDefinition.FrequencyUnitEnum.Day
                });
                return true;
            }
            return false;
        }

        // Fixed colours only below here.

        #region HOOPS colours

        public static readonly Dictionary<string, Color> HoopsColors =
            new Dictionary<string, Color>(StringComparer.InvariantCultureIgnoreCase)
                {
                    { "apricot", Color.FromArgb(255, 194, 166) },
                    { "aquamarine", Color.FromArgb(0, 242, 214) },
                    { "bittersweet", Color.FromArgb(207, 10, 0) },
                    { "black", Color.FromArgb(0, 0, 0) },
                    { "blue", Color.FromArgb(0, 0, 255) },
                    { "blue green", Color.FromArgb(0, 181, 168) },
                    { "blue grey", Color.FromArgb(41, 117, 166) },
                    { "blue violet", Color.FromArgb(25, 0, 64) },
                    { "brick red", Color.FromArgb(163, 3, 0) },
                    { "brown", Color.FromArgb(51, 8, 0) },
                    { "burnt orange", Color.FromArgb(181, 79, 0) },
                    { "burnt sienna", Color.FromArgb(143, 25, 13) },
                    { "cadet blue", Color.FromArgb(79, 79, 143) },
                    { "cerulean", Color.FromArgb(0, 82, 102) },
                    { "copper", Color.FromArgb(133, 54, 0) },
                    { "cornflower", Color.FromArgb(107, 107, 255) },
                    { "cyan", Color.FromArgb(0, 255, 255) },
                    { "dandelion", Color.FromArgb(230, 191, 0) },
                    { "forest green", Color.FromArgb(0, 92, 23) },
                    { "fuchsia", Color.FromArgb(166, 0, 102) },
                    { "gold", Color.FromArgb(173, 94, 0) },
                    { "goldenrod", Color.FromArgb(255, 92, 0) },
                    { "green", Color.FromArgb(0, 255, 0) },
                    { "green blue", Color.FromArgb(0, 148, 204) },
                    { "green yellow", Color.FromArgb(230, 255, 0) },
                    { "grey", Color.FromArgb(128, 128, 128) },
                    { "indian red", Color.FromArgb(128, 0, 0) },
                    { "jungle green", Color.FromArgb(0, 166, 102) },
                    { "lavender", Color.FromArgb(255, 143, 199) },
                    { "lemon yellow", Color.FromArgb(255, 219, 10) },
                    { "magenta", Color.FromArgb(255, 0, 156) },
                    { "mahogany", Color.FromArgb(135, 0, 0) },
                    { "maize", Color.FromArgb(255, 171, 0) },
                    { "maroon", Color.FromArgb(128, 0, 59) },
                    { "melon", Color.FromArgb(245, 94, 77) },
                    { "midnight blue", Color.FromArgb(0, 0, 92) },
                    { "mulberry", Color.FromArgb(194, 0, 120) },
                    { "navy blue", Color.FromArgb(0, 0, 122) },
                    { "olive green", Color.FromArgb(125, 125, 0) },
                    { "orange", Color.FromArgb(255, 31, 0) },
                    { "orange red", Color.FromArgb(191, 8, 0) },
                    { "orange yellow", Color.FromArgb(255, 128, 0) },
                    { "orchid", Color.FromArgb(242, 56, 207) },
                    { "peach", Color.FromArgb(255, 163, 125) },
                    { "periwinkle", Color.FromArgb(173, 191, 255) },
                    { "pine green", Color.FromArgb(0, 92, 69) },
                    { "pink", Color.FromArgb(255, 89, 133) },
                    { "plum", Color.FromArgb(138, 0, 112) },
                    { "purple", Color.FromArgb(23, 0, 31) },
                    { "raw sienna", Color.FromArgb(148, 56, 3) },
                    { "raw umber", Color.FromArgb(82, 38, 0) },
                    { "red", Color.FromArgb(255, 0, 0) },
                    { "red orange", Color.FromArgb(255, 10, 0) },
                    { "red violet", Color.FromArgb(158, 0, 140) },
                    { "royal purple", Color.FromArgb(64, 0, 102) },
                    { "salmon", Color.FromArgb(255, 125, 94) },
                    { "sea green", Color.FromArgb(41, 255, 41) },
                    { "sepia", Color.FromArgb(41, 8, 0) },
                    { "silver", Color.FromArgb(184, 184, 184) },
                    { "sky blue", Color.FromArgb(112, 217, 255) },
                    { "spring green", Color.FromArgb(189, 255, 66) },
                    { "strawberry", Color.FromArgb(204, 0, 51) },
                    { "tan", Color.FromArgb(181, 41, 0) },
                    { "tangerine", Color.FromArgb(255, 102, 0) },
                    { "teal", Color.FromArgb(0, 102, 82) },
                    { "teal blue", Color.FromArgb(0, 102, 82) },
                    { "thistle", Color.FromArgb(209, 10, 168) },
                    { "turquoise blue", Color.FromArgb(0, 143, 163) },
                    { "violet red", Color.FromArgb(163, 0, 64) },
                    { "white", Color.FromArgb(255, 255, 255) },
                    { "yellow", Color.FromArgb(255, 255, 0) },
                    { "yellow green", Color.FromArgb(125, 255, 0) },
                    { "yellow orange", Color.FromArgb(255, 59, 0) }
                };

        #endregion HOOPS colours

        /// <summary>
        /// A GeologicalModelSource that has no state and an empty Summary, and Clone returns a
        /// fresh instance of it.
        /// </summary>
        private class DummyHeadingSource : GeologicalModelSource
        {
            public override string Summary
            {
                get { return string.Empty; }
            }

            public override object Clone()
            {
                return new DummyHeadingSource();
            }
        }

        /// <summary>
        /// Groups a resource ItemFilter with an optional quantity and the name of its unit.
        /// SingleRoundQuantity is nullable, so it can be absent.
        /// </summary>
        private struct HeadingParameterData
        {
            public ItemFilter Resources;
            public decimal? SingleRoundQuantity;
            public string SingleRoundUnit;
        }
    }
}
