/*
 * Builds the time available for scheduling an item over a schedule window from its own calendars
 * and the global ones. GetDays expands each working-time definition into days, using the step from
 * GetAdderForFrequency, and the resulting ranges go into one TimeLine. Holiday definitions are
 * expanded the same way into a second TimeLine, and the result is the first with the second
 * excluded. A holiday that overlaps earlier holidays keeps its full length: the overlapped
 * duration is pushed into the next free gaps. Max and Min treat a missing date as no bound, so
 * open-ended definitions are clipped only by the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.Logic.ScheduleEngineConverter
{
    internal class Calendars
    {
        /// <summary>
        /// Any exception while expanding a calendar is rethrown as CalendarConversionException
        /// naming both the calendar and the item, so a failure can be traced to one calendar.
        /// </summary>
        internal static TimeLine CalculateActualWorkingTimes(
            IHasCalendars hasCalendars, DateTime scheduleStart, DateTime scheduleEnd, IEnumerable<Calendar> globalCalendars)
        {
            var availablity = new TimeLine();
            // Distinct drops a calendar that is both on the item and in the global list, so its
            // times are not added twice. The query is deferred and runs again for the holiday
            // loop.
            var allCalendars =
                from Calendar c in (hasCalendars.Calendars.Concat(globalCalendars).Distinct())
                where c.Active select c;

            foreach (Calendar cal in allCalendars)
            {
                try
                {
                    foreach (var work in cal.WorkingCalendar.WorkingTimes)
                    {
                        AddWorkingTimes(scheduleStart, scheduleEnd, availablity, work);
                    }
                }
                catch (Exception ex)
                {
                    throw new CalendarConversionException(ex, cal, () => "Error in converting calendar {0} for {1}", cal.Name, hasCalendars.Name);
                }
            }
            // With no working-time definitions at all, the whole window counts as working time
            // before holidays are taken out.
            if (!availablity.Ranges.Any())
            {
                availablity.Add(scheduleStart, scheduleEnd);
            }
            var unavailability = new TimeLine();
            foreach (Calendar cal in allCalendars)
            {
                try
                {
                    // Holidays of all calendars share one timeline with overlaps added, so two
                    // calendars each with a one-day holiday on the same date take two days of time
                    // in total, not one.
                    AddHolidayTimes(
                    scheduleStart, 
                    scheduleEnd, 
                    cal, 
                    unavailability, 
                    HolidayBehaviour.OverlappingHolidaysAreAdded);
                }
                catch(Exception ex )
                {
                    throw new CalendarConversionException(ex,cal, ()=>"Error in converting calendar {0} for {1}",cal.Name,hasCalendars.Name);
                }
                
                }

            return availablity.Exclude(unavailability);
        }

        private static void AddHolidayTimes(DateTime scheduleStart, DateTime scheduleEnd, Calendar cal, TimeLine holidayTimeline, HolidayBehaviour overlappingBehaviour)
        {
            foreach (var hol in cal.HolidayCalendar.Holidays)
            {
                AddHolidayTimes(scheduleStart, scheduleEnd,holidayTimeline,hol,overlappingBehaviour);
            }
        }

        /// <summary>
        /// Selects whether a holiday overlapping those already in the timeline is just added as it
        /// is (Lost), or has its overlapped duration moved into later free time (Added).
        /// </summary>
        internal enum HolidayBehaviour
        {
            OverlappingHolidaysAreLost,
            OverlappingHolidaysAreAdded
        }
        internal static void AddHolidayTimes(DateTime overallStart, DateTime overallEnd, TimeLine timeline, HolidayItem hol, HolidayBehaviour overlappingBehaviour)
        {
            if (overlappingBehaviour==HolidayBehaviour.OverlappingHolidaysAreAdded)
            {
                AddHolidayTimesAddOverlaps(overallStart, overallEnd, timeline, hol);

            }
            else
            {
                AddHolidayTimesIgnoreOverlaps(overallStart, overallEnd, timeline, hol);
            }
        }

        private static void AddHolidayTimesIgnoreOverlaps(DateTime overallStart, DateTime overallEnd, TimeLine timeline, HolidayItem hol)
        {
            // Weekly holidays start counting from the first matching weekday. A once-only holiday
            // starts at its own date, and GetDays yields just that date if it lies inside the
            // window and the definition's bounds.
            if (hol.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Week)
            {
                overallStart = MoveForwardToDayOfWeek(overallStart, hol.DayForWeeklyHoliday);
            }
            else if (hol.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Once)
            {
                overallStart = hol.DateForAnnualHoliday;
            }


            foreach (DateTime thisDay in GetDays(overallStart, overallEnd, hol))
            {

                DateTime holidayDate;
                if (hol.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Year)
                {
                    // Throws for 29 February in a non-leap year.
                    holidayDate = new DateTime(thisDay.Year, hol.DateForAnnualHoliday.Month, hol.DateForAnnualHoliday.Day);
                }
                else if (hol.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Month)
                {
                    // The monthly day is capped at the month's length, e.g. day 31 in February
                    // 2023 gives 28 February.
                    holidayDate = new DateTime(thisDay.Year, thisDay.Month,
                        Math.Min(hol.DayForMonthlyHoliday, DateTime.DaysInMonth(thisDay.Year, thisDay.Month)));
                }
                else if (hol.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Week)
                {
                    // The day from GetDays is not on the weekday when the definition's own start
                    // is later than the window start, so it is moved forward again.
                    holidayDate = MoveForwardToDayOfWeek(thisDay, hol.DayForWeeklyHoliday);
                }
                else
                {
                    holidayDate = thisDay;
                }
                // Each occurrence lasts DurationInDays from midnight of the holiday date, e.g. 1.5
                // ends at noon the next day.
                timeline.Add(holidayDate, holidayDate.AddDays((double)hol.DurationInDays));
            }
        }

        /// <summary>
        /// Builds this holiday's occurrences in a separate timeline so the part already covered by
        /// earlier holidays can be measured before the two are unioned.
        /// </summary>
        private static void AddHolidayTimesAddOverlaps(DateTime overallStart, DateTime overallEnd, TimeLine timeline, HolidayItem hol)
        {
            if (timeline.IsEmpty)
            {
                AddHolidayTimesIgnoreOverlaps(
                    overallStart, overallEnd, timeline, hol);
                return;
            }
            
            var newHolidays = new TimeLine();
            AddHolidayTimesIgnoreOverlaps(
                    overallStart, overallEnd, newHolidays, hol);
            TimeLine overlap = TimeLine.Intersect(timeline, newHolidays);
            timeline.UnionWith(newHolidays);


            // Each overlapped range is added again as new time after its start. Example: an
            // existing holiday 1–3 Jan and a new one 2–4 Jan overlap for one day. The union covers
            // 1–4 Jan, and that day is then placed in the first free gap starting on or after 2
            // Jan.
            foreach (var overlappingHoliday in overlap.Ranges)
            {
                AddNonOverlappingRange(
                    timeline, 
                    overlappingHoliday.First, 
                    overlappingHoliday.Second);
            }
            
        }

        /// <summary>
        /// Claims end minus start of time in the timeline's free gaps that start at or after start,
        /// filling whole gaps in order until the duration is used up. For example, 2 days with gaps
        /// of 1 and 3 days fills the first gap and 1 day of the second.
        /// </summary>
        private static void AddNonOverlappingRange(TimeLine timeline, DateTime start, DateTime end)
        {
            if (timeline.IsEmpty)
            {
                timeline.Add(start, end);
                return;
            }

            var durationRequiredInRanges = end - start;
            while (durationRequiredInRanges > TimeSpan.Zero)
            {
                // First throws InvalidOperationException when no free gap starts at or after
                // start, and the caller wraps that in CalendarConversionException.
                var empty = timeline.EmptyRanges.SkipWhile(empt => empt.First < start).First();
                var emptyDuration = empty.Second - empty.First;
                if (emptyDuration < durationRequiredInRanges)
                {
                    timeline.Add(empty.First, empty.Second);
                    durationRequiredInRanges = durationRequiredInRanges - emptyDuration;
                }
                else
                {
                    timeline.Add(empty.First, empty.First + durationRequiredInRanges);
                    durationRequiredInRanges = TimeSpan.Zero;
                }
                

            }
        }

        /// <summary>
        /// Returns the date unchanged when it already falls on dayOfWeek; otherwise it steps
        /// forward at most six days.
        /// </summary>
        private static DateTime MoveForwardToDayOfWeek(DateTime dateTime, DayOfWeek dayOfWeek)
        {
            while(dateTime.DayOfWeek!= dayOfWeek)
            {
                dateTime = dateTime.AddDays(1);
            }
            return dateTime;

        }

        /// <summary>
        /// Adds one range per day yielded by GetDays, running from the start time of day to the end
        /// time and clipped to the window.
        /// </summary>
        internal static void AddWorkingTimes(DateTime overallStart, DateTime overallEnd, TimeLine timeline, WorkingTimeDefinition work)
        {
            // Only the time-of-day parts are used. A missing start means midnight and a missing
            // end means 24:00, so with neither set the range is the whole day.
            TimeSpan startOfDay = (work.StartTime == null ? new TimeSpan(0, 0, 0) : work.StartTime.Value.TimeOfDay);
            TimeSpan endOfDay = (work.EndTime == null ? new TimeSpan(24, 0, 0) : work.EndTime.Value.TimeOfDay);
            // An end before the start is a shift across midnight: 22:00 to 06:00 becomes 22:00 to
            // 30:00, ending at 06:00 the next day.
            if (endOfDay < startOfDay)
                endOfDay = endOfDay.Add(TimeSpan.FromHours(24));
            foreach (DateTime thisDay in GetDays(overallStart, overallEnd, work))
            {
                DateTime start = Max(thisDay + startOfDay, overallStart);
                DateTime end = Min(thisDay + endOfDay, overallEnd);
                timeline.Add(start, end);
            }
        }

        /// <summary>
        /// Yields the dates on which a repeating definition occurs inside both its own bounds and
        /// the window. Dates come in blocks: FrequencyNumerator consecutive units are yielded, then
        /// FrequencyDenominator minus FrequencyNumerator units are skipped. For example, Day with 5
        /// and 7 yields five days, skips two, and repeats.
        /// </summary>
        internal static IEnumerable<DateTime> GetDays(DateTime overallStart, DateTime overallEnd, RepeatingDateDefinition work)
        {
            DateTime start = Max(work.Start, overallStart);
            var end = Min(work.End, overallEnd);
            Func<DateTime, int, DateTime> adder = GetAdderForFrequency(work);
            // Counting starts at midnight of the later start, so each step lands on a calendar-day
            // boundary.
            DateTime currentDate = start.Date;
            while (currentDate < end)
            {
                for (int i = 0; i < work.FrequencyNumerator; i++)
                {
                    // This check also drops dates that are stepped past end in the middle of a
                    // block.
                    if (currentDate >= overallStart && currentDate <= overallEnd && currentDate < end)
                    {
                        yield return currentDate;
                    }
                    currentDate = adder(currentDate, 1);
                }
                currentDate = adder(currentDate, work.FrequencyDenominator - work.FrequencyNumerator);
            }
        }

        /// <summary>
        /// Chooses the step for the definition's unit. Any unit not tested here, such as Week,
        /// steps by seven days.
        /// </summary>
        private static Func<DateTime, int, DateTime> GetAdderForFrequency(RepeatingDateDefinition work)
        {
            if (work.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Day)
                return (date, qty) => date.AddDays(qty); 
            
            if (work.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Month)
                return (date, qty) => date.AddMonths(qty); 
            
            if (work.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Once)
                return (date, qty) => DateTime.MaxValue; //so that only one day per repeating date definition

            if (work.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Year)
                return (date, qty) => date.AddYears(qty); 

            return (date, qty) => date.AddDays(7 * qty); 
        }


        /// <summary>
        /// A missing date is ignored, and with both missing the result is DateTime.MaxValue.
        /// </summary>
        private static DateTime Max(DateTime? date1, DateTime? date2)
        {
            if (!date1.HasValue && date2.HasValue)
            {
                return date2.Value;
            }
            if (date1.HasValue && !date2.HasValue)
            {
                return date1.Value;
            }
            if (!date1.HasValue && !date2.HasValue)
            {
                return DateTime.MaxValue;
            }
            return date1.Value > date2.Value ? date1.Value : date2.Value;
        }
        /// <summary>
        /// Uses the same null handling as Max, so two missing bounds give DateTime.MaxValue and the
        /// range stays open-ended.
        /// </summary>
        private static DateTime Min(DateTime? date1, DateTime? date2)
        {
            if (!date1.HasValue && date2.HasValue)
            {
                return date2.Value;
            }
            if (date1.HasValue && !date2.HasValue)
            {
                return date1.Value;
            }
            if (!date1.HasValue && !date2.HasValue)
            {
                return DateTime.MaxValue;
            }
            return date1.Value < date2.Value ? date1.Value : date2.Value;
        }
    }
}
