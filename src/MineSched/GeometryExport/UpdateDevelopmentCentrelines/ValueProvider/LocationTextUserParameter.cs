/*
 * Supplies the value of one text user parameter for the mined development's location. The value is
 * read from a lookup that is shared by every such provider made by the same GEMSTunnelUpdater.
 */
using MineSched.Results.Helpers;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider
{
	public class LocationTextUserParameter : IDevelopmentCentrelineValueProvider
	{
		public LocationTextUserParameter (MiningLocationUserParameterValues parameterValuesLookup)
		{
			this.parameterValuesLookup = parameterValuesLookup;
		}

		/// <summary>
		/// Must be set before GetValue runs; GEMSTunnelUpdater sets it right after construction.
		/// </summary>
		public TextUserParameter UserParameter { get; set; }

		private readonly MiningLocationUserParameterValues parameterValuesLookup;

		#region IDevelopmentCentrelineValueProvider implementation

		public object GetValue (DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod)
		{
			return parameterValuesLookup [minedInPeriod.Location, UserParameter];
		}

		#endregion
	}
}
