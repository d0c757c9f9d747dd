using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MineSched.WinForms
{
    /// <summary>
    /// Colour mixing, tinting, image scaling and rounded shapes for GDI+ drawing.
    /// </summary>
    public static class GraphicsHelper
    {
        /// <summary>
        /// Largest side of an image after CreateScaledDownImage.
        /// </summary>
        const int MaxImageSize = 128;

        /// <summary>
        /// Blends two colours, alpha included: amount 0 gives from, 1 gives to.
        /// </summary>
        public static Color Mix(Color from, Color to, float amount)
        {
            return Color.FromArgb(
                Mix(from.A, to.A, amount),
                Mix(from.R, to.R, amount),
                Mix(from.G, to.G, amount),
                Mix(from.B, to.B, amount));
        }

        static int Mix(int from, int to, float amount)
        {
            return Math.Max(0, Math.Min(255, (int)Math.Round(from + (to - from) * amount)));
        }

        /// <summary>
        /// A colour matrix that multiplies each channel of an image by the channel of the colour,
        /// so white becomes the colour and the colour's alpha fades the image.
        /// </summary>
        public static ColorMatrix CreateColorMatrix(Color colour)
        {
            return new ColorMatrix(new[]
            {
                new[] { colour.R / 255f, 0, 0, 0, 0 },
                new[] { 0, colour.G / 255f, 0, 0, 0 },
                new[] { 0, 0, colour.B / 255f, 0, 0 },
                new[] { 0, 0, 0, colour.A / 255f, 0 },
                new[] { 0, 0, 0, 0, 1f },
            });
        }

        /// <summary>
        /// Draws the image into the rectangle tinted by the colour (see CreateColorMatrix).
        /// </summary>
        public static void DrawTintedImage(this System.Drawing.Graphics g, Image image, Color colour, RectangleF rect)
        {
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(CreateColorMatrix(colour), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                var points = new[] { rect.Location, new PointF(rect.Right, rect.Top), new PointF(rect.Left, rect.Bottom) };
                g.DrawImage(image, points, new RectangleF(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>
        /// A new width x height bitmap holding the image. With stretch the image fills it;
        /// otherwise it keeps its proportions and is centred on a transparent background.
        /// </summary>
        public static Image CreateScaledImage(Image image, int width, int height, bool stretch)
        {
            var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            var target = new RectangleF(0, 0, width, height);
            if (!stretch)
            {
                float scale = Math.Min(width / (float)image.Width, height / (float)image.Height);
                float w = image.Width * scale;
                float h = image.Height * scale;
                target = new RectangleF((width - w) / 2, (height - h) / 2, w, h);
            }
            using (var g = System.Drawing.Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(image, target);
            }
            return result;
        }

        /// <summary>
        /// Shrinks an image (e.g. one loaded from a file) so its larger side is at most 128
        /// pixels, keeping its proportions. A smaller image is returned as it is.
        /// </summary>
        public static Image CreateScaledDownImage(Image image)
        {
            if (image.Width <= MaxImageSize && image.Height <= MaxImageSize)
            {
                return image;
            }
            float scale = Math.Min(MaxImageSize / (float)image.Width, MaxImageSize / (float)image.Height);
            return CreateScaledImage(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)), true);
        }

        /// <summary>
        /// The outline of the rectangle with corners rounded to the radius, which is capped at
        /// half the shorter side.
        /// </summary>
        public static GraphicsPath GetRoundedRect(this RectangleF rect, float radius)
        {
            var path = new GraphicsPath();
            float d = 2 * Math.Min(radius, Math.Min(rect.Width, rect.Height) / 2);
            if (d <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            path.AddArc(rect.Left, rect.Top, d, d, 180, 90);
            path.AddArc(rect.Right - d, rect.Top, d, d, 270, 90);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            path.AddArc(rect.Left, rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// A gradient from one point and colour to another; a solid brush of the first colour when
        /// the points are the same, since a gradient needs a direction.
        /// </summary>
        public static Brush CreateLinearGradientBrush(PointF p1, PointF p2, Color color1, Color color2)
        {
            if (p1 == p2)
            {
                return new SolidBrush(color1);
            }
            return new LinearGradientBrush(p1, p2, color1, color2);
        }

        /// <summary>
        /// A gradient across the rectangle at the angle (degrees clockwise from the X axis); a
        /// solid brush of the first colour when the rectangle has no area.
        /// </summary>
        public static Brush CreateLinearGradientBrush(RectangleF rect, Color color1, Color color2, float angle)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return new SolidBrush(color1);
            }
            return new LinearGradientBrush(rect, color1, color2, angle);
        }

        /// <summary>
        /// The custom colours of a ColorDialog (0x00BBGGRR values) as colours; null stays null.
        /// </summary>
        public static Color[] ConvertCustomColors(int[] colors)
        {
            if (colors == null)
            {
                return null;
            }
            return Array.ConvertAll(colors, c => Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF));
        }

        /// <summary>
        /// Colours as the custom colours of a ColorDialog (0x00BBGGRR values); null stays null.
        /// </summary>
        public static int[] ConvertCustomColors(Color[] colors)
        {
            if (colors == null)
            {
                return null;
            }
            return Array.ConvertAll(colors, c => c.R | (c.G << 8) | (c.B << 16));
        }

        /// <summary>
        /// Shifts a colour in hue (degrees), saturation and lightness (percentage points), keeping
        /// its alpha. Saturation and lightness stay within 0 to 100.
        /// </summary>
        public static Color GetHSLShiftedColour(Color colour, int hueShift, int saturationShift, int lightnessShift)
        {
            double h = colour.GetHue() + hueShift;
            double s = colour.GetSaturation() * 100 + saturationShift;
            double l = colour.GetBrightness() * 100 + lightnessShift;
            h = ((h % 360) + 360) % 360;
            s = Math.Max(0, Math.Min(100, s)) / 100;
            l = Math.Max(0, Math.Min(100, l)) / 100;

            // HSL to RGB: chroma c spread over the six hue sectors, then lifted by m.
            double c = (1 - Math.Abs(2 * l - 1)) * s;
            double x = c * (1 - Math.Abs((h / 60) % 2 - 1));
            double m = l - c / 2;
            double r = 0, g = 0, b = 0;
            switch ((int)(h / 60))
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            return Color.FromArgb(colour.A, ToByte(r + m), ToByte(g + m), ToByte(b + m));
        }

        static int ToByte(double v)
        {
            return Math.Max(0, Math.Min(255, (int)Math.Round(v * 255)));
        }
    }
}
