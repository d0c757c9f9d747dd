/*
 * Provides extension helpers that convert screen pixels on the Eyeshot viewport into MineSched
 * world points, rays, frustum planes and cutting planes, plus overlay drawers for boxes, circles
 * and lines given in pixels. Projection intersects a screen point with a camera-facing plane built
 * by GetViewPlaneOnPoint. Local results stay relative to the viewport's Datum, and World results
 * add Datum back. The drawers bracket their work with SetupScreenSpace and UnsetupScreenSpace,
 * which must be called as a pair. Each drawer also flips Y, because window pixels grow downward
 * while the orthographic projection grows upward.
 */
using System;
using devDept.Eyeshot;
using devDept.Geometry;
using MineSched.Graphics3D;
using MineSched.Maths;
using OpenGL;
using Ray = MineSched.Maths.Segment;
using Plane = devDept.Geometry.Plane;
using Quaternion = devDept.Geometry.Quaternion;

namespace MineSched.Graphics3DEyeshot
{
    internal static class ViewportExtensions
    {
        public static Vector3 ScreenToWorld(this MineSchedViewport viewport, System.Drawing.Point point, Plane plane)
        {
            Point3D ip;
            viewport.ScreenToWorld(point, plane, out ip);
            // Datum is always added, so the result is in world space; whether the projection
            // succeeded is not reported.
            return ip.ToMineSchedVector() + viewport.Datum;
        }

        public static Plane GetViewPlaneOnPoint(this ViewportStandard viewport, Point3D point)
        {
            return GetViewPlaneOnPoint(viewport.Camera, point);
        }

        public static Plane GetViewPlaneOnPoint(this Camera camera, Point3D point)
        {
            // The normal points from the target toward the camera, so the plane faces the viewer;
            // if location equals target, the normal has zero length.
            Vector3D normal = Vector3D.Subtract(camera.Location, camera.Target);
            normal.Normalize();
            return new Plane(point, normal);
        }

        public static Vector3[] GetViewportExtents(this MineSchedViewport viewport, CoordinateSpace space)
        {
            Vector3 topLeft, topRight, bottomLeft, bottomRight;
            viewport.GetViewportExtents(space, out topLeft, out topRight, out bottomLeft, out bottomRight);
            return new[] { topLeft, topRight, bottomLeft, bottomRight };
        }

        public static void GetViewportExtents(this MineSchedViewport viewport, CoordinateSpace space, out Vector3 topLeft, out Vector3 topRight, out Vector3 bottomLeft, out Vector3 bottomRight)
        {
            // All four corners are projected onto the plane through the camera target facing the
            // viewer, so the extents are measured at the target's depth.
            Plane plane = viewport.GetViewPlaneOnPoint(viewport.Camera.Target);

            Point3D tl, tr, br, bl;
            // allProjected gathers each projection's success; a failed corner is still returned.
            bool allProjected = true;
            allProjected &= viewport.ScreenToWorld(new System.Drawing.Point(0, 0), plane, out tl);
            // Width - 1 and Height - 1 are the last pixel column and row; on an 800x600 viewport
            // the corners are (0,0), (799,0), (799,599) and (0,599).
            allProjected &= viewport.ScreenToWorld(new System.Drawing.Point(viewport.Width - 1, 0), plane, out tr);
            allProjected &= viewport.ScreenToWorld(new System.Drawing.Point(viewport.Width - 1, viewport.Height - 1), plane, out br);
            allProjected &= viewport.ScreenToWorld(new System.Drawing.Point(0, viewport.Height - 1), plane, out bl);

            Vector3 topLeftPoint = tl.ToMineSchedVector();
            Vector3 topRightPoint = tr.ToMineSchedVector();
            Vector3 bottomRightPoint = br.ToMineSchedVector();
            Vector3 bottomLeftPoint = bl.ToMineSchedVector();
            // With Local the corners stay relative to Datum; with World, Datum is added to each
            // one.
            if (space == CoordinateSpace.World)
                {
                    topLeftPoint += viewport.Datum;
                    topRightPoint += viewport.Datum;
                    bottomRightPoint += viewport.Datum;
                    bottomLeftPoint += viewport.Datum;
                }
            topLeft = topLeftPoint;
            topRight = topRightPoint;
            bottomRight = bottomRightPoint;
            bottomLeft = bottomLeftPoint;
        }

