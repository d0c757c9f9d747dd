namespace MineSched.Maths
{
    using System.Collections.Generic;

	/// <summary>
	/// Mutable mesh of vertex positions and polygons; the lists are exposed directly, so callers
	/// fill them in place.
	/// </summary>
	public class PolygonalMesh
    {
        private List<Vector3> points = new List<Vector3>();

        private List<IndexedPolygon> polygons = new List<IndexedPolygon>();

        public List<Vector3> Points { get { return this.points; } }

        public List<IndexedPolygon> Polygons { get { return this.polygons; } }
    }
}
