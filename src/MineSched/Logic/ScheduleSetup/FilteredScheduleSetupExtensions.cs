/*
 * Extension methods that test named schedule items against an IScheduleItemFilter. A null filter
 * matches nothing.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Logic.ScheduleSetup.Filtering;

namespace MineSched.Logic.ScheduleSetup
{
	public static class FilteredScheduleSetupExtensions
	{
		public static IEnumerable<T> ApplyFilter<T>(this IEnumerable<T> scheduleItems, IScheduleItemFilter filter) where T : INamedObject
		{
			// Filtering is deferred, so the filter runs when the result is enumerated.
			return (filter != null) ? scheduleItems.Where(item => filter.AcceptItem(item)) : new T[0];
		}
		public static bool AnyMatchFilter<T>(this IEnumerable<T> source, IScheduleItemFilter filter) where T: INamedObject
		{
			return (filter != null) && source.Any(obj => filter.AcceptItem(obj));
		}

		/// <summary>
		/// A SpecificItemFilter is checked by looking up its ToString text as a dictionary key
		/// instead of scanning the values.
		/// </summary>
		public static bool AnyMatchFilter<T>(this IDictionary<string, T> sourceLookup, IScheduleItemFilter filter) where T : INamedObject
		{
			bool matchedFilter = false;
			if (filter is SpecificItemFilter)
			{
				matchedFilter = sourceLookup.ContainsKey(filter.ToString());
			}
			else if (filter != null)
			{
				matchedFilter = AnyMatchFilter(sourceLookup.Values, filter);
			}
			return matchedFilter;
		}
	}
}
