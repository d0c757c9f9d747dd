/*
 * Names a collection and holds name filters for four location kinds; every string starts empty
 * rather than null.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model
{
	public class LocationCollectionDefinition
	{
		public string Name=string.Empty;
		public string DevelopmentLocationNameFilter=string.Empty;
		public string ProductionLocationNameFilter=string.Empty;
		public string FillLocationNameFilter=string.Empty;
		public string StockpileLocationNameFilter=string.Empty;
	}
}
