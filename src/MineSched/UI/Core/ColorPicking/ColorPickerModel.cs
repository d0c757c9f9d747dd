/*
 * Holds the palette a color picker offers: a list of standard colors, a list of color themes, and
 * a most-recent-first list of custom colors. A color that matches any standard or theme color by
 * RGB never enters the recent list. EnsureRecentColor adds a color only when it is absent and
 * leaves the order alone. AddToRecentColors always moves the color to the front.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MineSched.UI.Core.ColorPicking
{
	public class ColorPickerModel
	{
		static ColorPickerModel defaultModel;

		readonly List<Color> recentCustomColors = new List<Color>();
		readonly List<ColorTheme> themes = new List<ColorTheme>();
		readonly List<Color> standardColors = new List<Color>();

		public static ColorPickerModel Default
		{
			get
			{
				// Built lazily by DefaultColorPickerModel on first read and shared by every later
				// caller.
				if(defaultModel == null)
				{
					defaultModel = DefaultColorPickerModel.Create();
				}
				return defaultModel;
			}
		}

		public List<Color> StandardColors
		{
			get { return standardColors; }
		}

		public IEnumerable<Color> RecentColors
		{
			get { return recentCustomColors; }
		}

		public List<ColorTheme> Themes
		{
			get { return themes; }
		}

		/// <summary>
		/// Yields the standard colors first, then each theme's colors. It is enumerated lazily, so
		/// IsKnownColor stops at the first match.
		/// </summary>
		IEnumerable<Color> KnownColors
		{
			get
			{
				foreach(Color standardColor in standardColors)
				{
					yield return standardColor;
				}
				foreach(ColorTheme theme in themes)
				{
					foreach(Color color in theme.Colors)
					{
						yield return color;
					}
				}
			}
		}

		public void EnsureRecentColor(Color? nullableColor)
		{
			if(nullableColor == null)
				return;
			Color color = nullableColor.Value;
			if(IsKnownColor(color))
				return;
			if(!recentCustomColors.Any(c => ColorComparer.ColorEquals(c, color)))
			{
				recentCustomColors.Insert(0, color);
			}
		}

		public void AddToRecentColors(Color? nullableColor)
		{
			if(nullableColor == null)
				return;
			Color color = nullableColor.Value;
			if(IsKnownColor(color))
				return;
			// Drops every RGB-equal entry before inserting. For example, a list B, A, C becomes A,
			// B, C after A is added.
			recentCustomColors.RemoveAll(c => ColorComparer.ColorEquals(c, color));
			recentCustomColors.Insert(0, color);
		}

		bool IsKnownColor(Color color)
		{
			foreach(Color knownColor in KnownColors)
			{
				if(ColorComparer.ColorEquals(knownColor, color))
					return true;
			}
			return false;
		}
	}
}
