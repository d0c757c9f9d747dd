/*
 * Reads a geometry source into one indexed TriangleMesh per id. A missing source yields an empty
 * dictionary.
 */
using System.Collections.Generic;
using MineSched.Util.Geometry;
using MineSched.Maths;

namespace MineSched.Util.Shared.Geometry
{
    public static class GeometryToTriangleMesh
    {
        public static Dictionary<int, TriangleMesh> LoadTriangleMeshes(IGeometrySource geometrySource)
        {
            Dictionary<int, TriangleMesh> meshDict = new Dictionary<int, TriangleMesh>();
            if (!geometrySource.Exists()) return meshDict;
            // Errors are handled by the reader (handleErrors: true).
            using (GeometryFileReader gfr = new GeometryFileReader(geometrySource, handleErrors: true))
            {
                Dictionary<int, Triangle[]> dict = gfr.ReadToTriangles();
                foreach (KeyValuePair<int, Triangle[]> kvp in dict)
                {
                    int id = kvp.Key;
                    Triangle[] tris = kvp.Value;
                    // Vertex lookup is rebuilt for each id, so meshes never share vertex indices
                    // even when their points coincide.
                    var pointToIndexMap = new Dictionary<Point3D, int>();
                    var tm = new TriangleMesh();
                    // Identical points are merged. For example, two triangles sharing an edge add
                    // 4 vertices, not 6, and each IndexedTriangle stores indices into tm.
                    foreach (Triangle t in tris)
                    {
                        var idx1 = AddPoint(t.P1, tm, pointToIndexMap);
                        var idx2 = AddPoint(t.P2, tm, pointToIndexMap);
                        var idx3 = AddPoint(t.P3, tm, pointToIndexMap);
                        tm.Triangles.Add(new IndexedTriangle(idx1, idx2, idx3));
                    }
                    meshDict[id] = tm;
                }
            }
            return meshDict;
        }

        /// <summary>
        /// Looks the point up by Point3D equality. If it is new, the method appends it as a Vector3
        /// and records the index that mesh.Add returns. Either way it gives back the vertex's index
        /// in the mesh.
        /// </summary>
        private static int AddPoint(Point3D point, TriangleMesh mesh, Dictionary<Point3D,int> pointMap)
        {
            int idx;
            if (!pointMap.TryGetValue(point, out idx))
            {
                idx = mesh.Add(new Vector3(point.X, point.Y, point.Z));
                pointMap[point] = idx;
            }
            return idx;
        }
    }
}
