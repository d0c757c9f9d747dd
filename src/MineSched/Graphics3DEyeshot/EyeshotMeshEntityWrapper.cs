using MineSched.Graphics3D;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// A mesh entity; hot tracking shows the mesh in its focused appearance.
	/// </summary>
	internal class EyeshotMeshEntityWrapper : EyeshotEntityWrapper, IGraphicsHotTrackedEntity
	{
		private readonly MineSchedMesh mesh;

		public EyeshotMeshEntityWrapper(MineSchedMesh mesh)
			: base(mesh)
		{
			this.mesh = mesh;
		}

		public bool AllowHotTracking
		{
			get { return mesh.AllowHotTracking; }
			set { mesh.AllowHotTracking = value; }
		}

		public bool IsHotTracked
		{
			get { return mesh.Focused; }
			set { mesh.Focused = value; }
		}

		public override bool HasContent
		{
			get { return mesh.Triangles.Length > 0; }
		}
	}
}
