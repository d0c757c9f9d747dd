using System.Drawing;
using System.Drawing.Drawing2D;

namespace Arrows
{
    /// <summary>
    /// Draws a solid arrow as one outline: a shaft a third of the head's width, and a head Height
    /// long and Height wide at the far end. The outline is filled with the brush and stroked with
    /// the pen.
    /// </summary>
    public class ArrowRenderer
    {
        public ArrowRenderer(float height)
        {
            Height = height;
        }

        /// <summary>
        /// The length (and width) of the arrow head.
        /// </summary>
        public float Height { get; set; }

        public void DrawArrow(Graphics g, Pen pen, Brush brush, PointF from, PointF to)
        {
            var a = new Vector(from.X, from.Y);
            var b = new Vector(to.X, to.Y);
            var d = b - a;
            float length = d.Length;
            if (length <= 0)
            {
                return;
            }
            var along = (1 / length) * d;
            var across = new Vector(-along.Y, along.X);

            // A head longer than the arrow takes the whole length.
            float head = System.Math.Min(Height, length);
            float shaft = Height / 6;
            float wing = Height / 2;
            var neck = b - head * along;

            var points = new[]
            {
                a + shaft * across,
                neck + shaft * across,
                neck + wing * across,
                b,
                neck - wing * across,
                neck - shaft * across,
                a - shaft * across,
            };
            var outline = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                outline[i] = new PointF(points[i].X, points[i].Y);
            }

            using (var path = new GraphicsPath())
            {
                path.AddPolygon(outline);
                if (brush != null)
                {
                    g.FillPath(brush, path);
                }
                if (pen != null)
                {
                    g.DrawPath(pen, path);
                }
            }
        }
    }
}
