/*
 * Holds a set of colors. Colors returns the stored array itself, so changes to its elements show
 * through.
 */
using System.Drawing;

namespace MineSched.UI.Core.ColorPicking {
    public class ColorTheme {
        readonly Color[] colors;

        public ColorTheme(params Color[] colors) {
            this.colors = colors;
        }

        public Color[] Colors {
            get { return colors; }
        }
    }
}