        public static Ray GetSegment(this MineSchedViewport viewport, int x, int y, CoordinateSpace space)
        {
            return GetSegment(viewport, new System.Drawing.Point(x, y), space);
        }

        public static Ray GetSegment(this MineSchedViewport viewport, System.Drawing.Point point, CoordinateSpace space)
        {
            Point3D p0, p1;
            // The same pixel is projected onto two view planes, one through the target and one
            // halfway between target and camera, and the two hits give the ray direction; if
            // either projection fails, an empty Ray is returned.
            if (viewport.ScreenToWorld(point, viewport.GetViewPlaneOnPoint(viewport.Camera.Target), out p1) && viewport.ScreenToWorld(point, viewport.GetViewPlaneOnPoint(viewport.Camera.GetHalfTarget()), out p0))
                {
                    Vector3 v0 = p0.ToMineSchedVector();
                    Vector3 v1 = p1.ToMineSchedVector();
                    // Direction is taken before the Datum shift, which moves both points equally
                    // and so leaves their difference unchanged.
                    Vector3 dir = (v1 - v0).Normalised();
                    if (space == CoordinateSpace.World)
                        {
                            v0 = v0 + viewport.Datum;
                            v1 = v1 + viewport.Datum;
                        }
                    // The segment starts 0.9 camera distances from the target-plane hit toward the
                    // camera and ends 10 distances beyond it; with a distance of 100, it runs from
                    // 90 units in front of the hit to 1000 units past it.
                    return new Ray(v1 - dir * viewport.Camera.Distance * 0.9, v1 + 10 * viewport.Camera.Distance * dir);
                }
            return new Ray();
        }

        public static Frustum ScreenToFrustum(this MineSchedViewport viewport, System.Drawing.Point a, System.Drawing.Point b, CoordinateSpace space)
        {
            // A zero-width or zero-height selection is widened by one pixel so the corner rays
            // differ and the side planes are not degenerate.
            if (a.X == b.X)
                b.X += 1;
            if (a.Y == b.Y)
                b.Y += 1;
            MineSched.Maths.Segment line1 = viewport.GetSegment(a.X, a.Y, space);
            MineSched.Maths.Segment line2 = viewport.GetSegment(b.X, a.Y, space);
            MineSched.Maths.Segment line4 = viewport.GetSegment(b.X, b.Y, space);
            MineSched.Maths.Segment line3 = viewport.GetSegment(a.X, b.Y, space);
            // Here rightDir and upDir are measured between the far endpoints along screen x and
            // screen y, and they are used only to orient the planes.
            Vector3 crossX = (line2.P1 - line1.P1);
            Vector3 rightDir = crossX.Normalised();
            Vector3 upDir = (line1.P1 - line3.P1).Normalised();
            // Each side plane passes through two adjacent corner rays, built from their P0 and P1
            // endpoints.
            var p1 = new Plane(line2.P0.ToEyeshotPoint(), line1.P0.ToEyeshotPoint(), line1.P1.ToEyeshotPoint());
            var p2 = new Plane(line2.P0.ToEyeshotPoint(), line2.P1.ToEyeshotPoint(), line4.P0.ToEyeshotPoint());
            var p3 = new Plane(line3.P0.ToEyeshotPoint(), line4.P0.ToEyeshotPoint(), line4.P1.ToEyeshotPoint());
            var p4 = new Plane(line3.P0.ToEyeshotPoint(), line3.P1.ToEyeshotPoint(), line1.P0.ToEyeshotPoint());
            // Each plane is flipped as needed so its normal has a fixed sign: Top and Right point
            // against upDir and rightDir, while Bottom and Left point along them, whatever the
            // winding of the three construction points.
            if (Vector3.Dot(p1.AxisZ.ToMineSchedVector(), upDir) > 0)
                {
                    p1.Flip();
                }
            if (Vector3.Dot(p3.AxisZ.ToMineSchedVector(), upDir) < 0)
                {
                    p3.Flip();
                }
            if (Vector3.Dot(p4.AxisZ.ToMineSchedVector(), rightDir) < 0)
                {
                    p4.Flip();
                }
            if (Vector3.Dot(p2.AxisZ.ToMineSchedVector(), rightDir) > 0)
                {
                    p2.Flip();
                }
            return new Frustum
            {
                Top = p1.ToMineSched(),
                Right = p2.ToMineSched(),
                Bottom = p3.ToMineSched(),
                Left = p4.ToMineSched()
            };
        }

