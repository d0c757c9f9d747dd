/*
 * Immutable pair of left and right fractions; the constructor takes left first.
 */
namespace MineSched.Maths
{
	public struct MappingPair
	{
		public readonly double Right;
		public readonly double Left;

		public MappingPair(double leftFraction, double rightFraction)
		{
			this.Right = rightFraction;
			this.Left = leftFraction;
		}
	}
}
