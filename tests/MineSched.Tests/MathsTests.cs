using System;
using System.IO;
using System.Linq;
using System.Text;
using MineSched.Carve;
using ICSharpCode.SharpZipLib.Zip;
using MineSched.IO.Ply;
using MineSched.IO.Zip;
using MineSched.Maths;
using Xunit;

namespace MineSched.Tests
{
    public class MathsTests
    {
        /// <summary>A 2 x 2 x 2 cube from the origin, wound inward (its signed volume is -8).</summary>
        private static TriangleMesh InwardCube()
        {
            var mesh = new TriangleMesh();
            for (var i = 0; i < 8; i++)
            {
                mesh.Add(new Vector3(2 * (i & 1), (i & 2), (i & 4) / 2));
            }

            foreach (var q in new[] { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } })
            {
                mesh.Add(q[0], q[2], q[1]);
                mesh.Add(q[0], q[3], q[2]);
            }

            return mesh;
        }

        [Fact]
        public void PlyMeshWrittenAndReadBackFacesOutward()
        {
            var mesh = InwardCube();
            Assert.Equal(-8.0, mesh.SignedVolume, 9);

            var text = new StringWriter();
            PlyFileFormat.WritePly(mesh, text);
            var read = PlyFileFormat.ReadPly(new StringReader(text.ToString()));

            Assert.Equal(mesh.Points, read.Points);
            Assert.Equal(12, read.Triangles.Count);
            Assert.Equal(8.0, read.SignedVolume, 9);
        }

        [Fact]
        public void RevolvedProfileClosingOnTheAxisEnclosesItsVolume()
        {
            // A cylinder of radius 1 and height 1: its top, fanned to the axis, is wound as its side.
            var cylinder = TriangleMeshCreator.Revolve(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0));
            // 45 sides, every 8 degrees.
            Assert.Equal(22.5 * Math.Sin(8 * Math.PI / 180), cylinder.Volume, 9);
        }

        [Fact]
        public void PlyBoxFacesAreReadAsTriangleFans()
        {
            var box = new Box(new Vector3(10, 20, 30), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1), 1, 2, 3);
            var text = new StringWriter();
            PlyFileFormat.WritePly(box, text);
            var read = PlyFileFormat.ReadPly(new StringReader(text.ToString()));

            Assert.Equal(12, read.Triangles.Count);
            Assert.Equal(box.Volume, read.SignedVolume, 9);
        }

        [Fact]
        public void CarveIntersectsAMeshWithABoxThroughTheIntersectTool()
        {
            // The cube runs from 0 to 2 on each axis; the box takes x from 1 to 3 and more than
            // the cube across, so half the cube is left. The operand name has a space, as period
            // names may.
            var folder = Path.Combine(Path.GetTempPath(), "carve-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var carve = new Intersector(folder);
            var box = new Box(new Vector3(2, 1, 1), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1), 1, 5, 5);
            using (var mesh = carve.Operand(InwardCube(), "pit"))
            using (var slice = carve.Operand(box.EnsurePositiveVolume(), "period 1"))
            {
                var result = carve.Intersect(mesh, slice);

                Assert.Equal(4.0, result.Volume, 6);
                Assert.Equal(new Vector3(1, 0, 0), result.BoundsMin);
                Assert.Equal(new Vector3(2, 2, 2), result.BoundsMax);

                // Without intersect-1.6.exe the tool is run as intersect.exe.
                var tool = Path.Combine(Path.GetDirectoryName(typeof(Intersector).Assembly.Location), "intersect-1.6.exe");
                var fallback = Path.Combine(Path.GetDirectoryName(tool), "intersect.exe");
                File.Move(tool, fallback);
                try
                {
                    Assert.Equal(4.0, carve.Intersect(mesh, slice).Volume, 6);
                }
                finally
                {
                    File.Move(fallback, tool);
                }
            }

            Assert.Empty(Directory.GetFiles(folder));
            Directory.Delete(folder);
        }

        [Fact]
        public void ZipArchiveReaderAsksOnceForThePasswordOfEncryptedEntries()
        {
            var zip = new MemoryStream();
            using (var output = new ZipOutputStream(zip) { IsStreamOwner = false, Password = "secret" })
            {
                foreach (var name in new[] { "scenario.xml", "results/period1.csv" })
                {
                    output.PutNextEntry(new ZipEntry(name));
                    var bytes = Encoding.UTF8.GetBytes("content of " + name);
                    output.Write(bytes, 0, bytes.Length);
                }
            }

            zip.Position = 0;
            var asked = 0;
            using (var reader = new ZipArchiveReader(zip, () => { asked++; return "secret"; }))
            {
                Assert.Equal(1, asked);
                Assert.Equal("content of scenario.xml", reader.ReadText("scenario.xml"));
                Assert.Equal("content of results/period1.csv", reader.ReadText("results/period1.csv"));
                Assert.Equal("", reader.ReadText("missing.xml"));
            }
        }

        [Fact]
        public void PlanAreaCountsOverlappingUpFacingTrianglesOnce()
        {
            // Two up-facing 2 x 2 right triangles that make a square and a third that repeats one
            // of them, plus a down-facing triangle, which is left out. The mesh's normal is
            // (a - b) x (c - b), so a triangle wound clockwise seen from above faces up.
            var mesh = new TriangleMesh();
            int a = mesh.Add(new Vector3(0, 0, 0)), b = mesh.Add(new Vector3(2, 0, 0));
            int c = mesh.Add(new Vector3(2, 2, 0)), d = mesh.Add(new Vector3(0, 2, 0));
            int e = mesh.Add(new Vector3(5, 0, 0)), f = mesh.Add(new Vector3(7, 0, 0)), g = mesh.Add(new Vector3(5, 2, 0));
            mesh.Add(a, c, b);
            mesh.Add(a, d, c);
            mesh.Add(a, c, b);
            mesh.Add(e, f, g);

            Assert.Equal(4.0, mesh.AreaXY(), 6);
        }

        [Fact]
        public void SpatialTreeFindsTheLinesNearAPointAfterSplitting()
        {
            // Forty short east-west lines 10 apart going north: more than a leaf holds, so the
            // tree splits as it loads them.
            var bounds = Box.ThatEnclosesPoints(new[] { new Vector3(0, 0, 0), new Vector3(5, 400, 1) }, new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1));
            ISpatialIndex<int> tree = new SpatialTree<int>(bounds, i => new[] { new Vector3(0, 10 * i, 0), new Vector3(5, 10 * i, 0) });
            ((SpatialTree<int>)tree).AddRange(Enumerable.Range(0, 40));

            var near = tree.GetItemsNear(new Vector3(2, 251, 0), 2);

            Assert.Contains(25, near);
            Assert.DoesNotContain(10, near);
            Assert.DoesNotContain(39, near);
        }

        [Fact]
        public void AzimuthsTurnClockwiseFromNorthAndAnglesAreInDegrees()
        {
            var north = Vector3.GetDirectionForAzimuth(0);
            var east = Vector3.GetDirectionForAzimuth(90);
            Assert.Equal(0, (north - new Vector3(0, 1, 0)).Length, 9);
            Assert.Equal(0, (east - new Vector3(1, 0, 0)).Length, 9);
            Assert.Equal(90, Vector3.AngleBetween(north, east), 9);
            // A quarter turn about east lifts north to straight up.
            Assert.Equal(0, (Vector3.Rotate(north, east, 90) - new Vector3(0, 0, 1)).Length, 9);
            // A zero direction stays zero rather than becoming NaN.
            Assert.Equal(0, new Vector3().Normalised().Length);
        }
    }
}
