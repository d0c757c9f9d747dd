/*
 * Result row naming a block number and fraction for a location in a period.
 */
using MineSched.Maths;



namespace MineSched.Engine.Model.Results
{
	public class LastBlock
	{
		public int Period;
		public string Location;
		public int Block;
		public double Fraction;
	}
}
