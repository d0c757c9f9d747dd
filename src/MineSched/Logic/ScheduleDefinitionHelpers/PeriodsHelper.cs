/*
 * Turns period definitions into a numbered run of back-to-back periods and answers questions about
 * that run. GetPeriods is the core: it walks the definitions in order and yields each period
 * lazily, starting where the previous one ended. The start, end and date lookups enumerate that
 * run again on every call and clamp to its first or last period instead of failing.
 * InitPeriodDatesAndResultsRange calls ComputePeriods and sets a default results range on the
 * scenario's dashboard settings that covers every defined period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Results.Types;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
	public static class PeriodsHelper
	{
		/// <summary>
		/// Periods out of range are clamped by GetPeriod, so period 0 gives the first start and a
		/// number past the end gives the last start.
		/// </summary>
		public static DateTime GetPeriodStart(this IEnumerable<SchedulingPeriodDefinition> defs, DateTime start, int period)
		{
			return defs.GetPeriod(start, period).StartDate;
		}

		public static DateTime GetPeriodStart(this ScheduleDefinition schedule, int period)
		{
			return schedule.PeriodDefinitions.GetPeriodStart(schedule.SchedulingStartDate, period);
		}

		/// <summary>
		/// The end is exclusive: it equals the start of the next period.
		/// </summary>
		public static DateTime GetPeriodEnd(this IEnumerable<SchedulingPeriodDefinition> defs, DateTime start, int period)
		{
			return defs.GetPeriod(start, period).EndDate;
		}

		public static DateTime GetPeriodEnd(this ScheduleDefinition schedule, int period)
		{
			return schedule.PeriodDefinitions.GetPeriodEnd(schedule.SchedulingStartDate, period);
		}

		/// <summary>
		/// Returns the first period whose end is later than date, so a date exactly on a boundary
		/// belongs to the later period. A date before start maps to period 1.
		/// </summary>
		public static int GetPeriodForDate(this IEnumerable<SchedulingPeriodDefinition> defs, DateTime start, DateTime date)
		{
			// ComputePeriods is called before the periods are enumerated.
			SchedulingPeriodDefinition.ComputePeriods(defs, start);
			var periods = defs.GetPeriods(start).ToArray();
			foreach (var period in periods)
			{
				// For example, with three monthly periods, a date two and a half months after
				// start is not before the first two ends, so it returns 3.
				if (date < period.EndDate)
				{
					return period.Number;
				}
			}

			// Not within any specified periods, so pin it to the end.  Should not ever be negative, but safer than crashing
			return periods[periods.Length - 1].Number;
		}

		/// <summary>
		/// Does nothing when there are no period definitions.
		/// </summary>
		public static void InitPeriodDatesAndResultsRange(this Scenario scenario)
		{
			var periodDefs = scenario.ScheduleDefinition.PeriodDefinitions;
			if (periodDefs.Any())
			{
				SchedulingPeriodDefinition.ComputePeriods(periodDefs, scenario.ScheduleDefinition.SchedulingStartDate);
				// Both bounds must be unset (zero or below) before the default is applied, so a
				// range with one bound set is left alone.
				if (scenario.DashboardSettings.ResultsStartPeriod <= 0 && scenario.DashboardSettings.ResultsEndPeriod <= 0)
				{
					// Only set the default results period range if it doesn't already have one set (it will have been preloaded from user config).
					scenario.DashboardSettings.SetResultsPeriodRange(1, periodDefs.Sum(p => p.PeriodCount));
				}
			}
		}

		/// <summary>
		/// Converts the 1-based period number to an array index and clamps it to the ends of the
		/// run. With no definitions it builds a one-month period numbered 1 from start.
		/// </summary>
		private static Period GetPeriod(this IEnumerable<SchedulingPeriodDefinition> defs, DateTime start, int period)
		{
			var periods = defs.GetPeriods(start).ToArray();
			if (periods.Length == 0)
			{
				return new Period(1, start, start.AddMonths(1));
			}
			var index = period - 1;
			return (index < 0) ? periods[0] : ((index >= periods.Length) ? periods[periods.Length - 1] : periods[index]);
		}

		/// <summary>
		/// Weeks are added as 7 days per unit. An unrecognised unit returns start unchanged, which
		/// gives a zero-length period in GetPeriods.
		/// </summary>
		public static DateTime AddDuration(DateTime start, SchedulingPeriodDefinition.TimeUnitType timeUnitType, int count)
		{
			switch (timeUnitType)
			{
				case SchedulingPeriodDefinition.TimeUnitType.Days:
					return start.AddDays(count);
				case SchedulingPeriodDefinition.TimeUnitType.Hours:
					return start.AddHours(count);
				case SchedulingPeriodDefinition.TimeUnitType.Months:
					return start.AddMonths(count);
				case SchedulingPeriodDefinition.TimeUnitType.Weeks:
					return start.AddDays(7 * count);
				case SchedulingPeriodDefinition.TimeUnitType.Years:
					return start.AddYears(count);
				default:
					return start;
			}
		}

		public static IEnumerable<Period> GetPeriods(this ScheduleDefinition schedule)
		{
			return schedule.PeriodDefinitions.GetPeriods(schedule.SchedulingStartDate);
		}

		/// <summary>
		/// Each definition adds PeriodCount periods of TimeUnitCount units each. Numbering carries
		/// on across definitions, so 3 one-month periods followed by 2 one-year periods are
		/// numbered 1 to 5. The last two each span a year, starting three months after start.
		/// </summary>
		public static IEnumerable<Period> GetPeriods(this IEnumerable<SchedulingPeriodDefinition> defs, DateTime start)
		{
			var currentPeriodNumber = 1;
			foreach (var def in defs)
			{
				for (var i = 0; i < def.PeriodCount; ++i)
				{
					var nextStart = PeriodsHelper.AddDuration(start, def.TimeUnit, def.TimeUnitCount);
					yield return new Period(currentPeriodNumber, start, nextStart);
					// Moving start forward is what chains the periods end to start.
					start = nextStart;
					++currentPeriodNumber;
				}
			}
		}
	}
}
