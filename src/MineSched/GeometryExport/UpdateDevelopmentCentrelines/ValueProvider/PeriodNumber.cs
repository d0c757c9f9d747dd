/*
 * Supplies the number of the period in which the development was mined.
 */
using MineSched.Results.Helpers;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider
{
	public class PeriodNumber : IDevelopmentCentrelineValueProvider
	{
		#region IDevelopmentCentrelineValueProvider implementation

		public object GetValue (DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod)
		{
			return minedInPeriod.Period.Number;
		}

		#endregion
	}
}
