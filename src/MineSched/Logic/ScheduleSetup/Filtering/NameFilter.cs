/*
 * Wraps an ItemFilter. The option chooses which kind of schedule item the filter applies to; the
 * other kind passes unchecked.
 */
using System.Collections.Generic;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class NameFilter : IScheduleItemFilter
	{
		private readonly ItemFilter filter;
		private readonly ScheduleItemFilterOption filteringOption;

		/// <summary>
		/// Builds the ItemFilter from a wildcard through FilterHelper and applies it to both
		/// headings and locations.
		/// </summary>
		public NameFilter(string wildcard, FilterHelper.EmptyWildcardBehaviour emptyBehavior, IDictionary<string, INamedObject> items) : this(FilterHelper.WildcardToFilter<INamedObject>(wildcard, emptyBehavior, items, false), ScheduleItemFilterOption.Both) { }
		public NameFilter(ItemFilter filter, ScheduleItemFilterOption filteringOption)
		{
			this.filteringOption = filteringOption;
			this.filter = filter;
		}
		public NameFilter(ItemFilter filter) : this(filter, ScheduleItemFilterOption.Both) { }

		public ItemFilter ItemFilter { get { return filter; } }

		public bool AcceptItem(INamedObject scheduleItem)
		{
			// Development filters headings only and Production filters locations only. Both, and
			// any other option value, applies the filter to every item.
			switch (filteringOption)
			{
				case ScheduleItemFilterOption.Development:
					if (!(scheduleItem is Heading))
						return true;
					return filter.AcceptItem(scheduleItem);
				case ScheduleItemFilterOption.Production:
					if (!(scheduleItem is LocationDefinition))
						return true;
					return filter.AcceptItem(scheduleItem);
				default:
					return filter.AcceptItem(scheduleItem);
			}
		}

		/// <summary>
		/// Equality ignores filteringOption: two NameFilters wrapping equal filters compare equal
		/// even if their options differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			return filter.Equals(((NameFilter)obj).filter);
		}

		public override int GetHashCode()
		{
			return filter.GetHashCode();
		}

		public override string ToString()
		{
			// Formats the wrapped filter's own ToString.
			return string.Format("NameFilter {0}", this.filter);
		}
	}
}
