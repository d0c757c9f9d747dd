/*
 * Pairs a color with the rectangle it occupies, both fixed at construction.
 */
using System.Drawing;

namespace MineSched.UI.Core.ColorPicking {
    class ColorItem {
		public readonly Rectangle Rectangle;
		public readonly Color Color;


		public ColorItem(Color color, Rectangle rectangle) {
			Color = color;
			Rectangle = rectangle;
		}
	}
}
