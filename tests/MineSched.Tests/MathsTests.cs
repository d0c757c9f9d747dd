using System;
using System.Linq;
using MineSched.Maths;
using Xunit;

namespace MineSched.Tests
{
    public class MathsTests
    {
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
    }
}
