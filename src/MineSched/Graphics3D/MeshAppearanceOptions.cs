using System.Drawing;

namespace MineSched.Graphics3D
{
    /// <summary>
    /// Provides mesh appearance options for use when creating a mesh entity.
    /// </summary>
    public struct MeshAppearanceOptions
    {
        /// <summary>
        /// Flags enum. Solid and VerticalGradient select the fill, and HighlightEdges is an extra
        /// bit that can be combined with either, e.g. Solid | HighlightEdges.
        /// </summary>
        [System.Flags]
        [MineSched.Util.Localization.NonLocalised]
        public enum MeshStyle
        {
            None = 0,
            Solid = 1,
            VerticalGradient = 2,

            // Additional properties.
            HighlightEdges = 4
        }

        /// <summary>
        /// The mesh style.
        /// </summary>
        public MeshStyle Style;

        /// <summary>
        /// The primary colour
        /// </summary>
        public Color Color1;

        /// <summary>
        /// The secondary color.
        /// </summary>
        public Color Color2;

        /// <summary>
        /// Initialises a new instance of the <see cref="MeshAppearanceOptions"/> struct.
        /// </summary>
        /// <param name="color"></param>
        public MeshAppearanceOptions(Color color)
        {
            Style = MeshStyle.Solid;
            Color1 = color;
            Color2 = color;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="MeshAppearanceOptions"/> struct.
        /// </summary>
        /// <param name="colorUpper"></param>
        /// <param name="colorLower"></param>
        public MeshAppearanceOptions(Color colorUpper, Color colorLower)
        {
            Style = MeshStyle.VerticalGradient;
            Color1 = colorUpper;
            Color2 = colorLower;

            // A gradient requires both colours to be fully opaque. Any alpha below 255 throws, so
            // a gradient instance is never constructed with transparency.
            if (Color1.A != 255 || Color2.A != 255)
            {
                throw new System.InvalidOperationException("It is not possible to create a mesh using transparency and a gradient.");
            }
        }

        /// <summary>
        /// The clarity opacity.
        /// </summary>
        public int Opacity
        {
            get
            {
                // None, or any style that includes the Solid bit, reports Color1's alpha. A
                // gradient without Solid always reports 255, because the gradient constructor
                // rejects transparency.
                if (Style == MeshStyle.None
                    || (Style & MeshStyle.Solid) != 0)
                {
                    return Color1.A;
                }

                return 255;
            }
        }

        /// <summary>
        /// Returns the appearance for this mesh options style, marked as focused.
        /// </summary>
        /// <returns></returns>
        public MeshAppearanceOptions MakeFocusedAppearance()
        {
            // Moves the alpha halfway towards opaque, using integer division, and replaces the
            // colour with a fixed highlight RGB. For example, A = 100 gives 255 - (155 / 2) = 255
            // - 77 = 178, and A = 255 stays 255.
            var color1 = Color.FromArgb(255 - ((255 - Color1.A) / 2), Color.FromArgb(255, 215, 255, 25));

            // The single-colour constructor sets Solid, so the initializer copies the original
            // style back. Color2 equals Color1 in the result, whatever the style.
            return new MeshAppearanceOptions(color1)
            {
                Style = Style
            };
        }
    }
}
