using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Forms;
using MineSched.Maths;
using MineSched.Results3D;
using MineSched.UI.Visualisation;
using Xunit;

namespace MineSched.Tests
{
    public class GraphicsTests
    {
        static TriangleMesh Square(double x)
        {
            var mesh = new TriangleMesh();
            mesh.Points.AddRange(new[] { new Vector3(x, 0, 0), new Vector3(x + 10, 0, 0), new Vector3(x + 10, 10, 0), new Vector3(x, 10, 0) });
            mesh.Triangles.Add(new IndexedTriangle(0, 1, 2));
            mesh.Triangles.Add(new IndexedTriangle(0, 2, 3));
            return mesh;
        }

        /// <summary>
        /// Three periods spread the palette's hues over red, green and blue; a period's pieces take the
        /// colour at its number modulo the period count, keeping their location colour's alpha.
        /// </summary>
        [Fact]
        public void AnimationColoursEachPeriodsPiecesByThePeriodPalette()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var form = new Form())
            {
                var canvas = new AnimationCanvas { Dock = DockStyle.Fill };
                form.Controls.Add(canvas);
                form.CreateControl();
                var start = new DateTime(2026, 1, 1);
                canvas.Periods = Enumerable.Range(1, 3).Select(n => new Period(n, start.AddMonths(n - 1), start.AddMonths(n))).ToArray();
                var done = false;
                var pieces = Enumerable.Range(1, 3).Select(n => (AnimationObject)new MeshForPeriod(n, Square(n * 20), AnimationTypeEnum.Mining,
                    new AnimationTag("piece " + n), Color.FromArgb(128, Color.White))).ToObservable().Finally(() => done = true);
                canvas.Observe(pieces);
                for (var i = 0; i < 500 && !(done && canvas.Graphics3D.Entities.Count() == 3); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(5);
                }
                Application.DoEvents();

                var colours = canvas.Graphics3D.Entities.ToDictionary(e => ((AnimationTag)e.Data).Text[0], e => e.Color.ToArgb());
                Assert.Equal(Color.FromArgb(128, 0, 255, 0).ToArgb(), colours["piece 1"]);
                Assert.Equal(Color.FromArgb(128, 0, 0, 255).ToArgb(), colours["piece 2"]);
                Assert.Equal(Color.FromArgb(128, 255, 0, 0).ToArgb(), colours["piece 3"]);
            }
        }
    }
}
