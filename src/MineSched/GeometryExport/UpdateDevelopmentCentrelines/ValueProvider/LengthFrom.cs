using MineSched.Results.Helpers;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider
{
	/// <summary>
	/// Provides the length from value: the distance from the stating face of the development string to the start of the development job for this location
	/// </summary>
	public class LengthFrom : IDevelopmentCentrelineValueProvider
	{
		#region IDevelopmentCentrelineValueProvider implementation

		/// <summary>
		/// Gets the value from the specified development job
		/// </summary>
		/// <param name="minedInPeriod">The development job (DevelopmentMinedInPeriod)</param>
		public object GetValue (DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod)
		{
			// Value for the start of the job, as a distance along the development string.
			return minedInPeriod.LengthStart;
		}

		#endregion
	}
}
