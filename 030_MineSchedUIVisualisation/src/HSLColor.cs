using System;
using System.Drawing;

namespace MineSched.UI.Visualisation
{
	/// <summary>
	/// A colour given by hue, saturation and luminosity, each on the 0 to 240 scale of the Windows
	/// colour dialog. A hue of 240 is a full turn, so 0 is red, 80 green and 160 blue.
	/// </summary>
	public struct HSLColor
	{
		private const double Scale = 240.0;

		private readonly double hue;
		private readonly double saturation;
		private readonly double luminosity;

		public HSLColor(double hue, double saturation, double luminosity)
		{
			this.hue = hue;
			this.saturation = saturation;
			this.luminosity = luminosity;
		}

		public double Hue { get { return hue; } }

		public double Saturation { get { return saturation; } }

		public double Luminosity { get { return luminosity; } }

		/// <summary>
		/// Converts to an opaque RGB colour.
		/// </summary>
		public Color ToRGB()
		{
			var h = ((hue % Scale) + Scale) % Scale / Scale;
			var s = Clamp(saturation / Scale);
			var l = Clamp(luminosity / Scale);
			if (s == 0)
			{
				var grey = ToByte(l);
				return Color.FromArgb(grey, grey, grey);
			}
			var q = l < 0.5 ? l * (1 + s) : l + s - l * s;
			var p = 2 * l - q;
			return Color.FromArgb(ToByte(HueToChannel(p, q, h + 1.0 / 3)),
				ToByte(HueToChannel(p, q, h)),
				ToByte(HueToChannel(p, q, h - 1.0 / 3)));
		}

		private static double HueToChannel(double p, double q, double t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			if (t < 1.0 / 6) return p + (q - p) * 6 * t;
			if (t < 0.5) return q;
			if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
			return p;
		}

		private static double Clamp(double value)
		{
			return Math.Max(0, Math.Min(1, value));
		}

		private static int ToByte(double value)
		{
			return (int)Math.Round(Clamp(value) * 255);
		}
	}
}
