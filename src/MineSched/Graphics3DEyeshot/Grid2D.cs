/*
 * Draws a labelled 2D reference grid over an Eyeshot viewport with raw OpenGL calls, but only when
 * the camera uses parallel projection and the screen edges line up with world axes. The public
 * DrawGrid turns the viewport's corners into a centre point and one world axis for each screen
 * direction, then passes the frustum and label planes to the private DrawGrid. That overload picks
 * one spacing for both directions, and GetPlanes yields a plane at each multiple of it. Each plane
 * is intersected with the view plane to give a grid line, which is drawn and then labelled. A
 * single static text label is reused for every label.
 */
using Maths = MineSched.Maths;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.Maths.Intersections;
using MineSched.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace MineSched.Graphics3DEyeshot
{
    static class Grid2D
    {
        #region DrawGrid

        public static void DrawGrid(MineSchedViewport viewport)
        {
            if (viewport.Camera.ProjectionMode == devDept.Eyeshot.cameraProjectionType.Parallel)
            {
                Maths.Vector3 topLeft, topRight, bottomLeft, bottomRight;
                viewport.GetViewportExtents(CoordinateSpace.World, out topLeft, out topRight, out bottomLeft, out bottomRight);
                // The box around the four world-space corners supplies the centre that both grid
                // axes pass through.
                var extents = Maths.Box.ThatEnclosesPointsAndAxisAligned(new[] { topLeft, topRight, bottomLeft, bottomRight });

                // The left edge, bottom to top, gives the up direction and the bottom edge, left to
                // right, the right direction.
                var up = (topLeft - bottomLeft).Normalised();
                var right = (bottomRight - bottomLeft).Normalised();

                // Each screen direction is snapped to the world axis, positive or negative, that
                // has the largest dot product with it.
                var majorAxes = GetMajorAxes();
                var actualUp = GetBestVector(up, majorAxes);
                var actualRight = GetBestVector(right, majorAxes);

                // Signs are dropped so spacing and labels are measured along positive world axes;
                // for example, a view whose right edge points along -X still gets (1, 0, 0).
                actualUp = new Maths.Vector3(Math.Abs(actualUp.X), Math.Abs(actualUp.Y), Math.Abs(actualUp.Z));
                actualRight = new Maths.Vector3(Math.Abs(actualRight.X), Math.Abs(actualRight.Y), Math.Abs(actualRight.Z));

                var smidgen = new Smidgen(1e-8);
                // The grid is skipped unless both snapped axes are parallel to the screen edges to
                // within 1e-8, so a view rotated even slightly about the line of sight returns
                // here; the absolute value lets the sign flip above pass.
                if (!smidgen.Equals(1, Math.Abs(Maths.Vector3.Dot(actualUp, up))) || !smidgen.Equals(1, Math.Abs(Maths.Vector3.Dot(actualRight, right))))
                {
                    return;
                }

                // The label planes come from screen lines set in by GridAxisOffset: a horizontal
                // line at y = Height - GridAxisOffset.Y and a vertical line at x =
                // GridAxisOffset.X.
                DrawGrid(
                    viewport.Datum,
                    extents.Centre,
                    actualRight,
                    actualUp,
                    viewport.ScreenToFrustum(CoordinateSpace.World),
                    viewport.ScreenLineToPlane(0, viewport.Height - viewport.GridAxisOffset.Y, viewport.Width, viewport.Height - viewport.GridAxisOffset.Y),
                    viewport.ScreenLineToPlane(viewport.GridAxisOffset.X, 0, viewport.GridAxisOffset.X, viewport.Height),
                    viewport.GetTargetPlane(CoordinateSpace.World).ToMineSched(),
                    viewport.Width,
                    viewport.Height
                    );
            }
        }

        /// <summary>
        /// These are the six unit vectors along the positive and negative world axes, the
        /// candidates for snapping a screen direction.
        /// </summary>
        private static Maths.Vector3[] GetMajorAxes()
        {
            return new[] {
                new Maths.Vector3(1, 0, 0),
                new Maths.Vector3(-1, 0, 0),
                new Maths.Vector3(0, 1, 0),
                new Maths.Vector3(0, -1, 0),
                new Maths.Vector3(0, 0, 1),
                new Maths.Vector3(0, 0, -1),
            };
        }

        /// <summary>
        /// Each candidate is ranked by its dot product with v, and the candidate itself is returned
        /// rather than the score; with unit vectors this is the axis nearest in direction to v.
        /// </summary>
        private static Maths.Vector3 GetBestVector(Maths.Vector3 v, Maths.Vector3[] others)
        {
            return others.Max(other => Maths.Vector3.Dot(other, v), other => other);
        }
        #endregion

        #region Draw Planes

        /// <summary>
        /// Lazily yields planes across line, one at each multiple of step, covering the stretch
        /// between near and far; the intersection points are dotted with the line's direction to
        /// get axis coordinates, then swapped if needed so that start is the smaller.
        /// </summary>
        private static IEnumerable<PlaneAndLabel> GetPlanes(Plane near, Plane far, Line line, Plane parallelTo, double step)
        {
            var start = LinePlane.Intersect(near, line).Value * line.Direction;
            var end = LinePlane.Intersect(far, line).Value * line.Direction;
            if (start > end)
            {
                var tmp = end;
                end = start;
                start = tmp;
            }
            // Math.IEEERemainder returns a value in [-step/2, step/2], so these lines move both
            // ends onto multiples of step: with step 10, start 37 becomes 40 and end 83 becomes 83
            // + 10 - 3 = 90.
            start = start - Math.IEEERemainder(start, step);
            end = end + step - Math.IEEERemainder(end, step);
            var amount = start;
            var amountIndex = 0;
            // The bound is checked before amount advances, so with start 40, end 90 and step 10
            // the planes fall at 40, 50, and so on up to 90, and then 100.
            while (amount <= end)
            {
                amount = start + step * amountIndex++;
                // Each plane keeps the normal of parallelTo and passes through the point amount
                // units along the line's direction; its label is the raw coordinate as text.
                var plane = new PlaneAndLabel
                {
                    Plane = new Plane(parallelTo.Normal, line.Direction * amount),
                    Label = amount.ToString()
                };
                // If any coefficient is NaN this stops in the debugger, and afterwards the plane
                // is still yielded.
                if (double.IsNaN(plane.Plane.D) || double.IsNaN(plane.Plane.X) || double.IsNaN(plane.Plane.Y) || double.IsNaN(plane.Plane.Z))
                {
                    Debugger.Break();
                }
                yield return plane;
            }
        }

        #endregion

        #region DrawLinesAndLabels

        /// <summary>
        /// One font, created with the class, is shared by every grid label.
        /// </summary>
        private static Font gridLabelFont = new Font("Tahoma", 8);

        /// <summary>
        /// Vertical grid lines come from planes across the right axis between the frustum's left
        /// and right sides, clipped between bottom and top and labelled on labelPlaneBottom;
        /// horizontal lines use the up axis, the bottom and top sides, and labelPlaneLeft.
        /// </summary>
        private static void DrawGrid(Maths.Vector3 datum, Maths.Vector3 centre, Maths.Vector3 right, Maths.Vector3 up, Frustum frustum, Plane labelPlaneBottom, Plane labelPlaneLeft, Plane viewPlane, int viewWidth, int viewHeight)
        {
            var horizontal = new Line(centre, right);
            var vertical = new Line(centre, up);

            var step = CalculateStep(right, up, frustum, horizontal, vertical);

            // Saving the enable bits lets PopAttrib undo the blend, lighting and depth-test
            // changes made for the grid, so the rest of the scene renders as before.
            OpenGL.gl.PushAttrib(OpenGL.Enum.GL_ENABLE_BIT);
            DrawLinesAndLabels(datum, GetPlanes(frustum.Left, frustum.Right, horizontal, new Plane(right, centre), step), frustum.Bottom, frustum.Top, labelPlaneBottom, viewPlane, viewWidth, viewHeight);
            DrawLinesAndLabels(datum, GetPlanes(frustum.Bottom, frustum.Top, vertical, new Plane(up, centre), step), frustum.Left, frustum.Right, labelPlaneLeft, viewPlane, viewWidth, viewHeight);
            OpenGL.gl.PopAttrib();
        }

        /// <summary>
        /// The axis lines through the centre are cut by the frustum sides, the hits are turned into
        /// axis coordinates, and the larger of the two spacings is kept so that both directions
        /// share one step.
        /// </summary>
        private static double CalculateStep(Maths.Vector3 right, Maths.Vector3 up, Frustum frustum, Line horizontal, Line vertical)
        {
            var l = LinePlane.Intersect(horizontal, frustum.Left).Value;
            var r = LinePlane.Intersect(horizontal, frustum.Right).Value;
            var top = LinePlane.Intersect(vertical, frustum.Top).Value;
            var bottom = LinePlane.Intersect(vertical, frustum.Bottom).Value;
            var step0 = CalcStep(l * right, r * right);
            var step1 = CalcStep(bottom * up, top * up);
            return Math.Max(step0, step1);
        }

        private static void DrawLinesAndLabels(Maths.Vector3 datum, IEnumerable<PlaneAndLabel> planes, Plane near, Plane far, Plane labelPlane, Plane viewPlane, int viewWidth, int viewHeight)
        {
            // Blending with source alpha makes the 0.15-alpha lines translucent, and lighting is
            // turned off so the set colour is used as it is.
            OpenGL.gl.Enable(OpenGL.Enum.GL_BLEND);
            OpenGL.gl.BlendFunc(OpenGL.Enum.GL_SRC_ALPHA, OpenGL.Enum.GL_ONE_MINUS_SRC_ALPHA);

            OpenGL.gl.LineWidth(1);
            OpenGL.gl.Disable(OpenGL.Enum.GL_LIGHTING);

            //prevents nearby parallel lines from being obscured
            OpenGL.gl.Disable(OpenGL.Enum.GL_DEPTH_TEST);

            // planes is enumerated here and again for the labels, so GetPlanes recomputes its
            // planes twice for each direction.
            DrawLines(datum, planes, near, far, viewPlane);

            DrawLabels(datum, planes, labelPlane, viewPlane, viewWidth, viewHeight);
        }

        private static void DrawLines(Maths.Vector3 datum, IEnumerable<PlaneAndLabel> planes, Plane near, Plane far, Plane viewPlane)
        {
            OpenGL.gl.Color4f(0f, 0f, 0f, 0.15f);

            OpenGL.gl.Begin(OpenGL.Enum.GL_LINES);
            foreach (var plane in planes)
            {
                // Each grid plane meets the view plane in a line, which is then cut where it
                // crosses the two frustum sides it runs between; when there is no intersection
                // line, nothing is drawn for that plane.
                var iLine = PlanePlane.IntersectForLine(plane.Plane, viewPlane);
                if (iLine.HasValue)
                {
                    var startPoint = LinePlane.Intersect(iLine.Value, near);
                    var endPoint = LinePlane.Intersect(iLine.Value, far);
                    if (startPoint.HasValue && endPoint.HasValue)
                    {
                        // Points are offset by datum, the same datum-relative space
                        // MineSchedBlockReference uses for its translation.
                        OpenGL.gl.Vertex3d(startPoint.Value.X - datum.X, startPoint.Value.Y - datum.Y, startPoint.Value.Z - datum.Z);
                        OpenGL.gl.Vertex3d(endPoint.Value.X - datum.X, endPoint.Value.Y - datum.Y, endPoint.Value.Z - datum.Z);
                    }
                }
            }
            OpenGL.gl.End();
        }

        private static void DrawLabels(Maths.Vector3 datum, IEnumerable<PlaneAndLabel> planes, Plane labelPlane, Plane viewPlane, int viewWidth, int viewHeight)
        {
            var mvMatrix = new double[16];
            var pMatrix = new double[16];
            var viewport = new int[4];

            // The scene's matrices and viewport are read before the projection is replaced below,
            // so UpdatePos can still project each 3D anchor onto the screen.
            OpenGL.gl.GetDoublev(OpenGL.Enum.GL_PROJECTION_MATRIX, pMatrix);
            OpenGL.gl.GetDoublev(OpenGL.Enum.GL_MODELVIEW_MATRIX, mvMatrix);
            OpenGL.gl.GetIntegerv(OpenGL.Enum.GL_VIEWPORT, viewport);

            // The label object is created on first use and then reused; only its anchor and text
            // change for each grid line.
            if (textLabel == null)
            {
                textLabel = new devDept.Eyeshot.Labels.TextOnly(0, 0, 0, string.Empty, gridLabelFont, Color.Gray);
            }
            // A pixel-space orthographic projection and an identity modelview are pushed for the
            // text, and both are popped again at the end.
            OpenGL.gl.MatrixMode(OpenGL.Enum.GL_PROJECTION);
            OpenGL.gl.PushMatrix();
            OpenGL.gl.LoadIdentity();
            OpenGL.gl.Ortho(0.0, viewWidth, 0.0, viewHeight, 0, 1);
            OpenGL.gl.MatrixMode(OpenGL.Enum.GL_MODELVIEW);
            OpenGL.gl.PushMatrix();
            OpenGL.gl.LoadIdentity();
            foreach (var plane in planes)
            {
                var iLine = PlanePlane.IntersectForLine(plane.Plane, viewPlane);
                if (iLine.HasValue)
                {
                    // The label sits where the grid line crosses the label plane, so the labels
                    // run along one offset screen edge.
                    var pnt = LinePlane.Intersect(iLine.Value, labelPlane).Value;
                    textLabel.AnchorPoint = (pnt - datum).ToEyeshotPoint();
                    textLabel.Text = plane.Label;
                    textLabel.UpdatePos(pMatrix, mvMatrix, viewport);
                    textLabel.DrawWithOffset(5, 5);
                }
            }
            OpenGL.gl.MatrixMode(OpenGL.Enum.GL_PROJECTION);
            OpenGL.gl.PopMatrix();
            OpenGL.gl.MatrixMode(OpenGL.Enum.GL_MODELVIEW);
            OpenGL.gl.PopMatrix();
        }
        #endregion

        #region Calculate regular gap

        /// <summary>
        /// Aims for about 20 lines across the range by picking the first listed value greater than
        /// range / 20; a range of 730 gives 36.5 and so a step of 50. A zero or negative range
        /// gives 1, and a range of 2,000,000 or more stays at 100000.
        /// </summary>
        private static double CalcStep(double rangemin, double rangemax)
        {
            var range = rangemax - rangemin;
            var dist = range / 20;
            double[] nicenums = { 1, 2, 5, 10, 25, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 50000, 100000 };
            double step = 10000;
            foreach (var n in nicenums.Select(v => (double)v))
            {
                step = n;
                if (dist < n) break;
            }
            return step;
        }
        #endregion

        /// <summary>
        /// This one label is shared by every DrawLabels call, and its fields are overwritten before
        /// each label is drawn.
        /// </summary>
        private static devDept.Eyeshot.Labels.TextOnly textLabel;

        /// <summary>
        /// Pairs a grid plane with the coordinate text shown beside its line.
        /// </summary>
        private struct PlaneAndLabel
        {
            public Plane Plane;
            public string Label;
        }
    }
}