        public static Frustum ScreenToFrustum(this MineSchedViewport viewport, CoordinateSpace space)
        {
            var rect = viewport.ClientRectangle;
            var p1 = new System.Drawing.Point(0, 0);
            // The full client size is used here, so the far corner sits one pixel past the last
            // index that GetViewportExtents uses.
            var p2 = new System.Drawing.Point(rect.Width, rect.Height);
            return ScreenToFrustum(viewport, p1, p2, space);
        }

        public static MineSched.Maths.Plane ScreenLineToPlane(this MineSchedViewport viewport, int x1, int y1, int x2, int y2)
        {
            MineSched.Maths.Segment line1 = viewport.GetSegment(x1, y1, CoordinateSpace.World);
            MineSched.Maths.Segment line2 = viewport.GetSegment(x2, y2, CoordinateSpace.World);

            // The plane contains both segments' Origin points plus a point 10 times line1's
            // Direction from line1's Origin; when the two screen points coincide, these three
            // points are collinear.
            return MineSched.Maths.Plane.From3Points(line1.Origin, line2.Origin, line1.Origin + 10 * line1.Direction);
        }

        public static void DrawScreenBox(this ViewportStandard viewport, float x1, float y1, float x2, float y2)
        {
            gl.PushAttrib(OpenGL.Enum.GL_ENABLE_BIT);
            gl.LineWidth(1f);

            // Corners are ordered so that x1 and y1 are the smaller values before Y is flipped
            // into bottom-up screen space.
            if (x2 < x1)
                {
                    float t = x1; x1 = x2; x2 = t;
                }
            if (y2 < y1)
                {
                    float t = y1; y1 = y2; y2 = t;
                }
            y1 = viewport.Height - y1;
            y2 = viewport.Height - y2;

            SetupScreenSpace(viewport);
            // The outline pass draws a stippled loop with LogicOp set; a translucent fill follows,
            // with blending on and depth testing off so the box overlays the scene.
            gl.Enable(3058);
            gl.LogicOp(5382);
            gl.LineStipple(5, 43690);
            gl.Enable(2852);
            gl.Color3ub(255, 255, 255);
            gl.Begin(2);
            gl.Vertex2f(x1, y1);
            gl.Vertex2f(x2, y1);
            gl.Vertex2f(x2, y2);
            gl.Vertex2f(x1, y2);
            gl.End();
            gl.Disable(3058);
            // The fill colour is dark blue at 0.15 alpha, blended over what is already drawn.
            gl.Color4f(0.1f, 0.1f, 0.6f, 0.15f);
            gl.Enable(OpenGL.Enum.GL_BLEND);
            gl.BlendFunc(OpenGL.Enum.GL_SRC_ALPHA, OpenGL.Enum.GL_ONE_MINUS_SRC_ALPHA);
            gl.PolygonMode(1032, 6914);
            gl.Disable(OpenGL.Enum.GL_DEPTH_TEST);
            gl.Begin(7);
            gl.Vertex2f(x1, y1);
            gl.Vertex2f(x2, y1);
            gl.Vertex2f(x2, y2);
            gl.Vertex2f(x1, y2);
            gl.End();
            // Depth testing is re-enabled explicitly, and PopAttrib then restores the rest of the
            // enable state saved on entry.
            gl.Enable(OpenGL.Enum.GL_DEPTH_TEST);
            UnsetupScreenSpace();
            gl.PopAttrib();
        }
        public static void DrawScreenCircle(this ViewportStandard viewport, float x, float y, float radius)
        {
            gl.PushAttrib(OpenGL.Enum.GL_ENABLE_BIT);
            gl.LineWidth(1.5f);

            y = viewport.Height - y;

            SetupScreenSpace(viewport);
            gl.Enable(2848);
            gl.Enable(OpenGL.Enum.GL_BLEND);
            gl.BlendFunc(OpenGL.Enum.GL_SRC_ALPHA, OpenGL.Enum.GL_ONE_MINUS_SRC_ALPHA);
            gl.Disable(OpenGL.Enum.GL_DEPTH_TEST);
            gl.Color3ub(90, 0, 0);
            gl.Begin(2);
            // Steps of 30 degrees give 13 vertices, from 0 through 360 inclusive, so the outline
            // ends on its start point as a 12-sided polygon.
            for (float a = 0; a <= 360; a += 30)
                {
                    double ang = a * Math.PI / 180;
                    gl.Vertex2f((float)(x + radius * Math.Cos(ang)), (float)(y + radius * Math.Sin(ang)));
                }
            gl.End();
            UnsetupScreenSpace();
            gl.PopAttrib();
        }

