/*
 * Supplies the amount of one material measure moved by the development in its period, restricted
 * to the chosen material classes; GEMSTunnelUpdater sets both properties before the provider is
 * used.
 */
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.ValueProvider
{
	public class MaterialMeasureRemoved : IDevelopmentCentrelineValueProvider
	{
		public MaterialClassSubset MaterialClasses { get; set; }
		public MaterialMeasure Measure { get; set; } 

		#region IDevelopmentCentrelineValueProvider implementation

		public object GetValue (DevelopmentProgress.DevelopmentMinedInPeriod minedInPeriod)
		{
			return minedInPeriod.MaterialMoved [MaterialClasses, Measure].Value;
		}

		#endregion
	}
}
