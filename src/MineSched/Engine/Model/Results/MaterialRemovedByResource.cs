/*
 * Result row giving a value for a material class and measure by location and resource per period.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model.Results
{
	public class MaterialRemovedByResource
	{
		public int Period;
		public string Location;
		public string Resource;
		public string MaterialClass;
		public string Measure;
		public double Value;
	}
}
