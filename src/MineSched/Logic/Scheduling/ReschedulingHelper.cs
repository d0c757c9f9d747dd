/*
 * Works out the earliest date from which a schedule must be recomputed, by comparing the current
 * scenario with a copy saved after the previous run. SavePreviousScenario writes that copy, and
 * FindEarliestChange reads it back and compares the two schedule definitions and development
 * setups. The comparison is built as a fluent chain: Member, Sequence and SequenceByDate register
 * closures on a DateObjectComparer, and each closure yields LabelledDateTime.MaxValue when nothing
 * differs or a labelled date when something does. DateComparer keeps these comparers and only
 * evaluates them in Test, which returns the minimum, never earlier than the schedule start. The
 * result is also capped at the start of the first period that has no results yet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.IO;
using MineSched.Results.Types;
using MineSched.Util;
using MineSched.Util.MemberComparers;
using MineSched.Logic.ScheduleDefinitionHelpers;

namespace MineSched.Logic.Scheduling
{
	public static class ReschedulingHelper
	{
		/// <summary>
		/// SavePreviousScenario and LoadPreviousScenario both pass this value, so it must stay
		/// identical on both sides for the saved copy to be read back.
		/// </summary>
		public static readonly string RescheduleScenarioPassword = "RESCHEDULE_SCENARIO_PASSWORD";

		/// <summary>
		/// Pairs a rule with the date it resolves to, so rules can be grouped and ordered by date
		/// in Compare.
		/// </summary>
		private struct FixedDate<BaseType>
		{
			public readonly BaseType Base;
			public readonly LabelledDateTime Date;

			public FixedDate(BaseType obj, LabelledDateTime date)
			{
				this.Base = obj;
				this.Date = date;
			}
		}

		/// <summary>
		/// Collects one deferred comparison per Compare call and evaluates them all in Test. The
		/// whole fluent chain on each returned comparer must be set up before Test is called,
		/// because the closures only run then.
		/// </summary>
		private class DateComparer
		{
			private LabelledDateTime start;

			/// <summary>
			/// Each entry evaluates one root comparer and clamps the result to start.
			/// </summary>
			private List<Func<LabelledDateTime>> comparers = new List<Func<LabelledDateTime>>();

			public DateComparer(LabelledDateTime start)
			{
				this.start = start;
			}

			public ReschedulingHelper.DateObjectComparer<T> Compare<T>(T x, T y)
			{
				ReschedulingHelper.DateObjectComparer<T> result = new ReschedulingHelper.DateObjectComparer<T>(this.start);
				// The closure captures result, so comparisons added to it after this method
				// returns are still included when Test runs.
				this.comparers.Add(() => ReschedulingHelper.EarliestButNoEarlierThan(result.Evaluate(x, y), this.start));
				return result;
			}

			public LabelledDateTime Test()
			{
				// Starts at MaxValue, so with no comparers, or no differences, the answer is
				// MaxValue, meaning nothing changed.
				LabelledDateTime labelledDateTime = LabelledDateTime.MaxValue;
				foreach (Func<LabelledDateTime> funcs in this.comparers)
				{
					labelledDateTime = ReschedulingHelper.Min(labelledDateTime, funcs());
				}
				return labelledDateTime;
			}
		}

		/// <summary>
		/// Carries the schedule start down to nested comparers, so every Member and Sequence can
		/// report it when a difference cannot be pinned to a later date.
		/// </summary>
		private class DateObjectComparer<T> : GenericComparer<T, LabelledDateTime>
		{
			public readonly LabelledDateTime EarliestDate;

			public DateObjectComparer(LabelledDateTime earliestDate) : base()
			{
				this.EarliestDate = earliestDate;
			}
		}

		/// <summary>
		/// Each date is labelled with the object's text, so a change found through it reports which
		/// rule caused it.
		/// </summary>
		private static IEnumerable<FixedDate<T>> AttachDates<T>(IEnumerable<T> objects, DateTime scheduleStartDate) where T : HasDateOrEvent
		{
			return objects.Select(o => new FixedDate<T>(o, o.GetDate(scheduleStartDate).Labelled("event of " + o.ToString())));
		}

		/// <summary>
		/// Adds the object's lag to its dated event. Example: a Date event on day D with a lag of
		/// 2.5 resolves to D plus 2.5 days.
		/// </summary>
		private static DateTime GetDate(this HasDateOrEvent obj, DateTime scheduleStartDate)
		{
			return obj.DateOrEvent.GetDate(obj.DateOrEventLag, scheduleStartDate);
		}

		/// <summary>
		/// Resolves an event list to a date; only events of type Date count, and the last one in
		/// the list wins.
		/// </summary>
		private static DateTime GetDate(this EventList eventList, decimal extraDays, DateTime scheduleStartDate)
		{
			DateTime? date = null;
			if (eventList != null)
			{
				foreach (SchedulingEvent schedulingEvent in eventList)
				{
					if (schedulingEvent.Type == SchedulingEventType.Date)
					{
						date = schedulingEvent.Date.AddDays(Convert.ToDouble(extraDays));
					}
				}
			}
			// A null list, or a list with no Date event, falls back to the schedule start, so such
			// rules are treated as active from the start.
			return date.HasValue ? date.Value : scheduleStartDate;
		}

		/// <summary>
		/// Treats the rules on each side as unordered sets per resolved date and returns the first
		/// date at which the two sides differ. This lets a changed dated rule force a reschedule
		/// only from its own date instead of from the schedule start.
		/// </summary>
		private static LabelledDateTime Compare<T>(string label, IEnumerable<FixedDate<T>> previous, IEnumerable<FixedDate<T>> current, IEqualityComparer<T> comparer) where T : HasDateOrEvent
		{
			// Groups are matched by position after being sorted by date, so the positions on
			// both sides line up.
			IGrouping<LabelledDateTime, FixedDate<T>>[] previousGroups = (from p in previous
																	  where p.Date < LabelledDateTime.MaxValue
																	  group p by p.Date).OrderBy(g => g.Key.DateTime).ToArray();
			// Dates equal to MaxValue are dropped on both sides, so rules that never resolve to a
			// real date cannot cause a change.
			IGrouping<LabelledDateTime, FixedDate<T>>[] currentGroups = (from p in current
																	   where p.Date < LabelledDateTime.MaxValue
																	   group p by p.Date).OrderBy(g => g.Key.DateTime).ToArray();
			for (int i = 0; i < Math.Max(previousGroups.Length, currentGroups.Length); i++)
			{
				// The current side has more distinct dates, so its extra date is the first change.
				if (i >= previousGroups.Length)
				{
					return currentGroups[i].Key;
				}
				if (i >= currentGroups.Length)
				{
					return previousGroups[i].Key;
				}
				// The dates at the same position differ, so the earlier one is the first change.
				// Example: previous dates Feb and May against current Feb and Apr match at
				// position 0, then give Min(Apr, May) = Apr at position 1.
				if (currentGroups[i].Key != previousGroups[i].Key)
				{
					return ReschedulingHelper.Min(currentGroups[i].Key, previousGroups[i].Key);
				}
				LabelledDateTime key = currentGroups[i].Key;
				// Items are keyed with the supplied equality comparer, so two rules count as the
				// same when the members set up in SequenceByDate match.
				IDictionary<T, bool> previousItems = previousGroups[i].Select<FixedDate<T>, T>((FixedDate<T> elem) => elem.Base).SafeToDictionary<T>(true, comparer);
				IDictionary<T, bool> currentItems = currentGroups[i].Select<FixedDate<T>, T>((FixedDate<T> elem) => elem.Base).SafeToDictionary<T>(true, comparer);
				// Both sides must hold the same number of items and each must contain every key of
				// the other; otherwise this date is the change.
				if (previousItems.Count != currentItems.Count || !previousItems.All<KeyValuePair<T, bool>>((KeyValuePair<T, bool> prevItem) => currentItems.ContainsKey(prevItem.Key)) || !currentItems.All<KeyValuePair<T, bool>>((KeyValuePair<T, bool> curItem) => previousItems.ContainsKey(curItem.Key)))
				{
					return key;
				}
			}
			// Every date group matched, so this list adds no change.
			return LabelledDateTime.MaxValue;
		}

		/// <summary>
		/// Compares two lists item by item in the order getSequence gives, using a child comparer
		/// whose members are registered by setupChildren. Because nothing is re-sorted here, a list
		/// that only changes order counts as a change.
		/// </summary>
		private static DateObjectComparer<T> PreorderedSequence<T, U>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<U>> getSequence, Action<DateObjectComparer<U>> setupChildren)
		{
			var listComparer = new DateObjectComparer<U>(comparer.EarliestDate);
			// Children must be registered before the parent closure can run; the closure reads
			// listComparer later, when the parent is evaluated.
			setupChildren(listComparer);
			comparer.AddComparison((T x, T y) => listComparer.GetEarliestDifference(getSequence(x), getSequence(y), comparer.EarliestDate).Labelled(label));
			return comparer;
		}

		/// <summary>
		/// Named items are sorted by Name first, so a list reordered without other changes pairs
		/// the same items.
		/// </summary>
		private static DateObjectComparer<T> Sequence<T, U>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<U>> getSequence, Action<DateObjectComparer<U>> setupChildren) where U : INamedObject
		{
			return comparer.PreorderedSequence(label,
				(T i) => getSequence(i).OrderBy(a => a.Name),
				setupChildren);
		}

		/// <summary>
		/// Inactive actuals and actuals without a heading are left out. Each OrderBy re-sorts
		/// stably, so LengthAlong is the main order and heading name only breaks ties.
		/// </summary>
		private static DateObjectComparer<T> Sequence<T>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<TrackedActual>> getSequence, Action<DateObjectComparer<TrackedActual>> setupChildren)
		{
			return comparer.PreorderedSequence(label,
				(T i) => getSequence(i)
					.Where(a => a.Active)
					.Where(a => a.Heading != null)
					.OrderBy(a => a.Heading.Name)
					.OrderBy(a => a.LengthAlong),
				setupChildren);
		}

		/// <summary>
		/// Only active rules are paired. As in the other overloads, the last OrderBy key is the
		/// main order.
		/// </summary>
		private static DateObjectComparer<T> Sequence<T>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<ProductionPropertyRule>> getSequence, Action<DateObjectComparer<ProductionPropertyRule>> setupChildren)
		{
			return comparer.PreorderedSequence(label,
				(T i) => getSequence(i)
					.Where(a => a.Active)
					.OrderBy(a => a.Property)
					.OrderBy(a => a.LocationsWildcard),
				setupChildren);
		}

		private static DateObjectComparer<T> Sequence<T>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<ManualConnection>> getSequence, Action<DateObjectComparer<ManualConnection>> setupChildren)
		{
			return comparer.SequenceHeadingPrecedence(label, getSequence, setupChildren);
		}

		private static DateObjectComparer<T> Sequence<T>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<ManualPrecedence>> getSequence, Action<DateObjectComparer<ManualPrecedence>> setupChildren)
		{
			return comparer.SequenceHeadingPrecedence(label, getSequence, setupChildren);
		}

		/// <summary>
		/// Shared by manual connections and manual precedences. Items with a missing primary,
		/// secondary or name are left out before sorting, so the OrderBy keys never read a null.
		/// The final sort is by SecondaryDistanceAlong, with earlier keys only breaking ties.
		/// </summary>
		private static DateObjectComparer<T> SequenceHeadingPrecedence<T, U>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<U>> getSequence, Action<DateObjectComparer<U>> setupChildren) where U : ISequence
		{
			return comparer.PreorderedSequence(label,
				(T i) => getSequence(i)
					.Where(p => p.Active)
					.Where(p => p.Primary != null && p.Secondary != null && p.Primary.Name != null && p.Secondary.Name != null)
					.OrderBy(p => p.Primary.Name)
					.OrderBy(p => p.PrimaryDistanceAlong)
					.OrderBy(p => p.Secondary.Name)
					.OrderBy(p => p.SecondaryDistanceAlong),
				setupChildren);
		}

		/// <summary>
		/// Overload resolution picks this over the generic named overload for block precedence
		/// lists.
		/// </summary>
		private static DateObjectComparer<T> Sequence<T>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<ManualBlockPrecedenceDefinition>> getSequence, Action<DateObjectComparer<ManualBlockPrecedenceDefinition>> setupChildren)
		{
			return comparer.PreorderedSequence(label,
				(T i) => getSequence(i)
					.Where(a => a.Active)
					.OrderBy(a => a.StringFile),
				setupChildren);
		}

		private static DateObjectComparer<T> Sequence<T>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<PolygonPrecedenceDefinition>> getSequence, Action<DateObjectComparer<PolygonPrecedenceDefinition>> setupChildren)
		{
			return comparer.PreorderedSequence(label,
				(T i) => getSequence(i)
					.Where(a => !string.IsNullOrEmpty(a.Primary) && !string.IsNullOrEmpty(a.Secondary))
					.OrderBy(a => a.Primary)
					.OrderBy(a => a.Secondary),
				setupChildren);
		}

		private static DateObjectComparer<T> Sequence<T>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<SpatialRelationshipDefinition>> getSequence, Action<DateObjectComparer<SpatialRelationshipDefinition>> setupChildren)
		{
			return comparer.PreorderedSequence(label,
				(T i) => getSequence(i)
					.Where(a => !string.IsNullOrEmpty(a.Primary) && !string.IsNullOrEmpty(a.Secondary))
					.OrderBy(a => a.Primary)
					.OrderBy(a => a.Secondary),
				setupChildren);
		}

		/// <summary>
		/// Dated rules are compared as sets per date through Compare, not paired by position. Child
		/// members yield bool through a GenericComparer, and getHashCode plus those members form
		/// the equality comparer used to match rules.
		/// </summary>
		private static DateObjectComparer<T> SequenceByDate<T, U>(this DateObjectComparer<T> comparer, string label, Func<T, IEnumerable<U>> getSequence, Func<U, int> getHashCode, Action<IGenericComparer<U, bool>> setupChildren) where U : HasDateOrEvent
		{
			var listComparer = new GenericComparer<U, bool>();
			setupChildren(listComparer);
			// The schedule start is the fallback date for rules whose events hold no Date.
			comparer.AddComparison((T x, T y) => Compare(label,
				AttachDates(getSequence(x), comparer.EarliestDate.DateTime),
				AttachDates(getSequence(y), comparer.EarliestDate.DateTime),
				listComparer.AsEqualityComparer(getHashCode)));
			return comparer;
		}

		/// <summary>
		/// Any difference is reported at the schedule start, because an undated setting affects the
		/// whole schedule. object.Equals makes two nulls equal and a null against a value unequal.
		/// </summary>
		private static DateObjectComparer<T> Member<T, U>(this DateObjectComparer<T> comparer, Func<T, U> getMemberValue)
		{
			comparer.AddComparison((T x, T y) => object.Equals(getMemberValue(x), getMemberValue(y)) ? LabelledDateTime.MaxValue : comparer.EarliestDate);
			return comparer;
		}

		/// <summary>
		/// Same as the unlabelled Member, but the label records both values, which makes the
		/// reported reason readable.
		/// </summary>
		private static DateObjectComparer<T> Member<T, U>(this DateObjectComparer<T> comparer, string label, Func<T, U> getMemberValue)
		{
			comparer.AddComparison((T x, T y) =>
			{
				U previousValue = getMemberValue(x);
				U currentValue = getMemberValue(y);
				if (!object.Equals(previousValue, currentValue))
				{
					return comparer.EarliestDate.Labelled(string.Format("{0} != {1} in {2}", previousValue, currentValue, label));
				}
				return LabelledDateTime.MaxValue;
			});
			return comparer;
		}

		/// <summary>
		/// Pairs items by index. Lists of different lengths differ from earliestDate at once; two
		/// empty lists give MaxValue.
		/// </summary>
		private static LabelledDateTime GetEarliestDifference<T>(this IGenericComparer<T, LabelledDateTime> comparer, IEnumerable<T> x, IEnumerable<T> y, LabelledDateTime earliestDate)
		{
			T[] previousItems = x.ToArray();
			T[] currentItems = y.ToArray();
			if (previousItems.Length != currentItems.Length)
			{
				return earliestDate;
			}
			LabelledDateTime result = LabelledDateTime.MaxValue;
			for (int i = 0; i < previousItems.Length; i++)
			{
				// Each item's result is clamped so a dated child cannot report earlier than
				// earliestDate.
				result = Min(result, comparer.Evaluate(previousItems[i], currentItems[i]).EarliestButNoEarlierThan(earliestDate));
				// Once the schedule start is reached nothing can be earlier, so the remaining
				// items are skipped.
				if (result <= earliestDate)
				{
					break;
				}
			}
			return result;
		}

		public static void SavePreviousScenario(Scenario scenario)
		{
			// The same path is read by LoadPreviousScenario.
			var file = SchedulingHelper.EnsureResultsPath(scenario, "Reschedule", "last.minesched");
			try
			{
				// Any exception while writing is swallowed, so saving never interrupts the caller.
				ScenarioWriter.Write(file, scenario, ScenarioWriter.Options.Default, ScenarioVersion.Current, RescheduleScenarioPassword, null, null);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns the date from which rescheduling must start, with a label giving the reason.
		/// </summary>
		public static LabelledDateTime FindEarliestChange(this Scenario scenario)
		{
			var previous = LoadPreviousScenario(scenario);

			// With no readable saved copy there is nothing to compare, so everything is
			// rescheduled from the start.
			if (previous == null) return new LabelledDateTime(scenario.ScheduleDefinition.SchedulingStartDate, "Schedule start");

			var lastScheduledPeriod = LoadLastScheduledPeriod(scenario);
			var earliestChange = FindEarliestChange(previous, scenario);

			// When the period file is missing, LoadLastScheduledPeriod gives 0, so the start of
			// period 1 becomes a candidate.
			if (lastScheduledPeriod >= 0)
			{
				// The first period without results must always be recomputed. Example: with period
				// 4 as the last scheduled one, the start of period 5 is a candidate.
				var start = ScheduleDefinitionHelpers.PeriodsHelper.GetPeriodStart(scenario.ScheduleDefinition.PeriodDefinitions, scenario.ScheduleDefinition.SchedulingStartDate, lastScheduledPeriod + 1);
				earliestChange = Min(earliestChange, new LabelledDateTime(start, "Unscheduled period"));
			}

			return earliestChange;
		}

		/// <summary>
		/// Returns the smallest item, but stops at the first item at or before minimum and returns
		/// minimum relabelled with that item's label. Example: with minimum S, items S+30 and S−1
		/// give S, labelled as the second item. An empty sequence gives MaxValue.
		/// </summary>
		public static LabelledDateTime EarliestButNoEarlierThan(this IEnumerable<LabelledDateTime> sequence, LabelledDateTime minimum)
		{
			LabelledDateTime result = LabelledDateTime.MaxValue;
			foreach (var item in sequence)
			{
				if (item <= minimum)
				{
					return minimum.DateTime.Labelled(item.Label);
				}
				if (item < result) result = item;
			}
			return result;
		}

		internal static LabelledDateTime FindEarliestChange(Scenario previous, Scenario current)
		{
			LabelledDateTime result = LabelledDateTime.MaxValue;
			result = Min(result, FindEarliestChange(previous.ScheduleDefinition, current.ScheduleDefinition));
			return result;
		}

		internal static LabelledDateTime FindEarliestChange(ScheduleDefinition previous, ScheduleDefinition current)
		{
			// When the start dates differ, the field-by-field comparison would be anchored to the
			// wrong start, so the earlier start is returned directly.
			if (previous.SchedulingStartDate != current.SchedulingStartDate)
			{
				return Min(previous.SchedulingStartDate, current.SchedulingStartDate).Labelled("Different schedule start dates");
			}

			LabelledDateTime scheduleStart = previous.SchedulingStartDate.Labelled("Schedule start");
			var c = new DateComparer(scheduleStart);
			CompareScheduleDefinitions(c, previous, current);
			return c.Test();
		}

		/// <summary>
		/// Registers every schedule-definition comparison on one root comparer, then adds the
		/// development setup as a second root on the same DateComparer, so Test covers both.
		/// </summary>
		private static void CompareScheduleDefinitions(this DateComparer comparer, ScheduleDefinition previous, ScheduleDefinition current)
		{
			// Periods are compared in stored order, so reordering period definitions counts as a
			// change from the schedule start.
			comparer.Compare(previous, current)
				.PreorderedSequence("periods", (ScheduleDefinition s) => s.PeriodDefinitions, a =>
				{
					// Each chained call adds one more comparison, and the list's earliest result
					// wins.
					a.Member(i => i.PeriodCount)
						.Member(i => i.TimeUnit)
						.Member(i => i.TimeUnitCount);
				})
				.Sequence("models", (ScheduleDefinition s) => s.GeologicalModels, a =>
				{
					a.Member(i => i.Name);
				})
				.Sequence("block models", (ScheduleDefinition s) => s.GeologicalModels.OfType<BlockModelSource>(), a =>
				{
					a.Member(i => i.Density)
						.Member(i => i.DensityAttribute)
						.Member(i => i.DensityType)
						.Member(i => i.MaterialAttribute)
						.Member(i => i.VolumeAdjustmentAttribute)
						.Member(i => i.Model.File);
				})
				.Sequence("csv models", (ScheduleDefinition s) => s.GeologicalModels.OfType<CSVModelSource>(), a =>
				{
					a.Member(i => i.HeaderRow)
						.Member(i => i.MassColumn)
						.Member(i => i.MaterialColumn)
						.Member(i => i.Model.File)
						.Member(i => i.VolumeAdjustmentColumn)
						.Member(i => i.VolumeColumn)
						.Member(i => i.XColumn)
						.Member(i => i.YColumn)
						.Member(i => i.ZColumn);
				})
				.Sequence("string models", (ScheduleDefinition s) => s.GeologicalModels.OfType<StringModelSource>(), a =>
				{
					a.Member(i => i.Model.File)
						.Member(i => i.MaterialDField)
						.Member(i => i.VolumeAdjustmentDField);
				})
				.Sequence("string centroid models", (ScheduleDefinition s) => s.GeologicalModels.OfType<StringCentroidModelSource>(), a =>
				{
					a.Member(i => i.MassDField)
						.Member(i => i.VolumeDField);
				})
				.Sequence("string polygon models", (ScheduleDefinition s) => s.GeologicalModels.OfType<StringPolygonModelSource>(), a =>
				{
					a.Member(i => i.Density)
						.Member(i => i.DensityDField)
						.Member(i => i.DensityType)
						.Member(i => i.HeightDField);
				})
				.Sequence("grid models", (ScheduleDefinition s) => s.GeologicalModels.OfType<GridModelSource>(), a =>
				{
					a.Member(i => i.BaseWeatheringGridName)
						.Member(i => i.Density)
						.Member(i => i.DensityGridSuffix)
						.Member(i => i.DensityType);
				})
				.Sequence("material classes", (ScheduleDefinition s) => s.MaterialClasses, a =>
				{
					a.Member(i => i.Code)
						.Member(i => i.CalculateGrades)
						.Member(i => i.ModelValue)
						.Member(i => i.PartialAttribute)
						.Member(i => i.PartialSGAttribute);
				})
				.Sequence("material qualities", (ScheduleDefinition s) => s.MaterialQualityDefinitions, a =>
				{
					a.Member(i => i.Code)
						.Member(i => i.WeightBy)
						.Member(i => i.ReportBy)
						.Member(i => i.DecimalPlaces);
				})
				.Sequence("user calcs", (ScheduleDefinition s) => s.UserCalculations, a =>
				{
					a.Member(i => i.Code)
						.Member(i => i.Active)
						.Member(i => i.Expression);
				})
				.Sequence("user def params", (ScheduleDefinition s) => s.UserDefinedParameters, a =>
				{
					a.Member(i => i.Code)
						.Member(i => i.Active)
						.Member(i => i.BackgroundNumber)
						.Member(i => i.BackgroundText)
						.Member(i => i.Type)
						.Member(i => i.WeightBy);
				})
				.Sequence("calendars", (ScheduleDefinition s) => s.Calendars, a =>
				{
					// A calendar also differs when any holiday or working-time entry differs at
					// the same position.
					a.Member(i => i.Name)
						.Member(i => i.Active)
						.Member(i => i.Global)
						.Member(i => i.Type)
						.PreorderedSequence("holidays", (Calendar o) => o.HolidayCalendar.Holidays, __ =>
						{
							__.Member(p => p.FrequencyUnit)
							  .Member(p => p.FrequencyNumerator)
							  .Member(p => p.FrequencyDenominator)
							  .Member(p => p.Start)
							  .Member(p => p.End)
							  .Member(p => p.DurationInDays)
							  .Member(p => p.DateForAnnualHoliday)
							  .Member(p => p.DayForMonthlyHoliday)
							  .Member(p => p.DayForWeeklyHoliday);
						})
						.PreorderedSequence("workingtimes", (Calendar o) => o.WorkingCalendar.WorkingTimes, __ =>
						{
							__.Member(p => p.FrequencyUnit)
							  .Member(p => p.FrequencyNumerator)
							  .Member(p => p.FrequencyDenominator)
							  .Member(p => p.Start)
							  .Member(p => p.StartTime)
							  .Member(hh => hh.End)
							  .Member(p => p.EndTime);
						});
				})
				.Sequence("material holders", (ScheduleDefinition s) => s.MaterialHolders, a =>
				{
					a.Member(i => i.Name)
						.Member(i => i.Active);
				})
				.Sequence("locations", (ScheduleDefinition s) => s.Locations, a =>
				{
					// Name and Active are read through the BaseLocationDefinition cast, not on the
					// item directly.
					a.Member(o => ((BaseLocationDefinition)o).Name)
						.Member(o => o.Collection)
						.Member(o => ((BaseLocationDefinition)o).Active)
						.Member(o => o.MiningMethod)
						.Member(o => o.GeologicalSource != null ? o.GeologicalSource.Name : string.Empty)
						.Member(o => o.Direction)
						.Member(o => o.BlockSizeX)
						.Member(o => o.BlockSizeY);
				})
				.Sequence("polygon precedences", (ScheduleDefinition s) => s.PolygonPrecedences, a =>
				{
					a.Member(o => o.Primary)
						.Member(o => o.Secondary);
				})
				.Sequence("spatial relationships", (ScheduleDefinition s) => s.SpatialRelationships, a =>
				{
					a.Member(o => o.Primary)
						.Member(o => o.Secondary);
				})
			   .Sequence("precedence properties",
				(ScheduleDefinition s) => s.PrecedenceProperties,
				a =>
				{
					a.Member(o => o.Active)
					 .Member(o => o.Property)
					 .Member(o => o.Value)
					 .Member(o => o.LocationsWildcard);
				})
			   .SequenceByDate("production properties",
				(ScheduleDefinition s) => s.ProductionProperties,
				p => p.Property.GetHashCode()
						^ p.LocationsWildcard.ToString().GetHashCode()
						^ EventList.GetHashCode(p.DateOrEvent),
				a =>
				{
					a.Member(o => o.LocationsWildcard)
					 .Member(o => o.Property)
					 .Member(o => o.Value);
				})
			   .SequenceByDate("material movement",
				(ScheduleDefinition s) => s.MaterialMovementRules,
				p => p.SourceLocationWildcard.ToString().GetHashCode()
						^ (p.DestinationLocation != null ? p.DestinationLocation.ToString().GetHashCode() : 0)
						^ p.MaterialClassesWildcard.ToString().GetHashCode(),
				a =>
				{
					a.Member(o => o.SourceLocationWildcard)
					 .Member(o => o.MaterialClassesWildcard)
					 .Member(o => o.DestinationLocation != null ? o.DestinationLocation.Name : string.Empty)
					 .Member(o => o.RatioOrPriority)
					 .Member(o => o.HaulageRouteWildcard);
				})
			   .SequenceByDate("material ratio targets",
				(ScheduleDefinition s) => s.MaterialRatioTargetRules,
				p => p.FromMaterialClassesWildcard.ToString().GetHashCode()
						^ p.RatioFromLocationsWildcard.ToString().GetHashCode()
						^ p.ToMaterialClassesWildcard.ToString().GetHashCode()
						^ p.RatioToLocationsWildcard.ToString().GetHashCode(),
				a =>
				{
					a.Member(o => o.RatioFromLocationsWildcard)
					 .Member(o => o.FromMaterialClassesWildcard)
					 .Member(o => o.RatioToLocationsWildcard)
					 .Member(o => o.ToMaterialClassesWildcard)
					 .Member(o => o.RatioUnit)
					 .Member(o => o.TargetValue)
					 .Member(o => o.Priority)
					 .Member(o => o.TargetLowerThreshold)
					 .Member(o => o.TargetUpperThreshold);
				})
			   .SequenceByDate("target property rules",
				(ScheduleDefinition s) => s.TargetPropertyRules,
				p => p.Property.GetHashCode()
						^ p.LocationsWildcard.ToString().GetHashCode()
						^ EventList.GetHashCode(p.DateOrEvent),
				a => a.Member(o => o.Property)
					 .Member(o => o.LocationsWildcard)
					 .Member(o => o.Value))
			   .SequenceByDate("group location constraints",
				(ScheduleDefinition s) => s.GroupLocationConstraints,
				p => p.Locations.ToString().GetHashCode()
						^ p.Headings.ToString().GetHashCode()
						^ EventList.GetHashCode(p.DateOrEvent),
				a => a.Member(o => o.Headings)
					  .Member(o => o.Locations)
					  .Member(o => o.Materials)
					  .Member(o => o.Value)
					  .Member(o => o.Unit))
				.Sequence("manual precedences",
				(ScheduleDefinition s) => s.ManualBlockPrecedences,
				a => a.Member(o => o.StringFile))
			   .Sequence("polygon precedences",
				(ScheduleDefinition s) => s.PolygonPrecedences,
				a => a.Member(o => o.Primary).Member(o => o.Secondary))
			   .Sequence("processes", (ScheduleDefinition s) => s.Processes, a =>
			   {
				   a.SequenceByDate("processes by date", (process) => process.RateRules,
				   p => EventList.GetHashCode(p.DateOrEvent) ^ p.MaterialsWildcard.ToString().GetHashCode(),
					a2 => a2.Member(o => o.MaterialsWildcard)
					.Member(o => o.Rate)
					.Member(o => o.RateUnits));
			   })
			   .SequenceByDate("production rate rules",
				(ScheduleDefinition s) => s.ProductionRateRules,
				p => p.Parameter.GetHashCode()
						^ p.LocationWildcard.ToString().GetHashCode()
						^ EventList.GetHashCode(p.DateOrEvent),
				a => a.Member(o => o.LocationWildcard)
					  .Member(o => o.ResourceWildcard)
					  .Member(o => o.Parameter)
					  .Member(o => o.Value)
					  .Member(o => o.Priority))
				.SequenceByDate("resource capacity rules",
				(ScheduleDefinition s) => s.ResourceCapacityRules,
				p => p.ProductionMaterialsWildcard.GetHashCode()
						^ p.ResourcesWildcard.ToString().GetHashCode()
						^ EventList.GetHashCode(p.DateOrEvent),
				a => a.Member(o => o.ResourcesWildcard)
					  .Member(o => o.ProductionUnit)
					  .Member(o => o.ProductionMaterialsWildcard)
					  .Member(o => o.Capacity));

			CompareDevelopmentSetup(comparer, previous.DevelopmentSetup, current.DevelopmentSetup);
		}

		/// <summary>
		/// Adds a second root comparison for development settings. Heading members carry labels, so
		/// a heading change names the field and both values.
		/// </summary>
		private static void CompareDevelopmentSetup(this DateComparer comparer, DevelopmentSetup previous, DevelopmentSetup current)
		{
			comparer.Compare(previous, current)
					  .SequenceByDate("development rate rules",
					  (DevelopmentSetup s) => s.DevelopmentRateRules,
					  p => p.Parameter.GetHashCode()
							  ^ p.LocationWildcard.ToString().GetHashCode()
							  ^ EventList.GetHashCode(p.DateOrEvent),
					  a => a.Member(o => o.LocationWildcard)
							.Member(o => o.ResourceWildcard)
							.Member(o => o.Parameter)
							.Member(o => o.Value)
							.Member(o => o.Length)
							.Member(o => o.Priority))
					  .Sequence("headings",
					  (DevelopmentSetup s) => s.Design.Headings,
					  a => a.Member("dev collection", o => o.Collection)
							.Member("point x", o => o.FirstPointX)
							.Member("point y", o => o.FirstPointY)
							.Member("point z", o => o.FirstPointZ)
							.Member("length", o => o.Length)
							.Member("point count", o => o.PointCount)
							.Member("model", o => o.InitialParameters.Model != null ? o.InitialParameters.Model.Name : string.Empty)
							.Member("density", o => o.InitialParameters.Density)
							.Member("profile", o => o.InitialParameters.Profile != null ? o.InitialParameters.Profile.Name : string.Empty))
					  .Member(s => s.AutomaticTolerance)
					  .Member(s => s.ShortenHeadings)
					  .Sequence("connections",
					  (DevelopmentSetup s) => s.ManualConnections,
					  a => a.Member(o => o.PrimaryDistanceAlong))
					  .Sequence("manual ",
					  (DevelopmentSetup s) => s.ManualPrecedences,
					  a => a.Member(o => o.PrimaryDistanceAlong)
							.Member(o => o.SecondaryDistanceAlong))
					  .Member(s => s.TrackingEnabled)
					  .Member(s => s.TrackingEndDate)
					  .Sequence("tracked actuals",
					  (DevelopmentSetup s) => s.TrackedActuals,
					  a => a.Member(o => o.Heading != null ? o.Heading.Name : string.Empty)
							.Member(o => o.LengthAlong)
							.Member(o => o.DateReached));
		}

		/// <summary>
		/// Reads the highest period number from the results; 0 when there are no periods.
		/// </summary>
		public static int GetLastScheduledPeriod(this Scenario scenario)
		{
			Period lastPeriod = scenario.ResultsReader.PeriodTable.LastPeriod;
			if (lastPeriod == null)
			{
				return 0;// no results to find
			}
			else
			{
				return lastPeriod.Number;
			}
		}

		/// <summary>
		/// Reads the period number from the first line of last_period.txt. A missing file, an empty
		/// file or text that cannot be parsed gives 0.
		/// </summary>
		private static int LoadLastScheduledPeriod(this Scenario scenario)
		{
			try
			{
				string file = SchedulingHelper.EnsureResultsPath(scenario, "Reschedule", "last_period.txt");
				if (File.Exists(file))
				{
					var lines = File.ReadAllLines(file); // Throws exception if unable to read
					return int.Parse(lines[0]);
				}
			}
			catch (Exception)
			{
			}
			return 0;
		}

		/// <summary>
		/// Any read failure gives null, which FindEarliestChange treats as a full reschedule.
		/// </summary>
		private static Scenario LoadPreviousScenario(Scenario scenario)
		{
			var file = SchedulingHelper.EnsureResultsPath(scenario, "Reschedule", "last.minesched");
			Scenario result = null;
			try
			{
				result = ScenarioReader.ReadScenario(file, () => RescheduleScenarioPassword, null);
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Traces both dates to the console whenever either is a real date. On a tie it returns b.
		/// </summary>
		private static LabelledDateTime Min(LabelledDateTime a, LabelledDateTime b)
		{
			if (a.DateTime != DateTime.MaxValue || b.DateTime != DateTime.MaxValue) Console.WriteLine("{0} {1} or {2} {3}", a.DateTime, a.Label, b.DateTime, b.Label);
			return a < b ? a : b;
		}

		private static DateTime Min(DateTime a, DateTime b)
		{
			return a < b ? a : b;
		}

		private static LabelledDateTime Labelled(this DateTime datetime, string label)
		{
			return new LabelledDateTime(datetime, label);
		}

		/// <summary>
		/// Counts the consecutive period state files starting at period 1 and returns the first
		/// period number without one. Example: files for periods 1 to 3 give 4. If every period has
		/// a file, it gives TotalPeriodCount + 1.
		/// </summary>
		public static int GetReschedulingDataAvailability(Scenario scenario)
		{
			int periodNum = 1;
			try
			{
				string resultsPath = SchedulingHelper.EnsureResultsPath(scenario, "Reschedule");

				periodNum = 1;
				while (periodNum <= scenario.ScheduleDefinition.TotalPeriodCount)
				{
					String state = String.Format("period{0}_state.txt", periodNum);
					String file = Path.Combine(resultsPath, state);
					if (!File.Exists(file)) break;
					periodNum++;
				}
			}
			catch (Exception)
			{
			}
			// If an exception stops the scan part way, the period reached so far is returned.
			return periodNum;
		}
	}
}
