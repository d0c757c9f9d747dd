// Stand-in for the Eyeshot renderer: labels drawn flat on the screen at a projected point.
using System;
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Labels
{
    public abstract class Label : IDisposable
    {
        protected Label(Point3D anchorPoint, Color color)
        {
            AnchorPoint = anchorPoint;
            Color = color;
        }

        public Point3D AnchorPoint { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;

        public virtual void Dispose()
        {
        }

        /// <summary>Paints the label with its anchor at the given window point.</summary>
        internal abstract void Paint(Graphics graphics, PointF anchor);
    }

    /// <summary>Text at the end of a vertical leader rising the given number of pixels from the anchor.</summary>
    public class LeaderAndText : Label
    {
        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, int leaderLength)
            : base(anchorPoint, color)
        {
            Text = text;
            Font = font;
            LeaderLength = leaderLength;
        }

        public string Text { get; set; }
        public Font Font { get; set; }
        public int LeaderLength { get; set; }

        internal override void Paint(Graphics graphics, PointF anchor)
        {
            var end = new PointF(anchor.X, anchor.Y - LeaderLength);
            if (LeaderLength > 0)
            {
                using (var pen = new Pen(Color))
                    graphics.DrawLine(pen, anchor, end);
            }
            var font = Font ?? SystemFonts.DefaultFont;
            var size = graphics.MeasureString(Text ?? string.Empty, font);
            using (var brush = new SolidBrush(Color))
                graphics.DrawString(Text ?? string.Empty, font, brush, end.X, end.Y - size.Height);
        }
    }

    /// <summary>An image placed with its hotspot on the anchor.</summary>
    public class ImageOnly : Label
    {
        public ImageOnly(Point3D anchorPoint, Bitmap image, int hotspotX, int hotspotY)
            : base(anchorPoint, Color.Black)
        {
            Image = image;
            HotspotX = hotspotX;
            HotspotY = hotspotY;
        }

        public Bitmap Image { get; set; }
        public int HotspotX { get; set; }
        public int HotspotY { get; set; }

        internal override void Paint(Graphics graphics, PointF anchor)
        {
            if (Image != null)
                graphics.DrawImage(Image, anchor.X - HotspotX, anchor.Y - HotspotY, Image.Width, Image.Height);
        }
    }

    /// <summary>
    /// Text at an anchor. UpdatePos and DrawWithOffset place and draw it through the OpenGL matrices,
    /// which the stand-in does not have: they do nothing. In a viewport's Labels it paints as text.
    /// </summary>
    public class TextOnly : Label
    {
        public TextOnly(double x, double y, double z, string text, Font font, Color color)
            : base(new Point3D(x, y, z), color)
        {
            Text = text;
            Font = font;
        }

        public string Text { get; set; }
        public Font Font { get; set; }

        public void UpdatePos(double[] projectionMatrix, double[] modelViewMatrix, int[] viewport)
        {
        }

        public void DrawWithOffset(int dx, int dy)
        {
        }

        internal override void Paint(Graphics graphics, PointF anchor)
        {
            using (var brush = new SolidBrush(Color))
                graphics.DrawString(Text ?? string.Empty, Font ?? SystemFonts.DefaultFont, brush, anchor);
        }
    }
}
