/*
 * Computes, from one development mined in one period, the untyped value passed to the paired
 * segment updater.
 */
using MineSched.Results.Helpers;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider
{
	public interface IDevelopmentCentrelineValueProvider
	{
		object GetValue(DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod);
	}
}
