/*
 * Result row with added, removed and balance amounts for a material class and measure at a
 * location per period.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model.Results
{
	public class MaterialAddedBalanceRemoved
	{
		public int Period;
		public string Location;
		public string MaterialClass;
		public string Measure;
		public double Added;
		public double Removed;
		public double Balance;
	}
}
