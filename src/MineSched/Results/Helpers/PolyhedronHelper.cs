/*
 * Converts a triangle mesh into a polyhedron with one triangular polygon per mesh triangle, built
 * from points copied out of the mesh.
 */
namespace MineSched.Results.Helpers
{
    using Maths;
    using Results.Types.SpatialTypes;

    public static class PolyhedronHelper
    {
        public static Polyhedron ToPolyhedron(this TriangleMesh mesh)
        {
            var vertices = new Point[mesh.Points.Count];
            for (var i = 0; i < mesh.Points.Count; i++)
            {
                vertices[i] = new Point(mesh.Points[i].X, mesh.Points[i].Y, mesh.Points[i].Z);
            }
            var polygons = new Polygon[mesh.Triangles.Count];
            // A negative signed volume means the triangles wind the other way, so each triangle's
            // vertices are taken in reverse order, C, B, A, to flip its winding.
            if (mesh.SignedVolume >= 0)
            {
                for (var i = 0; i < mesh.Triangles.Count; i++)
                {
                    var tri = mesh.Triangles[i];
                    polygons[i] = new Polygon(new[] {vertices[tri.A], vertices[tri.B], vertices[tri.C]});
                }
            }
            else
            {
                for (var i = 0; i < mesh.Triangles.Count; i++)
                {
                    var tri = mesh.Triangles[i];
                    polygons[i] = new Polygon(new[] {vertices[tri.C], vertices[tri.B], vertices[tri.A]});
                }
            }
            return new Polyhedron(polygons);
        }
    }
}
