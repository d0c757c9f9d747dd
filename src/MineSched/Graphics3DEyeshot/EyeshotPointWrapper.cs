using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// A point entity. Position is in the viewport's coordinates (relative to the datum).
	/// </summary>
	internal class EyeshotPointWrapper : EyeshotEntityWrapper, IGraphicsPointEntity
	{
		private readonly SmoothPoint point;

		public EyeshotPointWrapper(SmoothPoint point)
			: base(point)
		{
			this.point = point;
		}

		public Vector3 Position
		{
			get { return point.Position.ToMineSchedVector(); }
			set { point.Position = value.ToEyeshotPoint(); }
		}
	}
}
