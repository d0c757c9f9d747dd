/*
 * Result row giving a value for a material class and measure, by location, group and bench
 * elevation, per period.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model.Results
{
	public class MaterialRemovedByBenchAndGroup
	{
		public int Period;
		public string Location;
		public string Group;
		public double Elevation;
		public string MaterialClass;
		public string Measure;
		public double Value;
	}
}