        public static void DrawLine(this ViewportStandard viewport, System.Drawing.PointF a, System.Drawing.PointF b, System.Drawing.Color color)
        {
            gl.PushAttrib(OpenGL.Enum.GL_ENABLE_BIT);
            gl.LineWidth(1f);

            // Y is flipped on the local copies; PointF is a struct, so the caller's values are
            // unchanged.
            a.Y = viewport.Height - a.Y;
            b.Y = viewport.Height - b.Y;

            SetupScreenSpace(viewport);
            gl.Disable(2848);
            gl.Enable(OpenGL.Enum.GL_BLEND);
            gl.BlendFunc(OpenGL.Enum.GL_SRC_ALPHA, OpenGL.Enum.GL_ONE_MINUS_SRC_ALPHA);
            gl.Disable(OpenGL.Enum.GL_DEPTH_TEST);
            gl.Color4ub(color.R, color.G, color.B, color.A);
            gl.Begin(OpenGL.Enum.GL_LINES);
            gl.Vertex2f(a.X, a.Y);
            gl.Vertex2f(b.X, b.Y);
            gl.End();
            UnsetupScreenSpace();
            gl.PopAttrib();
        }

        internal static void SetupScreenSpace(this ViewportStandard viewport)
        {
            gl.MatrixMode(OpenGL.Enum.GL_PROJECTION);
            gl.PushMatrix();
            gl.LoadIdentity();
            // With this orthographic projection and an identity modelview, callers pass pixel
            // coordinates straight to Vertex2f.
            gl.Ortho(1, viewport.Width - 1, 1, viewport.Height - 1, 0, 1);
            gl.MatrixMode(OpenGL.Enum.GL_MODELVIEW);
            // Both matrices are pushed so that UnsetupScreenSpace can pop them; unpaired calls
            // leave the matrix stacks out of balance.
            gl.PushMatrix();
            gl.LoadIdentity();
        }

        internal static void UnsetupScreenSpace()
        {
            // On return, the matrix mode is left as modelview.
            gl.MatrixMode(OpenGL.Enum.GL_PROJECTION);
            gl.PopMatrix();
            gl.MatrixMode(OpenGL.Enum.GL_MODELVIEW);
            gl.PopMatrix();
        }

        public static double[,] ToMatrix(this Quaternion quat)
        {
            double[,] mat;
            quat.ToMatrix(out mat);
            return mat;
        }

        public static Transformation ToTransformation(this Quaternion quat)
        {
            // Builds a Transformation from the quaternion's rotation matrix; ViewOrbitTool uses it
            // to rotate the local up axis into the camera's frame.
            return new Transformation(quat.ToMatrix());
        }

        private static Point3D GetHalfTarget(this Camera camera)
        {
            // Returns the midpoint of the camera location and target, which GetSegment uses as the
            // second plane for the ray direction.
            return 0.5 * camera.Target + 0.5 * camera.Location;
        }
    }
}
