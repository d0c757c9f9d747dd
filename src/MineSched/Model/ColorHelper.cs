/*
 * Picks random known colors and blends two colors. The static constructor splits KnownColors into
 * system colors, which have a matching Color property on SystemColors, and the rest, which become
 * StandardColors, the default pool for random picks. A random pick retries until a predicate
 * accepts the color. Mix blends the colors channel by channel and clamps the result.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Reflection;

namespace MineSched.Model
{
    public class ColorHelper
    {
        public static readonly KnownColor[] KnownColors = (KnownColor[])Enum.GetValues(typeof(KnownColor));
        public static readonly KnownColor[] StandardColors;
        public static readonly KnownColor[] SystemColors;

        private static Random rand;
        static ColorHelper()
        {
            // Indirectly filter out the 'standard colors' (get all the system colors);

            var namesToKnownColors=KnownColors.ToDictionary(c => c.ToString(), c => c);
            
            var systemPropertyInfos = typeof(SystemColors).GetProperties().Where(p => p.PropertyType == typeof(Color));
            // Each SystemColors property name must also be a KnownColor name, or this lookup
            // throws during type initialization.
            var friendlyNamesToKnowColors = systemPropertyInfos.ToDictionary(p => p.Name, p => namesToKnownColors[p.Name]);
            SystemColors = friendlyNamesToKnowColors.Values.ToArray();
            StandardColors = KnownColors.Except(SystemColors).ToArray();
            rand = new Random();
        }

        public static Color GetRandomColor()
        {
            return GetRandomColor(StandardColors);
        }
        public static Color GetRandomColor(KnownColor[] colors)
        {
            return GetRandomColor(colors, c => c.GetBrightness() >= 0.20);
        }

        /// <summary>
        /// Black has brightness 0, so the default test rejects it and forces at least one pick. If
        /// no color in the array passes, the loop never ends. An empty array makes the indexer
        /// throw, unless the predicate accepts Black.
        /// </summary>
        public static Color GetRandomColor(KnownColor[] colors, Func<Color, bool> acceptColorFunc)
        {
            Color color = Color.Black;

            //Try to find a nice color
            while (!acceptColorFunc(color))
            {
                color = Color.FromKnownColor(colors[rand.Next(colors.Length)]);
            }
            return color;
        }
        /// <summary>
        /// Linear blend per channel, alpha included. Red (255,0,0,255) mixed with Blue
        /// (0,0,255,255) at 0.5 gives 0.5/0/0.5/1.0, which becomes ARGB(255,127,0,127). A frac
        /// outside 0..1 extrapolates, and FromARGB clamps the result.
        /// </summary>
        public static Color Mix(Color from, Color to, float frac)
        {
            var f = new float[] { (1 - frac) * (from.R / 255f), (1 - frac) * (from.G / 255f), (1 - frac) * (from.B / 255f), (1 - frac) * (from.A / 255f) };
            var t = new float[] { frac * (to.R / 255f), frac * (to.G / 255f), frac * (to.B / 255f), frac * (to.A / 255f) };
            return FromARGB(f[0] + t[0], f[1] + t[1], f[2] + t[2], f[3] + t[3]);
        }

        /// <summary>
        /// The cast truncates rather than rounds, so 127.5 becomes 127. Each channel is then
        /// clamped to 0..255 so Color.FromArgb accepts it.
        /// </summary>
        private static Color FromARGB(float r, float g, float b, float a)
        {
            int ir = (int)(r * 255f);
            int ig = (int)(g * 255f);
            int ib = (int)(b * 255f);
            int ia = (int)(a * 255f);

            ir = Math.Min(255, Math.Max(ir, 0));
            ig = Math.Min(255, Math.Max(ig, 0));
            ib = Math.Min(255, Math.Max(ib, 0));
            ia = Math.Min(255, Math.Max(ia, 0));

            return Color.FromArgb(ia, ir, ig, ib);
        }
    }
}
