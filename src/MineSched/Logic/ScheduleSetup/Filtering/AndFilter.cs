/*
 * Combines subfilters with a logical AND, so an item must pass every subfilter.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class AndFilter : IScheduleItemFilter
	{
		private IScheduleItemFilter[] subfilters;

		public AndFilter(IEnumerable<IScheduleItemFilter> subfilters)
		{
			// Copies the sequence, so later changes to it do not affect this filter.
			this.subfilters = subfilters.ToArray();
		}

		public AndFilter(params IScheduleItemFilter[] subfilters)
		{
			this.subfilters = subfilters;
		}

		public IEnumerable<IScheduleItemFilter> SubFilters { get { return subfilters; } }

		public bool AcceptItem(INamedObject item)
		{
			// Evaluation stops at the first rejecting subfilter.
			return subfilters.Length == 0 || subfilters.All(f => f.AcceptItem(item));
		}
	}
}
