/*
 * Holds the canvas and text colors for drawing a whole diagram, and a flag for suppressing text
 * that is too small. There are two preset instances: a screen preset that suppresses small text on
 * black, and a print preset that draws dark text on a transparent canvas.
 */
using MineSched.WinForms;
using System.Drawing;
namespace Diagram.GDI {
    /// <summary>
    /// Appearance an entire diagram, including both visual items and links
    /// </summary>
    public class DiagramAppearance {
        public Color CanvasBackground;
        public Color ItemTextColor;
        public Color LinkTextColor;
        public bool BlockTextWhenTooSmall;
        /// <summary>
        /// The presets are shared mutable instances, so changing a field on one affects every user
        /// of that preset.
        /// </summary>
        public static DiagramAppearance DefaultScreenAppearance = new DiagramAppearance {
            BlockTextWhenTooSmall = true,
            CanvasBackground = Color.Black,
            ItemTextColor = Color.White,
            LinkTextColor = Color.LightGray
        };
        public static DiagramAppearance DefaultPrintAppearance = new DiagramAppearance {
            BlockTextWhenTooSmall = false,
            CanvasBackground = Color.Transparent,
            ItemTextColor = Color.FromArgb(0,0,0),
            LinkTextColor = Color.FromArgb(50,50,50)
        };

    }
}
