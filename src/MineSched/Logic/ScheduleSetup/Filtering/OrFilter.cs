/*
 * Accepts an item if at least one subfilter accepts it.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class OrFilter : IScheduleItemFilter
	{
		private IScheduleItemFilter[] subfilters;

		public OrFilter(IEnumerable<IScheduleItemFilter> subfilters)
		{
			this.subfilters = subfilters.ToArray();
		}

		public OrFilter(params IScheduleItemFilter[] subfilters)
		{
			this.subfilters = subfilters;
		}

		public bool AcceptItem(INamedObject item)
		{
			// The Length check matters: Any on an empty array returns false, so without it an
			// empty OrFilter would reject every item.
			return subfilters.Length == 0 || subfilters.Any(f => f.AcceptItem(item));
		}
	}
}
