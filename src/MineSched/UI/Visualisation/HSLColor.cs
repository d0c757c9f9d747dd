using System;
using System.Drawing;
using MineSched.WinForms;

namespace MineSched.UI.Visualisation
{
	/// <summary>
	/// A colour given by hue, saturation and luminosity, each on the 0 to 240 scale of the Windows
	/// colour dialog. A hue of 240 is a full turn, so 0 is red, 80 green and 160 blue.
	/// </summary>
	public struct HSLColor
	{
		private readonly double hue;
		private readonly double saturation;
		private readonly double luminosity;

		public HSLColor(double hue, double saturation, double luminosity)
		{
			this.hue = hue;
			this.saturation = saturation;
			this.luminosity = luminosity;
		}

		/// <summary>
		/// Converts to an opaque RGB colour, to the nearest degree of hue and percent of saturation
		/// and luminosity: black has all three at zero, so shifting it by them gives the colour.
		/// </summary>
		public Color ToRGB()
		{
			return GraphicsHelper.GetHSLShiftedColour(Color.Black, (int)Math.Round(hue * 360 / 240),
				(int)Math.Round(saturation * 100 / 240), (int)Math.Round(luminosity * 100 / 240));
		}
	}
}
