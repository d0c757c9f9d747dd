/*
 * Drawing surface handed to Tool3D.DrawElastic, with screen-space boxes, circles, lines and text,
 * and WorldToScreen to place world points among them.
 */
using System.Drawing;
using MineSched.Maths;

namespace MineSched.Graphics3D
{
    public interface IGraphics3DOverlay
    {
        void DrawScreenBox(float x1, float y1, float x2, float y2);
        void DrawScreenCircle(float x, float y, float radius);
        void DrawLine(PointF a, PointF b, Color color);
        void DrawText(PointF pos, string text, Color color);
        PointF WorldToScreen(Vector3 world);
    }
}
