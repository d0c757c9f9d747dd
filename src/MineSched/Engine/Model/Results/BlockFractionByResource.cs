/*
 * Result row giving a fraction of a numbered block for a resource, location and period.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model.Results
{
	public class BlockFractionByResource
	{
		public int Period;
		public string Location;
		public string Resource;
		public int Block;
		public double Fraction;
	}
}
