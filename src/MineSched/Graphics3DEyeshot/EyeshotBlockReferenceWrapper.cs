using devDept.Geometry;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// A block reference that can be moved and scaled: Translate is its position in world
	/// coordinates, Scale its uniform scale.
	/// </summary>
	internal class EyeshotBlockReferenceWrapper : EyeshotEntityWrapper, ITransformableGraphicsEntity
	{
		private readonly MineSchedBlockReference reference;

		public EyeshotBlockReferenceWrapper(MineSchedBlockReference reference)
			: base(reference)
		{
			this.reference = reference;
		}

		public double Scale
		{
			get { return reference.ScaleFactor; }
			set { reference.ScaleFactor = value; }
		}

		public Vector3 Translate
		{
			get { return reference.Position; }
			set { reference.Position = value; }
		}

		public bool AutoVisibility
		{
			get { return reference.AutoVisibility; }
			set { reference.AutoVisibility = value; }
		}

		/// <summary>
		/// The block's origin in the viewport's coordinates (relative to the datum).
		/// </summary>
		public override Vector3 Centre
		{
			get { return (reference.Transformation * new Point3D(0, 0, 0)).ToMineSchedVector(); }
		}

		/// <summary>
		/// Moves the block to the position and turns its X axis to dirVect and its Z axis to upVect.
		/// </summary>
		public void SetPosition(Vector3 position, Vector3 dirVect, Vector3 upVect)
		{
			Translate = position;
			var x = dirVect.Normalised();
			var z = upVect.Normalised();
			var y = Vector3.Cross(z, x);
			reference.Transformation = reference.Transformation * new Transformation(new double[,] { { x.X, y.X, z.X }, { x.Y, y.Y, z.Y }, { x.Z, y.Z, z.Z } });
		}
	}
}
