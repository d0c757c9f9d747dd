/*
 * A period layout as two counts plus a unit; TimeUnit defaults to Hours, the first member.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model
{
	public class PeriodsDefinition
	{
		public enum TimeUnitType
		{
			Hours,
			Days,
			Weeks,
			Months,
			Years,
			Shift
		};
		
		public int TimeUnitCount;
		public int PeriodCount;
		public TimeUnitType TimeUnit;
	};
}
