/*
 * Holds a mesh with two colours, a tag and a visibility flag; the shorter constructor uses one
 * colour for both, and only Mesh is fixed after construction.
 */
using System.Drawing;
using JetBrains.Annotations;
using MineSched.Maths;

namespace MineSched.Results3D {
	public class StaticMesh : AnimationObject {
		[NotNull]
		public readonly TriangleMesh Mesh;
		public Color Color;
		public Color Color2;
		public bool Visible = true;

		public StaticMesh([NotNull] TriangleMesh mesh, Color color, [CanBeNull] AnimationTag tag = null)
			: this(mesh, color, color, tag) {
		}


		public StaticMesh([NotNull] TriangleMesh mesh, Color color, Color color2, [CanBeNull] AnimationTag tag = null)
			: base(tag) {
			Mesh = mesh;
			Color = color;
			Color2 = color2;
		}
	}
}
