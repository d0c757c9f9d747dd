/*
 * Accepts headings whose centreline ID lies within a DratatoRange. Equality and hashing depend
 * only on the range.
 */
using System;
using System.Globalization;
using System.Linq;
using MineSched.Model.Development;
using MineSched.Util.Dratato;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class CentrelineIDFilter : HeadingFilter
	{
		private readonly DratatoRange range;

		public CentrelineIDFilter(DratatoRange range)
		{
			// A null range is replaced by one parsed from an empty string.
			this.range = range ?? DratatoRange.Parse(string.Empty);
		}

		public override bool AcceptItem(Heading heading)
		{
			if (heading != null)
				return range.Contains(heading.Centreline.ID);
			return false;
		}

		public override bool Equals(object obj)
		{
			// An exact type comparison, so a subclass instance never equals a base instance.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			return range.Equals(((CentrelineIDFilter)obj).range);
		}

		public override int GetHashCode()
		{
			return range.GetHashCode();
		}

		public override string ToString()
		{
			// Lists every ID the range expands to, formatted in the invariant culture.
			return string.Format("CentrelineIDFilter {0}", string.Join(",", range.Expand().Select(n => n.ToString(CultureInfo.InvariantCulture)).ToArray()));
		}
	}
}
