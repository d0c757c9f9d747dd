/*
 * Production location whose block subsets all become solid sub-locations. It creates its own
 * string file cache, which only the group-only sub-locations from the base class receive; solid
 * sub-locations are built without one.
 */
using MineSched.GanttChartConverter.ResultsImpl.LocationTypes.SubsetTypes;
using MineSched.GanttChartConverter.ResultsImpl.Utilities;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;

namespace MineSched.GanttChartConverter.ResultsImpl.LocationTypes
{
	public class ProductionLocationBySolids : ProductionLocationByGroups
	{
		public ProductionLocationBySolids(IScheduleResultsReader reader, MiningLocation resultMiningLocation)
			: base(reader, resultMiningLocation, new GanttChartStringFileCache())
		{
		}

		public override SubLocationWithBlockSubset GetSubLocationForSubset(BlockSubset blockSubset)
		{
			return new SolidSubLocation(this.Reader, this.ResultMiningLocation, blockSubset);
		}
	}
}
