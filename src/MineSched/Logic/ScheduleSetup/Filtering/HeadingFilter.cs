/*
 * Base for filters that judge headings only: the interface method passes headings to the abstract
 * overload, accepts every LocationDefinition and rejects anything else, null included.
 */
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public abstract class HeadingFilter : IHeadingFilter, IScheduleItemFilter
	{
		public abstract bool AcceptItem(Heading heading);
		bool IScheduleItemFilter.AcceptItem(INamedObject item)
		{
		var heading = item as Heading;
		var location = item as LocationDefinition;
		
		return (heading != null && AcceptItem(heading)) || location != null;
	}
	}
}
