/*
 * Accepts a haulage result line only if its route, source, destination and material class each
 * pass their item filter. When a period range is set, the line's period must also lie inside it. A
 * null item filter is replaced by one that accepts everything.
 */
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class HaulageResultLineFilter : IHaulageResultLineFilter
	{
		/// <summary>
		/// Periods of -1 switch off the period check.
		/// </summary>
		public static readonly HaulageResultLineFilter AcceptAll = new HaulageResultLineFilter(FilterHelper.All, FilterHelper.All, FilterHelper.All, FilterHelper.All, -1, -1);

		#region private fields

		private readonly int periodStart, periodEnd;
		private readonly ItemFilter haulRouteName, haulSourceFilter, haulDestinationFilter, haulMaterialFilter;

		public HaulageResultLineFilter(ItemFilter haulRouteNameFilter, ItemFilter haulSourceFilter, ItemFilter haulDestinationFilter, ItemFilter haulMaterialFilter, int periodStart, int periodEnd)
		{
			this.haulRouteName = haulRouteNameFilter ?? FilterHelper.All;
			this.haulSourceFilter = haulSourceFilter ?? FilterHelper.All;
			this.haulDestinationFilter = haulDestinationFilter ?? FilterHelper.All;
			this.haulMaterialFilter = haulMaterialFilter ?? FilterHelper.All;
			this.periodStart = periodStart;
			// The end is raised to at least the start, e.g. start 5 and end 3 give the range 5 to
			// 5.
			this.periodEnd = System.Math.Max(this.periodStart, periodEnd); // NB max
		}

		public bool AcceptItem(HaulageResultLine haulResultLine)
		{
			if (haulResultLine != null && haulRouteName.AcceptItem(haulResultLine.HaulRouteName))
			{
				// Check period is within range
				if (periodStart >= 1 && periodEnd >= 1 && (haulResultLine.Period < periodStart || haulResultLine.Period > periodEnd))
				{
					return false;
				}

				if (haulSourceFilter.AcceptItem(haulResultLine.Source) &&
					haulDestinationFilter.AcceptItem(haulResultLine.Destination))
				{
					return haulMaterialFilter.AcceptItem(haulResultLine.MaterialClass);
				}
			}
			return false;
		}
		#endregion

		#region IHaulageResultLineFilter compatability

		/// <summary>
		/// Items that are not haulage result lines, and null items, are accepted.
		/// </summary>
		public bool AcceptItem(INamedObject item)
		{
			HaulageResultLine line = item as HaulageResultLine;
			return (line == null || AcceptItem(line));
		}

		#endregion
	}

}
