/*
 * Wraps one resource's working times as a named calendar: the constructor copies each
 * ResourceWorkingTime into a DateInterval in input order, and the interface exposes that list and
 * the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.GanttChartConverter.ResultsImpl {
	public class WorkingTimesCalendar : IWorkingTimesCalendar, IEquatable<IWorkingTimesCalendar> {
		public WorkingTimesCalendar(IEnumerable<ResourceWorkingTime> resourceWorkingTimes, string resourceName) {
			// The source is read once here, so later changes to it do not reach this calendar.
			foreach (var dateInterval in resourceWorkingTimes.Select(resourceWorkingTime => new DateInterval(resourceWorkingTime.Start, resourceWorkingTime.End)))
				resultDateIntervals.Add(dateInterval);

			this.resourceName = resourceName;
		}

		private readonly List<DateInterval> resultDateIntervals = new List<DateInterval>();
		private readonly string resourceName;
		public IEnumerable<DateInterval> WorkingTimes => resultDateIntervals;
		public string Name => resourceName;

		public bool Equals(IWorkingTimesCalendar other) {
			// True only for this same instance; another calendar with the same name and intervals
			// compares unequal.
			return ReferenceEquals(this, other) && resourceName == other.Name;
		}
	}
}
