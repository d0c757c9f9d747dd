/*
 * Validates a calendar's entries against the schedule's start date. Holidays that start or end
 * before that date produce warnings, and working times that do so produce errors. For each active
 * calendar, one problem context is built: its summary depends on the calendar type, and it lists
 * every mining or activity resource whose calendar list contains this calendar, so each problem
 * points at the affected resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class CalendarValidator : Validator<Calendar, CalendarValidator>
    {
        private static ProblemContext GetProblemContext(ScheduleDefinition schedule, Calendar calendar)
        {
            // Every branch below either replaces this empty summary or throws, so a calendar type
            // other than holiday or working fails with ArgumentException.
            var summary = FormattedString.Empty;
            if (calendar.Type == Calendar.CalendarType.Holiday)
            {
                summary = new FormattedString(() => ValidatorResources.HOLIDAY_CALENDAR_SUMMARY, calendar.Name);
            }
            else if (calendar.Type == Calendar.CalendarType.Working)
            {
                summary = new FormattedString(() => ValidatorResources.WORKING_TIMES_CALENDAR_SUMMARY, calendar.Name);
            }
            else
            {
                throw new ArgumentException(string.Format("Unknown calendar type: {0}", calendar.Type));
            }

            var scheduleContext = new MineSched.Exceptions.ScheduleContext();
            // |= keeps any category flags already set and adds the schedule category.
            scheduleContext.Categories |= MineSched.Exceptions.ScheduleContext.Category.Schedule;
            scheduleContext.Calendars.Add(calendar.Name);

            // Caution: iterating over each resource for every calendar
            // This will be slow for large schedules.
            var resources = schedule.MiningResources.Concat(schedule.ActivitySetup.Resources.Cast<Resource>());
            // Activity resources are cast to Resource so both lists can be concatenated and tested
            // with the same Contains check.
            foreach (var resource in resources)
            {
                if (resource.Calendars.Contains(calendar))
                {
                    scheduleContext.Resources.Add(resource.Name);
                }
            }

            return new ProblemContext(scheduleContext, calendar, summary);
        }

        public override IEnumerable<Problem> Validate(Calendar calendar)
        {
            if (calendar.Active)
            {
                // The context is built before the type checks, so an unknown calendar type throws
                // on first enumeration even if no entry would be reported.
                var context = GetProblemContext(Schedule, calendar);

                if (calendar.Type == Calendar.CalendarType.Holiday)
                {
                    foreach (var holiday in calendar.HolidayCalendar.Holidays)
                    {
                        // Null bounds are skipped. The comparison is strict, so a holiday starting
                        // exactly at the scheduling start date passes. A holiday lying wholly
                        // before that date gets two warnings, while one that spans it gets only
                        // the start warning.
                        if (holiday.Start != null && ((DateTime)holiday.Start) < Schedule.SchedulingStartDate)
                        {
                            yield return new Problem(context, Severity.Warning, () => ValidatorResources.HOLIDAY_START_DATE_BEFORE_SCHEDULE_START_DATE, (DateTime)holiday.Start, Schedule.SchedulingStartDate);
                        }

                        if (holiday.End != null && ((DateTime)holiday.End) < Schedule.SchedulingStartDate)
                        {
                            yield return new Problem(context, Severity.Warning, () => ValidatorResources.HOLIDAY_END_DATE_BEFORE_SCHEDULE_START_DATE, (DateTime)holiday.End, Schedule.SchedulingStartDate);
                        }
                    }
                }

                // Working times follow the same checks as holidays, but at Error severity.
                if (calendar.Type == Calendar.CalendarType.Working)
                {
                    foreach (var workingTime in calendar.WorkingCalendar.WorkingTimes)
                    {
                        if (workingTime.Start != null && ((DateTime)workingTime.Start) < Schedule.SchedulingStartDate)
                        {
                            yield return new Problem(context, Severity.Error, () => ValidatorResources.WORKING_TIME_START_DATE_BEFORE_SCHEDULE_START_DATE, (DateTime)workingTime.Start, Schedule.SchedulingStartDate);
                        }

                        if (workingTime.End != null && ((DateTime)workingTime.End) < Schedule.SchedulingStartDate)
                        {
                            yield return new Problem(context, Severity.Error, () => ValidatorResources.WORKING_TIME_END_DATE_BEFORE_SCHEDULE_START_DATE, (DateTime)workingTime.End, Schedule.SchedulingStartDate);
                        }
                    }
                }
            }
        }
    }
}
