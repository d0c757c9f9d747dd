/*
 * Tests the 3-D control's picking, arrow heads, polyline closing and wheel zoom on a small scene
 * placed at a large datum. CreateScene builds a square mesh and a line above it in one layer and
 * frames them from the top. At turns a point given relative to the datum into a rounded screen
 * position, so the tests can aim the mouse at scene features whatever the datum is.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MineSched.Graphics3D;
using MineSched.Graphics3DEyeshot;
using MineSched.Maths;
using Xunit;

namespace MineSched.Tests
{
    public class Graphics3DTests
    {
        /// <summary>
        /// Every scene coordinate is offset by this far-off datum, which the control is also given,
        /// so the tests work with large world values.
        /// </summary>
        static readonly Vector3 Datum = new Vector3(10000, 20000, 300);

        /// <summary>
        /// A flat 40 x 40 square mesh at the datum's height and a line 10 above it crossing its middle,
        /// seen from the top and zoomed to fit.
        /// </summary>
        static Graphics3DEyeshotControl CreateScene(out IGraphicsEntity mesh, out IGraphicsLineEntity line)
        {
            var control = new Graphics3DEyeshotControl();
            IGraphics3D view = control;
            // Set before any entity is created, since every point passed below includes the datum.
            control.SetDatum(Datum);
            view.LayerManager.AddLayer("scene");
            var square = new TriangleMesh();
            square.Points.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(40, 0, 0), new Vector3(40, 40, 0), new Vector3(0, 40, 0) }.Select(p => p + Datum));
            square.Triangles.Add(new IndexedTriangle(0, 1, 2));
            square.Triangles.Add(new IndexedTriangle(0, 2, 3));
            mesh = view.CreateMeshEntity("square", square, "scene", new MeshAppearanceOptions(Color.Green));
            mesh.Data = "mesh";
            // The line is 10 above the mesh and runs along its middle at y = 20, from 20 left of
            // the square to 20 right of it.
            line = view.CreatePolyLineEntity(new[] { new Vector3(-20, 20, 10) + Datum, new Vector3(60, 20, 10) + Datum }, false, "scene");
            line.Data = "line";
            // In the top view the line lies over the mesh, so both can be found at the same screen
            // point.
            control.ViewXY();
            view.ZoomToExtents();
            return control;
        }

        static Point At(IGraphics3D view, Vector3 world)
        {
            // Rounded to whole pixels, because mouse positions are integers.
            return Point.Round(view.WorldToScreen(world + Datum));
        }

        [Fact]
        public void ClickPicksTheEntityUnderTheCursorAndWalksTheStackFrontToBack()
        {
            IGraphicsEntity mesh;
            IGraphicsLineEntity line;
            using (var control = CreateScene(out mesh, out line))
            {
                IGraphics3D view = control;
                // A point on the line outside the square finds only the line, a point on the
                // square away from the line finds the mesh, and a point outside both finds
                // nothing.
                Assert.Equal("line", view.GetEntityUnderMouse(At(view, new Vector3(-10, 20, 10))).Data);
                Assert.Equal("mesh", view.GetEntityUnderMouse(At(view, new Vector3(30, 5, 0))).Data);
                Assert.Null(view.GetEntityUnderMouse(At(view, new Vector3(100, 100, 0))));

                // Over the middle the line lies on the mesh: both are found, the line first, and the
                // walk leaves them selectable again.
                var middle = At(view, new Vector3(20, 20, 10));
                Assert.Equal(new object[] { "line", "mesh" }, view.GetEntitiesUnderMouse(middle).Select(e => e.Data).ToArray());
                // The filter passes over the line even though it is first under the cursor.
                Assert.Equal("mesh", view.GetFirstEntityUnderMouse(middle, e => e.Data as string == "mesh").Data);
                Assert.True(mesh.Selectable && line.Selectable);
            }
        }

        [Fact]
        public void LineDrawsAHeadAtTheEndItsArrowPointsTo()
        {
            IGraphicsEntity mesh;
            IGraphicsLineEntity line;
            using (var control = CreateScene(out mesh, out line))
            {
                // A head 24 long ends its strokes 24 back from its tip, 8 beside the line.
                Vector3 corner;
                line.ArrowSize = 24;
                // Before arrows are shown, no vertex lies near (36, 28), because the line only
                // runs along y = 20.
                Assert.False(control.FindVertexNearestMouse(At(control, new Vector3(36, 28, 10)), 2, out corner));
                line.ShowArrows = EntityArrowStyle.AtEnd;
                // With a head at the end (x = 60), one stroke ends 24 back at x = 36 and 8 beside
                // the line at y = 28, where a vertex now lies within 2 pixels.
                Assert.True(control.FindVertexNearestMouse(At(control, new Vector3(36, 28, 10)), 2, out corner));
                line.ArrowDirection = EntityArrowDirection.Backward;
                // Reversing the direction moves the head to the start (x = -20), so the matching
                // stroke ends 24 forward at x = 4 and 8 beside the line at y = 12.
                Assert.True(control.FindVertexNearestMouse(At(control, new Vector3(4, 12, 10)), 2, out corner));
            }
        }

        [Fact]
        public void ClosedPolyLineGetsAClosingVertexOnlyWhenItsEndsAreApart()
        {
            using (var control = new Graphics3DEyeshotControl())
            {
                IGraphics3D view = control;
                var open = new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 10, 0) };
                // Closing a three-point polyline whose ends are about 14 apart appends a copy of
                // the first point.
                var closed = view.CreatePolyLineEntity(open, true, null);
                Assert.Equal(4, closed.VertexCount);
                Assert.Equal(closed.Vertices[0], closed.Vertices[3]);
                // Ends only 0.005 apart count as already closed, so no vertex is added.
                Assert.Equal(3, view.CreatePolyLineEntity(new[] { open[0], open[1], new Vector3(0.005, 0, 0) }, true, null).VertexCount);
            }
        }

        [Fact]
        public void WheelOverTheViewZoomsItWhileTheBoxBesideItKeepsTheFocus()
        {
            IGraphicsEntity mesh;
            IGraphicsLineEntity line;
            using (var control = CreateScene(out mesh, out line))
            using (var form = new Form { Size = new Size(600, 400) })
            {
                var box = new TextBox { Dock = DockStyle.Right };
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Controls.Add(box);
                form.Show();
                box.Focus();
                // On-screen width of the 40-wide square before the wheel, for comparison
                // afterwards.
                int width = At(control, new Vector3(40, 0, 0)).X - At(control, new Vector3(0, 0, 0)).X;
                // Mono posts a wheel notch (down) to the focused control, here with the pointer over the view.
                Cursor.Position = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
                // XplatUI.PostMessage is not public in the forms assembly, so it is reached by
                // reflection. The message goes to the text box's handle, with a delta of -120
                // shifted into the high word of wParam.
                var xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
                xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), typeof(Control).Assembly.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null)
                    .Invoke(null, new object[] { box.Handle, 0x20A, new IntPtr(-120 << 16), IntPtr.Zero });
                // Pumps the posted message so that it is handled before the checks.
                Application.DoEvents();
                // The wheel reaches the view under the pointer without taking the focus from the
                // box.
                Assert.True(box.Focused);
                // A smaller on-screen width shows that the view zoomed out.
                Assert.True(At(control, new Vector3(40, 0, 0)).X - At(control, new Vector3(0, 0, 0)).X < width);
            }
        }
    }
}
