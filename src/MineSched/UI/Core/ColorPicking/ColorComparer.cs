/*
 * Compares colors by their red, green and blue channels only, ignoring alpha, and hashes by
 * packing those channels into one integer.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MineSched.UI.Core.ColorPicking
{
	public class ColorComparer : IEqualityComparer<Color>
	{
		public static bool ColorEquals(Color a, Color b)
		{
			return a.R == b.R && a.G == b.G && a.B == b.B;
		}


		#region IEqualityComparer<Color> Members

		public bool Equals(Color x, Color y)
		{
			return ColorEquals(x, y);
		}

		public int GetHashCode(Color color)
		{
			// Red fills bits 0 to 7, green 8 to 15 and blue 16 to 23, so (1, 2, 3) hashes to
			// 0x030201.
			return color.R | (color.G << 8) | (color.B << 16);
		}

		#endregion
	}
}
