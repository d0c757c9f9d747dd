/*
 * Pairs a location with a units string and a list of material classes, which starts null.
 */
using System.Collections.Generic;

namespace MineSched.Engine.Model.Results
{	
	public class ProductionUnits
	{
		public string Location;
		public string Units;
		public List<string> MaterialClasses;
	}
}
