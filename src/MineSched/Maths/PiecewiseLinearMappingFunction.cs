namespace MineSched.Maths
{
	/// <summary>
	/// Maps left values to right values by linear interpolation between the pairs, which are
	/// expected to be sorted by Left ascending.
	/// </summary>
	public class PiecewiseLinearMappingFunction
	{
		private readonly MappingPair[] mapping;

		public PiecewiseLinearMappingFunction(MappingPair[] mapping)
		{
			this.mapping = mapping;
		}

		/// <summary>
		/// Get the fraction of the right function value for a given left function value.
		/// </summary>
		/// <param name="left">The left value.</param>
		/// <returns>The right function value for the given left function value.</returns>
		public double GetRightForLeft(double left)
		{
			double result;
			// An empty mapping acts as the identity.
			if (this.mapping.Length == 0)
			{
				result = left;
			}
			else if (left <= this.mapping[0].Left || this.mapping.Length == 1)
			{
				result = this.mapping[0].Right;
			}
			else if (left >= this.mapping[this.mapping.Length - 1].Left)
			{
				result = this.mapping[this.mapping.Length - 1].Right;
			}
			else
			{
				result = double.NaN;
				for (int i = 1; i < this.mapping.Length; i++)
				{
					var prev = this.mapping[i - 1];
					var curr = this.mapping[i];
					// Example: pairs (0, 0) and (10, 100) map 2.5 to 25. At a shared Left the loop
					// keeps running, so the later segment's value is returned.
					if (left >= prev.Left && left <= curr.Left)
					{
						var f = (left - prev.Left) / (curr.Left - prev.Left);
						result = prev.Right + f * (curr.Right - prev.Right);
					}
				}
			}

			return result;
		}
	}
}
