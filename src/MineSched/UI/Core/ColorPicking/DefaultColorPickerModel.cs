using System;
using System.Drawing;

namespace MineSched.UI.Core.ColorPicking
{
	/// <summary>
	/// Builds the palette the picker starts with: ten theme columns, each a base colour over five
	/// shades of it, and a row of ten standard colours.
	/// </summary>
	public static class DefaultColorPickerModel
	{
		static readonly Color[] ThemeBaseColors =
		{
			Color.White, Color.Black, Color.FromArgb(238, 236, 225), Color.FromArgb(31, 73, 125),
			Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89),
			Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70)
		};

		static readonly Color[] StandardColors =
		{
			Color.FromArgb(192, 0, 0), Color.Red, Color.FromArgb(255, 192, 0), Color.Yellow,
			Color.FromArgb(146, 208, 80), Color.FromArgb(0, 176, 80), Color.FromArgb(0, 176, 240),
			Color.FromArgb(0, 112, 192), Color.FromArgb(0, 32, 96), Color.FromArgb(112, 48, 160)
		};

		public static ColorPickerModel Create()
		{
			var model = new ColorPickerModel();
			foreach(Color baseColor in ThemeBaseColors)
			{
				model.Themes.Add(new ColorTheme(Shades(baseColor)));
			}
			model.StandardColors.AddRange(StandardColors);
			return model;
		}

		/// <summary>
		/// The base colour, then five shades: light colours get darker, dark colours lighter, and
		/// mid-tones run from lighter to darker.
		/// </summary>
		static Color[] Shades(Color baseColor)
		{
			float brightness = baseColor.GetBrightness();
			float[] factors;
			if(brightness > 0.9f)
				factors = new[] { -0.05f, -0.15f, -0.25f, -0.35f, -0.5f };
			else if(brightness < 0.1f)
				factors = new[] { 0.5f, 0.35f, 0.25f, 0.15f, 0.05f };
			else
				factors = new[] { 0.8f, 0.6f, 0.4f, -0.25f, -0.5f };
			var colors = new Color[6];
			colors[0] = baseColor;
			for(int i = 0 ; i < 5 ; i++)
			{
				colors[i + 1] = Tint(baseColor, factors[i]);
			}
			return colors;
		}

		/// <summary>
		/// Moves each channel towards white (positive factor) or black (negative factor).
		/// </summary>
		static Color Tint(Color color, float factor)
		{
			Func<int, int> channel = c => factor >= 0
				? (int)Math.Round(c + (255 - c) * factor)
				: (int)Math.Round(c * (1 + factor));
			return Color.FromArgb(channel(color.R), channel(color.G), channel(color.B));
		}
	}
}
