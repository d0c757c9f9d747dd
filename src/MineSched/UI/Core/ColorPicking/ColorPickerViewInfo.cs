/*
 * Computes and caches the pixel layout of a color picker and maps mouse positions onto it. The
 * layout has heading strips, a grid of color boxes in ten columns and a bottom menu item.
 * DoLayoutRectangles rebuilds every rectangle from the picker's size and its model's themes,
 * standard colors and up to ten recent colors. LayoutRectangles decides when that rebuild runs.
 * Each box is also unioned into a keyed group rectangle. Selection and hover state are stored here
 * but not changed by this class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MineSched.UI.Core.ColorPicking
{
	class ColorPickerViewInfo
	{
		readonly ColorPicker picker;
		/// <summary>
		/// Bounding rectangles keyed by strings from GetGroupKey, cleared and refilled on each
		/// layout.
		/// </summary>
		readonly Dictionary<object, Rectangle> groupsOfColors = new Dictionary<object, Rectangle>();
		/// <summary>
		/// Every laid-out color box, in theme, standard, then recent order. HitTest returns the
		/// first box that contains the point.
		/// </summary>
		readonly List<ColorItem> colorsAndRectangles = new List<ColorItem>();

		Rectangle themeColorsHeadingRect;
		Rectangle standardColorsHeadingRect;
		Rectangle recentColorsHeadingRect;
		Rectangle moreColorsMenuItemRect;

		bool hasRecentColors;
		bool laidOut;
		Rectangle minimumRectangle;
		Rectangle clientRectangle;
		/// <summary>
		/// The client rectangle used by the last layout, which LayoutRectangles compares against to
		/// detect a move or resize.
		/// </summary>
		Rectangle lastClientRectangle;

		public ColorPickerViewInfo(ColorPicker picker)
		{
			this.picker = picker;
		}

		public Rectangle MinimumRectangle
		{
			get { return minimumRectangle; }
		}

		public ColorItem SelectedBox { get; set; }

		public ColorItem BoxUnderMouse { get; set; }

		public bool IsMoreColorsMenuItemUnderMouse { get; set; }

		internal Dictionary<object, Rectangle> GroupsOfColors
		{
			get { return groupsOfColors; }
		}

		internal List<ColorItem> ColorsAndRectangles
		{
			get { return colorsAndRectangles; }
		}

		internal Rectangle ThemeColorsHeadingRect
		{
			get { return themeColorsHeadingRect; }
		}

		internal Rectangle StandardColorsHeadingRect
		{
			get { return standardColorsHeadingRect; }
		}

		internal Rectangle RecentColorsHeadingRect
		{
			get { return recentColorsHeadingRect; }
		}

		internal Rectangle MoreColorsMenuItemRect
		{
			get { return moreColorsMenuItemRect; }
		}

		internal Rectangle ClientRectangle
		{
			get { return clientRectangle; }
		}

		internal bool HasRecentColors
		{
			get { return hasRecentColors; }
		}

		internal ColorPickerModel Model
		{
			get { return picker.Model; }
		}

		internal int Width
		{
			get { return picker.Width; }
		}

		internal int Height
		{
			get { return picker.Height; }
		}

		/// <summary>
		/// The more-colors item is checked before the boxes, and a point on neither gives an empty
		/// hit info. Before any layout every rectangle is empty, so nothing is hit.
		/// </summary>
		public ColorPickerHitInfo HitTest(MouseEventArgs e)
		{
			if(moreColorsMenuItemRect.Contains(e.Location))
				return new ColorPickerHitInfo(ColorPickerHitInfo.ItemType.MoreColorsMenuItem, null);
			foreach(ColorItem item in colorsAndRectangles)
			{
				if(item.Rectangle.Contains(e.Location))
					return new ColorPickerHitInfo(ColorPickerHitInfo.ItemType.ColorBox, item);
			}
			return new ColorPickerHitInfo();
		}

		internal void LayoutRectangles(bool force)
		{
			// Rebuilds when forced, on the first call, or when the client rectangle changed.
			// Changes to the model's colors are not detected here and need force set to true.
			if(force || !laidOut || lastClientRectangle != picker.ClientRectangle)
			{
				DoLayoutRectangles();
			}
		}

		/// <summary>
		/// A theme's first color (row 0) gets its own key. Its remaining colors share one key per
		/// column, so those shades union into a single rectangle.
		/// </summary>
		static object GetGroupKey(int row, int column)
		{
			if(row == 0) return string.Format("theme{0}", column);
			return string.Format("column{0}", column);
		}
		static object GetGroupKey(string section, int column)
		{
			// Produces keys such as standard3 or recents0, giving each standard and recent slot
			// its own group.
			return string.Format("{0}{1}", section, column);
		}

		void DoLayoutRectangles()
		{
			clientRectangle = picker.ClientRectangle;
			lastClientRectangle = clientRectangle;

			// Only ten recent colors are used, because they fill a single row of ten columns.
			Color[] recentColors = Model.RecentColors.Take(10).ToArray();
			// Leaves a two-pixel margin on every side.
			Rectangle contentRect = new Rectangle(2, 2, Width - 4, Height - 4);
			hasRecentColors = recentColors.Length > 0;
			const int heightOfHeadings = 18;
			const int heightOfSubheadings = 13;
			const int heightOfProgrammableColorRects = heightOfHeadings - 2;
			const int colorSize = 13;
			const int cellSpacing = 4;
			int numberOfRecentRows = hasRecentColors ? 1 : 0;

			colorsAndRectangles.Clear();
			groupsOfColors.Clear();

			// Sections stack downward from y = 2. The theme heading spans 2 to 20, the first-color
			// row 22 to 35 and the five shade rows 40 to 105. The standard heading spans 108 to
			// 126 and the standard row 128 to 141. The recent heading spans 144 to 162 and the
			// recent row 164 to 177.
			themeColorsHeadingRect = new Rectangle(contentRect.X, contentRect.Y, contentRect.Width, heightOfHeadings);
			Rectangle themeColorsEntryRect = new Rectangle(contentRect.X + cellSpacing / 2, themeColorsHeadingRect.Bottom + cellSpacing / 2, 166, heightOfSubheadings);
			Rectangle standardColorsEntryRect = new Rectangle(contentRect.X + cellSpacing / 2, themeColorsEntryRect.Bottom + cellSpacing + 1, 166, colorSize * 5);
			standardColorsHeadingRect = new Rectangle(contentRect.X, standardColorsEntryRect.Bottom + cellSpacing - 1, contentRect.Width, themeColorsHeadingRect.Height);
			Rectangle standardColorsEntryHeadingRect = new Rectangle(contentRect.X + cellSpacing / 2, standardColorsHeadingRect.Bottom + cellSpacing / 2, 166, heightOfSubheadings);
			recentColorsHeadingRect = new Rectangle(contentRect.X, standardColorsEntryHeadingRect.Bottom + cellSpacing - 1, contentRect.Width, themeColorsHeadingRect.Height);
			Rectangle recentColorsEntryHeadingRect = new Rectangle(contentRect.X + cellSpacing / 2, recentColorsHeadingRect.Bottom + cellSpacing / 2, 166, heightOfSubheadings);
			int bottomOfRecents = hasRecentColors ? recentColorsEntryHeadingRect.Bottom : standardColorsEntryHeadingRect.Bottom;
			// The menu item starts four pixels under the last row shown: at 181 with recent
			// colors, at 145 without.
			moreColorsMenuItemRect = new Rectangle(contentRect.X, bottomOfRecents + cellSpacing, contentRect.Width, heightOfProgrammableColorRects + cellSpacing + 1);
			// Rows are horizontal strips and columns are vertical strips. Intersecting one of each
			// yields a single 13-pixel box.
			Rectangle[] colorColumns = new Rectangle[10];
			Rectangle[] colorsRows = new Rectangle[7 + numberOfRecentRows];
			for(int widthIndex = 0 ; widthIndex < 10 ; widthIndex++)
				colorColumns[widthIndex] = new Rectangle(themeColorsEntryRect.X + widthIndex * (colorSize + cellSpacing), 0, colorSize, 1000);
			// Row indexes match a theme's color indexes: row 0 for its first color, rows 1 to 5
			// for the following ones.
			colorsRows[0] = themeColorsEntryRect;
			for(int heightIndex = 0 ; heightIndex < 5 ; heightIndex++)
				colorsRows[1 + heightIndex] = new Rectangle(standardColorsEntryRect.X, standardColorsEntryRect.Y + heightIndex * colorSize, standardColorsEntryRect.Width, colorSize);
			colorsRows[6] = standardColorsEntryHeadingRect;
			if(hasRecentColors)
				colorsRows[7] = recentColorsEntryHeadingRect;
			for(int themeNumber = 0 ; themeNumber < Model.Themes.Count ; themeNumber++)
			{
				ColorTheme theme = Model.Themes[themeNumber];
				for(int i = 0 ; i < theme.Colors.Length ; i++)
				{
					// The theme number picks the column and the color index picks the row.
					ColorItem box = new ColorItem(theme.Colors[i], Rectangle.Intersect(colorColumns[themeNumber], colorsRows[i]));
					colorsAndRectangles.Add(box);
					UnionGroup(GetGroupKey(i, themeNumber), box.Rectangle);
				}
			}
			for(int position = 0 ; position < Model.StandardColors.Count ; position++)
			{
				ColorItem box = new ColorItem(Model.StandardColors[position], Rectangle.Intersect(colorColumns[position], standardColorsEntryHeadingRect));
				colorsAndRectangles.Add(box);
				UnionGroup(GetGroupKey("standard", position), box.Rectangle);
			}
			if(hasRecentColors)
			{
				for(int i = 0 ; i < Math.Min(recentColors.Length, 10) ; i++)
				{
					ColorItem recentBox = new ColorItem(recentColors[i], Rectangle.Intersect(colorColumns[i], recentColorsEntryHeadingRect));
					this.colorsAndRectangles.Add(recentBox);
					UnionGroup(GetGroupKey("recents", i), recentBox.Rectangle);
				}
			}
			// The minimum size is the column block's right edge plus 4 by the menu item's bottom
			// plus 2. That gives 174 by 204, or 174 by 168 without recent colors.
			minimumRectangle = new Rectangle(0, 0, standardColorsEntryRect.Right + 4, moreColorsMenuItemRect.Bottom + 2);
			// Only the theme and standard headings and the menu item stretch to the larger of the
			// actual and minimum width. The color boxes keep fixed positions.
			contentRect = new Rectangle(2, 2, Math.Max(Width, MinimumRectangle.Width) - 4, Math.Max(Height, MinimumRectangle.Height) - 4);
			themeColorsHeadingRect.Width = contentRect.Width;
			standardColorsHeadingRect.Width = contentRect.Width;
			moreColorsMenuItemRect.Width = contentRect.Width;
			laidOut = true;
		}

		/// <summary>
		/// Enlarges the stored rectangle for a key to also cover the new one, or stores the
		/// rectangle on first use.
		/// </summary>
		void UnionGroup(object key, Rectangle rectangle)
		{
			Rectangle union;
			if(groupsOfColors.TryGetValue(key, out union))
			{
				rectangle = Rectangle.Union(union, rectangle);
			}
			groupsOfColors[key] = rectangle;
		}
	}
}
