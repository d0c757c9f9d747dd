/*
 * Adapts a Microsoft Project COM calendar to ICalendar. Reads walk the calendar's Years, Months
 * and Days, or its WeekDays collection, keep only the shift slots whose Start and Finish are
 * strings, and parse those into time-of-day Shift values. Writes first validate the shifts, then
 * format each time with the current culture's short time pattern and pass it to
 * Application.BaseCalendarEditDays, which addresses the calendar by Name. Holidays are written in
 * chunks of at most one month. Each chunk is split into a partial first day, a run of whole middle
 * days and a partial last day.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using Microsoft.Office.Interop.MSProject;
using MSProject = Microsoft.Office.Interop.MSProject;
using Shift = MineSched.GanttChartConverter.GanttChart.Shift;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;

#pragma warning disable 693
namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    /// <summary>
    /// Wraps one COM calendar object. Two wrappers are equal when their calendars share the same
    /// Guid.
    /// </summary>
    public class MSProjectCalendar : ICalendar, IEquatable<ICalendar>
    {
        /// <summary>
        /// Every read goes through this object. Every write goes through its Application,
        /// identified by this calendar's Name.
        /// </summary>
        private readonly MSProject.Calendar calendar;

        public MSProjectCalendar(MSProject.Calendar calendar)
        {
            this.calendar = calendar;
        }
        
        /// <summary>
        /// Returns true only when other is also an MSProjectCalendar. Any other ICalendar
        /// implementation compares unequal, even if it has the same name.
        /// </summary>
        public bool Equals(ICalendar other)
        {
            var cal = other as MSProjectCalendar;
            return cal != null && calendar.Guid.Equals(cal.calendar.Guid);
        }

        /// <summary>
        /// Name is also the first argument of every BaseCalendarEditDays call here, so renaming
        /// changes which calendar later edits target.
        /// </summary>
        public string Name
        {
            get { return calendar.Name; }
            set { calendar.Name = value; }
        }

        public Shift[] GetSpecificShifts(DateTime date)
        {
            // Produces one Shift per used slot, in slot order. A day with no used slots yields an
            // empty array.
            IEnumerable<Shift> shifts = GetValidShifts(date).Select(ConvertShift);
            return shifts.ToArray();
        }

        /// <summary>
        /// Any stops at the first used slot, so a day is a holiday exactly when none of its five
        /// slots has string Start and Finish values.
        /// </summary>
        public bool IsHoliday(DateTime date)
        {
            var validShifts = GetValidShifts(date);
            return !validShifts.Any();
        }

        /// <summary>
        /// The time of day of date is dropped and the end is exclusive. For example, a 45-day
        /// holiday becomes a one-month chunk followed by a chunk holding the remaining days.
        /// </summary>
        public void SetHoliday(DateTime date, int daysDuration)
        {
            // Zero or negative durations are rejected before any calendar edit is made.
            if (daysDuration <= 0)
                throw new ArgumentException("Duration of holiday must be at least 1 day in length");
            var startDate = date.Date;
            var endDate   = startDate.AddDays(daysDuration);
            for (var d = startDate; d < endDate; )
            {
                // Each chunk is capped at one calendar month, and the last chunk is cut at endDate
                // so the total never runs past the requested days.
                var _endDate = d.AddMonths(1);
                if (_endDate > endDate) _endDate = endDate;
                // Chunk boundaries here are always midnights, so inside the helper the first day
                // spans 00:00 to 24:00 and the partial-last-day edit is skipped.
                TrySetNonWorkingDaysWithBaseCalendarEditDays(d, _endDate);
                d = _endDate;
            }
        }

        public Shift[] GetWeeklyShifts(DayOfWeek dayOfWeek)
        {
            // The WeekDays collection is indexed by the Project weekday value, not by the .NET
            // DayOfWeek number.
            WeekDay day = calendar.WeekDays[ConvertDayOfWeek(dayOfWeek)];

            // A weekday has five fixed slots, and unused ones are filtered out by IsValidShift.
            var shiftObjects = new[]
                               {
                                   day.Shift1,
                                   day.Shift2,
                                   day.Shift3,
                                   day.Shift4,
                                   day.Shift5,
                               }.Where(IsValidShift);

            IEnumerable<Shift> shifts = shiftObjects.Select(ConvertShift);

            return shifts.ToArray();
        }

        /// <summary>
        /// Only the start-before-end rule is checked; there is no overlap check because a single
        /// shift is written.
        /// </summary>
        public void SetWeeklyShift(DayOfWeek dayOfWeek, Shift shift)
        {
            ValidateShift(shift);

            // The dates are left missing and the weekday argument is supplied, so the edit applies
            // to that weekday rather than to a date. The working flag is true, and only the first
            // shift pair is passed.
            calendar.Application.BaseCalendarEditDays(
                Name,
                Type.Missing,
                Type.Missing,
                ConvertDayOfWeek(dayOfWeek),
                true,
                FormatTimeOfDay(shift.StartTime), 
                FormatTimeOfDay(shift.EndTime),
                Type.Missing, Type.Missing,
                Type.Missing, Type.Missing,
                Type.Missing, Type.Missing,
                Type.Missing, Type.Missing,
                Type.Missing
            );
        }

        /// <summary>
        /// The ToDate argument is left missing, so each edit applies to the single day
        /// actualStartDate. Shifts are written in the caller's order; ValidateShifts sorts only its
        /// own copy.
        /// </summary>
        public void SetSpecificShifts(DateTime startDate, IEnumerable<Shift> shifts)
        {
            // Drops the time of day. ValidateShifts still receives the raw startDate, which it
            // uses only in its exception.
            var actualStartDate = startDate.Date;
            Shift[] shifts_array = shifts.ToArray();
            ValidateShifts(startDate, shifts_array);
            Application application = calendar.Application;
            // ValidateShifts runs first but loops zero times on an empty array, so this check is
            // what rejects an empty list.
            if (shifts_array.Length == 0)
            {
                throw new ArgumentException("Must have at least one shift");
            }
            if (shifts_array.Length == 1)
            {
                var shift1Start = shifts_array[0].StartTime;
                var shift1End   = shifts_array[0].EndTime;
                application.BaseCalendarEditDays(
                    Name,
                    actualStartDate,
                    Type.Missing,
                    Type.Missing,
                    true,
                    FormatTimeOfDay(shift1Start), 
                    FormatTimeOfDay(shift1End),
                    Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing,
                    Type.Missing
                );
                return;
            }
            if (shifts_array.Length == 2)
            {
                var shift1Start = shifts_array[0].StartTime;
                var shift1End   = shifts_array[0].EndTime;
                var shift2Start = shifts_array[1].StartTime;
                var shift2End   = shifts_array[1].EndTime;
                application.BaseCalendarEditDays(
                    Name,
                    actualStartDate,
                    Type.Missing,
                    Type.Missing,
                    true,
                    FormatTimeOfDay(shift1Start), 
                    FormatTimeOfDay(shift1End),
                    FormatTimeOfDay(shift2Start), 
                    FormatTimeOfDay(shift2End),
                    Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing,
                    Type.Missing
                );
                return;
            }
            if (shifts_array.Length == 3)
            {
                var shift1Start = shifts_array[0].StartTime;
                var shift1End   = shifts_array[0].EndTime;
                var shift2Start = shifts_array[1].StartTime;
                var shift2End   = shifts_array[1].EndTime;
                var shift3Start = shifts_array[2].StartTime;
                var shift3End   = shifts_array[2].EndTime;
                application.BaseCalendarEditDays(
                    Name,
                    actualStartDate,
                    Type.Missing,
                    Type.Missing,
                    true,
                    FormatTimeOfDay(shift1Start), 
                    FormatTimeOfDay(shift1End),
                    FormatTimeOfDay(shift2Start), 
                    FormatTimeOfDay(shift2End),
                    FormatTimeOfDay(shift3Start), 
                    FormatTimeOfDay(shift3End),
                    Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing,
                    Type.Missing
                );
                return;
            }
            // From four shifts on, the argument slot between shift three's end and shift four's
            // start is passed Type.Missing. Shift four's pair therefore sits one position later
            // than simple pairing would suggest.
            if (shifts_array.Length == 4)
            {
                var shift1Start = shifts_array[0].StartTime;
                var shift1End   = shifts_array[0].EndTime;
                var shift2Start = shifts_array[1].StartTime;
                var shift2End   = shifts_array[1].EndTime;
                var shift3Start = shifts_array[2].StartTime;
                var shift3End   = shifts_array[2].EndTime;
                var shift4Start = shifts_array[3].StartTime;
                var shift4End   = shifts_array[3].EndTime;
                application.BaseCalendarEditDays(
                    Name,
                    actualStartDate,
                    Type.Missing,
                    Type.Missing,
                    true,
                    FormatTimeOfDay(shift1Start), 
                    FormatTimeOfDay(shift1End),
                    FormatTimeOfDay(shift2Start), 
                    FormatTimeOfDay(shift2End),
                    FormatTimeOfDay(shift3Start), 
                    FormatTimeOfDay(shift3End),
                    Type.Missing,
                    FormatTimeOfDay(shift4Start), 
                    FormatTimeOfDay(shift4End),
                    Type.Missing,
                    Type.Missing
                );
                return;
            }
            if (shifts_array.Length == 5)
            {
                var shift1Start = shifts_array[0].StartTime;
                var shift1End   = shifts_array[0].EndTime;
                var shift2Start = shifts_array[1].StartTime;
                var shift2End   = shifts_array[1].EndTime;
                var shift3Start = shifts_array[2].StartTime;
                var shift3End   = shifts_array[2].EndTime;
                var shift4Start = shifts_array[3].StartTime;
                var shift4End   = shifts_array[3].EndTime;
                var shift5Start = shifts_array[4].StartTime;
                var shift5End   = shifts_array[4].EndTime;
                application.BaseCalendarEditDays(
                    Name,
                    actualStartDate,
                    Type.Missing,
                    Type.Missing,
                    true,
                    FormatTimeOfDay(shift1Start), 
                    FormatTimeOfDay(shift1End),
                    FormatTimeOfDay(shift2Start), 
                    FormatTimeOfDay(shift2End),
                    FormatTimeOfDay(shift3Start), 
                    FormatTimeOfDay(shift3End),
                    Type.Missing,
                    FormatTimeOfDay(shift4Start), 
                    FormatTimeOfDay(shift4End),
                    FormatTimeOfDay(shift5Start), 
                    FormatTimeOfDay(shift5End)
                );
                return;
            }
            // This is reached only with six or more shifts. Validation has already run, so an
            // overlapping list of six throws the overlap exception instead.
            throw new MSProjectException("Microsoft Project only supports up to 5 shifts in a single day");
        }

        public void Delete()
        {
            calendar.Delete();
        }

        /// <summary>
        /// Years is indexed by year number, Months by month number 1 to 12, and Days by day of
        /// month. The five slots are read immediately, but the Where filter runs lazily when
        /// enumerated.
        /// </summary>
        private IEnumerable<MSProject.Shift> GetValidShifts(DateTime date)
        {
            Year year = calendar.Years[date.Year];
            Month month = year.Months[date.Month];
            Day day = month.Days[date.Day];
            
            var shifts = new[]
            {
                day.Shift1, 
                day.Shift2, 
                day.Shift3, 
                day.Shift4, 
                day.Shift5,
            };

            return shifts.Where(IsValidShift);
        }

        /// <summary>
        /// A span of exactly 24 hours is allowed because only TotalDays above 1 is rejected. It
        /// becomes the next day's midnight, of which only the time text is sent.
        /// </summary>
        private static string FormatTimeOfDay(TimeSpan time)
        {
            if (time.Seconds > 0)
            {
                throw new MSProjectException("Time of day can only be in hours and minutes");
            }
            if (time.TotalDays > 1)
            {
                throw new MSProjectException("Time of day can not exceed 24 hours");
            }

            // The current thread culture's short time pattern decides the text. For example, 7
            // hours 30 minutes gives "07:30" under an HH:mm pattern and a different string under
            // other cultures.
            return DateTime.Today.Add(time).ToString(Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern);
        }

        /// <summary>
        /// Maps one to one. The default branch is reached only for values outside the seven defined
        /// DayOfWeek members.
        /// </summary>
        private static PjWeekday ConvertDayOfWeek(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return PjWeekday.pjSunday;
                case DayOfWeek.Monday:
                    return PjWeekday.pjMonday;
                case DayOfWeek.Tuesday:
                    return PjWeekday.pjTuesday;
                case DayOfWeek.Wednesday:
                    return PjWeekday.pjWednesday;
                case DayOfWeek.Thursday:
                    return PjWeekday.pjThursday;
                case DayOfWeek.Friday:
                    return PjWeekday.pjFriday;
                case DayOfWeek.Saturday:
                    return PjWeekday.pjSaturday;
                default:
                    throw new MSProjectException("Unknown day of the week");
            }
        }

        /// <summary>
        /// Parses the Start and Finish strings with the current culture and keeps only their time
        /// of day. Because start and finish are dynamic, TimeOfDay is resolved at run time.
        /// </summary>
        private static Shift ConvertShift(MSProject.Shift shift)
        {
            dynamic start = DateTime.Parse(shift.Start);
            dynamic finish = DateTime.Parse(shift.Finish);
            return new Shift(start.TimeOfDay, finish.TimeOfDay);
        }

        /// <summary>
        /// A slot counts as used only when both Start and Finish are strings; any other value drops
        /// the slot from reads.
        /// </summary>
        private static bool IsValidShift(MSProject.Shift shift)
        {
            return shift.Start is string && shift.Finish is string;
        }

        /// <summary>
        /// Marks the time from startDate to endDate as non-working in up to three edits: the rest
        /// of the first day, the whole days between, and the start of the last day. For example,
        /// midnight of day D to midnight of D+31 gives D from 00:00 to 24:00, then D+1 through
        /// D+30. The last-day edit is skipped, so 31 days are covered.
        /// </summary>
        private void TrySetNonWorkingDaysWithBaseCalendarEditDays(DateTime startDate, DateTime endDate)
        {
            DateTime actualStart = startDate.Date.AddDays(1);
            DateTime actualEnd   = endDate.Date;
            // The first day runs to the end of the day unless both ends fall on the same date.
            TimeSpan actualEndTimeOfDay = new TimeSpan(24, 0, 0);
            // When both ends fall on the same date, the single edit covers the span from the start
            // time to endDate's time of day.
            if (startDate.Date == endDate.Date)
            {
                actualEndTimeOfDay = endDate.TimeOfDay;
            }
            calendar.Application.BaseCalendarEditDays(
                Name,
                startDate.Date,
                Type.Missing,
                Type.Missing,
                false,
                FormatTimeOfDay(startDate.TimeOfDay), 
                FormatTimeOfDay(actualEndTimeOfDay),
                Type.Missing, Type.Missing,
                Type.Missing, Type.Missing,
                Type.Missing, Type.Missing,
                Type.Missing, Type.Missing,
                Type.Missing
            );
            // Counts the whole days from the day after startDate up to, but not including,
            // endDate's date. Zero or fewer means no middle days.
            TimeSpan daysDifference = actualEnd - actualStart;
            int days = (int) daysDifference.TotalDays;
            if (days > 0)
            {
                try
                {
                    // ToDate is inclusive, hence actualEnd minus one day.
                    calendar.Application.BaseCalendarEditDays(
                        Name,
                        actualStart,
                        actualEnd.AddDays(-1),
                        Type.Missing,
                        false,
                        Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing
                    );
                }
                catch (COMException)
                {
                    // If the range edit raises a COM error, the same days are marked one at a time
                    // instead, with one call per date.
                    var date = actualStart;
                    for (int day = 0; day < days; ++day)
                    {
                        calendar.Application.BaseCalendarEditDays(
                            Name,
                            date,
                            Type.Missing,
                            Type.Missing,
                            false,
                            Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing,
                            Type.Missing
                        );
                        date = date.AddDays(1);
                    }
                }
            }
            // The last partial day is needed only when endDate has a time past midnight. Midnight
            // ends are already covered by the middle-day range.
            if (startDate.Date != endDate.Date)
            {
                if (endDate.TimeOfDay.TotalHours > 0)
                {
                    calendar.Application.BaseCalendarEditDays(
                        Name,
                        endDate.Date,
                        Type.Missing,
                        Type.Missing,
                        false,
                        FormatTimeOfDay(new TimeSpan(0, 0, 0)),
                        FormatTimeOfDay(endDate.TimeOfDay),
                        Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing
                    );
                }
            }
        }

        /// <summary>
        /// Equal start and end times pass; only a start later than the end is rejected.
        /// </summary>
        private void ValidateShift(Shift shift)
        {
            if (shift.StartTime > shift.EndTime)
            {
                throw new MSProjectInvalidShiftStartAndEndTimeException(this, shift);
            }
        }

        /// <summary>
        /// Sorts by start time and compares each shift with the one before it. Touching shifts,
        /// where one ends exactly when the next starts, are allowed.
        /// </summary>
        private void ValidateShifts(DateTime date, Shift[] shifts)
        {
            // Shift is a value type, hence the nullable wrapper to mark that no previous shift has
            // been seen yet.
            Shift? previousShift = null;
            foreach (var shift in shifts.OrderBy(s => s.StartTime))
            {
                ValidateShift(shift);

                if (previousShift != null)
                {
                    var endingShift = previousShift.Value;
                    // If the earlier shift reports IsEndingAtMidnight, any later shift with a
                    // positive Duration is rejected as overlapping, even when the times do not
                    // cross.
                    if (endingShift.EndTime > shift.StartTime || (endingShift.IsEndingAtMidnight && shift.Duration.TotalDays > 0))
                    {
                        throw new MSProjectOverlappingShiftsException(this, date, shifts);
                    }
                }

                previousShift = shift;
            }
        }
    }
    #pragma warning restore 693
}
