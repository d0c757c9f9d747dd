/*
 * Draws shapes, images, text and arrows given in graph coordinates onto a GDI+ Graphics surface.
 * The constructor sets a transform on the Graphics that moves the origin to the middle of the
 * client area and applies the zoom. Each drawing method then subtracts the camera position, so
 * whatever sits at the camera position lands in the middle of the view. For example, with an
 * 800x600 client area, zoom 2 and camera (100,50), the graph point (110,50) becomes (10,0), then
 * (20,0) after scaling, then pixel (420,300).
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using Arrows;
using MineSched.WinForms;

namespace Diagram.GDI
{
    /// <summary>
    /// A wrapper for all System.Drawing.Graphics objects, automatically applying transformations.
    /// </summary>
    class GraphicsWrapper
    {
        /// <summary>
        /// Position (center) of the camera or viewport into the graph, in Graph coordinates.
        /// </summary>
        readonly PointD cameraPos;

        /// <summary>
        /// The System.Drawing.Graphics object that will perform the actual drawing.
        /// </summary>
        readonly Graphics g;

        /// <summary>
        /// Creates a wrapper that centers the drawing in the client area and applies the zoom factor.
        /// </summary>
        /// <param name="graphics">System.Drawing.Graphics object that actually does the drawing</param>
        /// <param name="clientSize">Size of the client area of the GraphicsWrapper</param>
        /// <param name="cameraZoomFactor">Zoom factor</param>
        /// <param name="cameraPos">Position of the center of the image/camera/viewport</param>
        public GraphicsWrapper(Graphics graphics, System.Drawing.Size clientSize,
            float cameraZoomFactor, PointD cameraPos) {

            // The order of the two transform calls matters: GDI+ prepends each new transform, so
            // points are scaled first and then shifted to the middle. Odd client sizes lose half a
            // pixel because the division is integer division.
            g = graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TranslateTransform(clientSize.Width / 2, clientSize.Height / 2);
            g.ScaleTransform(cameraZoomFactor, cameraZoomFactor);
            this.cameraPos = cameraPos;
        }

        public void DrawEllipse(RectangleF rect, Brush fill, Pen outline) {
            // The rectangle is shifted only by the camera offset here, because the zoom and
            // centering come from the Graphics transform.
            rect = Transform(rect);
            if( fill != null )
                g.FillEllipse(fill, rect);
            if( outline != null )
                g.DrawEllipse(outline, rect);
        }

        public void DrawRectangle(RectangleF rect, Brush fill, Pen outline) {
            rect = Transform(rect);
            if( fill != null )
                g.FillRectangle(fill, rect);
            if( outline != null )
                g.DrawRectangle(outline, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// The corner radius is applied after the camera shift, so it is in graph units and is
        /// scaled by the zoom like the rectangle.
        /// </summary>
        public void DrawRoundedRectangle(RectangleF rect, float radius, Brush fill, Pen outline) {
            rect = Transform(rect);
            using( var path = rect.GetRoundedRect(radius) ) {
                if( fill != null )
                    g.FillPath(fill, path);
                if( outline != null )
                    g.DrawPath(outline, path);
            }
        }

        /// <summary>
        /// The gradient is anchored to the camera-shifted rectangle, so it lines up with a shape
        /// drawn through the same camera shift.
        /// </summary>
        public LinearGradientBrush CreateLinearGradientBrush(RectangleF rect, Color fromColor, Color toColor, LinearGradientMode mode) {
            rect = Transform(rect);
            return new LinearGradientBrush(rect, fromColor, toColor, mode);
        }

        public void DrawImage(Image image, RectangleF rect) {
            rect = Transform(rect);
            g.DrawImage(image, rect);
        }

        public void DrawTintedImage(Image image, Color color, RectangleF rect) {
            rect = Transform(rect);
            g.DrawTintedImage(image, color, rect);
        }

        public void DrawText(string text, Font font, Brush fill, RectangleF rect, StringFormat format) {
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            rect = Transform(rect);
            g.DrawString(text, font, fill, rect, format);
        }

        /// <summary>
        /// Draws text centred on the segment from a to b, rotated to match it, and restores the
        /// caller's transform afterwards.
        /// </summary>
        public void DrawTextOnLine(string text, Vector a, Vector b, float minDistanceToEnds, float baselineOffset, Font font, StringFormat format, Brush textColor) {
            var state = g.Transform;

            // Atan gives angles between -90 and 90 degrees, so the text is never upside down. For
            // example, a=(0,0) and b=(10,10) give 45. Near-vertical segments are fixed at 90 to
            // avoid dividing by almost zero.
            var angle = 0.0;
            if( Math.Abs(a.X - b.X) > 0.001 ) {
                angle = Math.Atan((b.Y - a.Y) / (b.X - a.X)) * 180 / Math.PI;
            } else {
                angle = 90;
            }
            var length = (a - b).Length;
            var h = font.Height;
            float bl = h / 2 + baselineOffset; //baseline (center) offset
            h *= 2; //space for two rows of text
            // The box is centred on the local origin, is as long as the segment and is two font
            // lines tall. It is moved up by half a line plus baselineOffset so that the text sits
            // beside the line rather than on it.
            var rect = new RectangleF(-(float) length / 2, -bl - h / 2, (float) length, h);
            // The box is trimmed by 5 at the start and by minDistanceToEnds plus 10 in total. When
            // the segment runs right to left, the start is also moved by baselineOffset.
            if( b.X > a.X ) {
                //left to right, offset from start
                rect.X += 5;
                rect.Width -= minDistanceToEnds + 10;
            } else {
                rect.X += baselineOffset + 5;
                rect.Width -= minDistanceToEnds + 10;
            }

            var center = new PointF(0.5f * (b.X + a.X), 0.5f * (b.Y + a.Y));
            center = Transform(center);
            // These transforms are added to the camera transform, so the midpoint is zoomed and
            // centred before the box is rotated around it.
            g.TranslateTransform(center.X, center.Y);
            g.RotateTransform((float) angle);

            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            g.DrawString(text, font, textColor, rect, format);
            // Restoring the saved matrix keeps the translate and rotate from affecting later draws
            // on the same Graphics.
            g.Transform = state;
        }

        public void DrawArrow(ArrowRenderer ar, Pen arrowPen, Brush arrowBrush, PointF fromF, PointF toF) {
            fromF = Transform(fromF);
            toF = Transform(toF);
            ar.DrawArrow(g, arrowPen, arrowBrush, fromF, toF);
        }

        public void DrawCurvedSimpleArrow(Pen pen, PointF[] points) {
            var transformed = new PointF[points.Length];
            for( int i = 0; i < transformed.Length; i++ ) {
                // The points are copied in reverse order, so the start cap of the path falls on
                // the last point the caller passed.
                transformed[i] = Transform(points[transformed.Length - i - 1]);
            }

            using( GraphicsPath path = new GraphicsPath() ) {
                path.AddLines(transformed);

                using( var silhouettePen = new Pen(pen.Color, pen.Width * 1.5f) ) {
                    silhouettePen.StartCap = LineCap.ArrowAnchor;
                    silhouettePen.DashStyle = DashStyle.Custom;
                    // With a tiny dash and a long gap, the wider pen leaves almost no line body
                    // and mostly paints its arrow-anchor start cap, which forms the arrowhead.
                    silhouettePen.DashPattern = new[] { 0.01f, 100.0f };
                    g.DrawPath(silhouettePen, path);
                }

                if( pen.DashStyle == DashStyle.Dot ) {
                    pen.DashOffset = 0.95f;
                }
                // This changes the caller's pen: its width drops to three quarters on every call.
                pen.Width = pen.Width * 0.75f;
                g.DrawPath(pen, path);
                //intentionally leave pen with changed DashOffset!!
            }
        }

        /// <summary>
        /// The end points are camera-shifted, so the gradient runs between where the points are
        /// drawn.
        /// </summary>
        public Brush CreateLinearGradientBrush(PointF p1, PointF p2, Color color1, Color color2) {
            p1 = Transform(p1);
            p2 = Transform(p2);
            return GraphicsHelper.CreateLinearGradientBrush(p1, p2, color1, color2);
        }

        /// <summary>
        /// Splits the gradient into flat bands, one per colour. Reading colors[1] means at least
        /// two colours are needed.
        /// </summary>
        public Brush GetSteppedGradientBrush(PointF a, PointF b, Color[] colors) {
            var brush = CreateLinearGradientBrush(a, b, colors[0], colors[1]);
            var lgb = brush as LinearGradientBrush;
            // The helper may return a brush that is not a LinearGradientBrush; in that case it is
            // returned unchanged.
            if( lgb != null ) {
                var colorBlend = new ColorBlend();
                colorBlend.Colors = new Color[colors.Length * 2];
                colorBlend.Positions = new float[colors.Length * 2];
                var w = 1.0f / colors.Length;
                var w2 = w / 100;
                for( int i = 0; i < colors.Length; i++ ) {
                    colorBlend.Colors[i * 2] = colors[i];
                    colorBlend.Colors[i * 2 + 1] = colors[i];
                    // Each colour fills its own band with two stops, leaving a small blend at the
                    // joins. For example, with 3 colours, w=1/3 and w2=1/300, so colour 0 runs
                    // from about 0.0033 to 0.3300 and colour 1 from about 0.3367 to 0.6633.
                    colorBlend.Positions[i * 2] = i * w + w2;
                    colorBlend.Positions[i * 2 + 1] = (i + 1) * w - w2;
                }

                //make sure start and end of colorBlend are still what the user requested
                colorBlend.Positions[0] = 0.0f;
                colorBlend.Positions[colorBlend.Positions.Length - 1] = 1.0f;
                lgb.Blend = new Blend { Factors = new[] { 0, 0.1f }, Positions = new[] { 0, 1.0f } };
                lgb.InterpolationColors = colorBlend;
            }
            return brush;
        }



        #region Private Helpers

        /// <summary>
        /// Moves a point into camera-relative coordinates; zoom and centering are left to the
        /// Graphics transform.
        /// </summary>
        PointF Transform(System.Drawing.PointF p) {
            return new PointF(p.X - (float)cameraPos.X, p.Y - (float)cameraPos.Y);
        }


        /// <summary>
        /// Offset changes only this copy of the struct, so the caller's rectangle stays as it was.
        /// </summary>
        RectangleF Transform(RectangleF r) {
            r.Offset(-(float)cameraPos.X, -(float)cameraPos.Y);
            return r;
        }
        #endregion
    }
}
