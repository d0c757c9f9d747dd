/*
 * Draws a point entity the same way as the base class, but first saves the enable state and turns
 * on blending and one more capability. The saved state is then restored, so the changes do not
 * leak into later entities.
 */
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using OpenGL;

namespace MineSched.Graphics3DEyeshot
{
    internal class SmoothPoint : Point
    {

        public SmoothPoint(Point3D p, float size) : base(p, size)
        {
        }

        public override void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
        {
            gl.PushAttrib(OpenGL.Enum.GL_ENABLE_BIT);
            gl.Enable(2832);
            gl.Enable(OpenGL.Enum.GL_BLEND);
            base.Draw(screenToWorld, pattern, charDefs);
            gl.PopAttrib();
        }

    }
}
