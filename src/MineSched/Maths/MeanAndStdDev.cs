/*
 * Immutable holder for a mean and a standard deviation, both set by the constructor.
 */
namespace MineSched.Maths
{
	public struct MeanAndStdDev
	{
		public readonly double Mean;
		public readonly double StandardDeviation;

		public MeanAndStdDev(double mean, double standardDeviation)
		{
			this.Mean = mean;
			this.StandardDeviation = standardDeviation;
		}
	}
}
