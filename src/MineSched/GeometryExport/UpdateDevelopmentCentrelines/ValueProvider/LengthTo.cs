using MineSched.Results.Helpers;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider
{
	/// <summary>
	/// Provides the length-to value: the distance from the starting face of the development string to the end of the development job for the development location
	/// </summary>
	public class LengthTo : IDevelopmentCentrelineValueProvider
	{
		#region IDevelopmentCentrelineValueProvider implementation

		/// <summary>
		/// Value for the end of the job, measured from the same starting face as LengthFrom.
		/// </summary>
		public object GetValue (DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod)
		{
			return minedInPeriod.LengthEnd;
		}

		#endregion
	}
}
