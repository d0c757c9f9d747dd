/*
 * Presents a MineSchedLine as an IGraphicsLineEntity by forwarding every property to the wrapped
 * line. Vertices converts each point between the two vector types on every read and write.
 * HasContent decides from the vertex count alone.
 */
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// An IGraphicsLineEntity over a MineSchedLine. Vertices are in the viewport's coordinates
	/// (relative to the datum).
	/// </summary>
	internal class EyeshotLineEntityWrapper : EyeshotEntityWrapper, IGraphicsLineEntity
	{
		private readonly MineSchedLine line;

		public EyeshotLineEntityWrapper(MineSchedLine line)
			: base(line)
		{
			this.line = line;
		}

		public float LineThickness
		{
			// LineThickness is stored as the line's LineWeight, so the two names refer to one
			// value.
			get { return line.LineWeight; }
			set { line.LineWeight = value; }
		}

		public LineStyleType LineStyle
		{
			get { return line.LineStyle; }
			set { line.LineStyle = value; }
		}

		public Vector3[] Vertices
		{
			// Each read converts into a new array, so editing the returned array leaves the line
			// unchanged. Changes take effect only when an array is assigned back.
			get { return line.Vertices.Select(v => v.ToMineSchedVector()).ToArray(); }
			set { line.Vertices = value.Select(v => v.ToEyeshotPoint()).ToArray(); }
		}

		public int VertexCount
		{
			// Reads the length of the line's own array without converting any points, unlike
			// Vertices.
			get { return line.Vertices.Length; }
		}

		public EntityArrowStyle ShowArrows
		{
			get { return line.ShowArrows; }
			set { line.ShowArrows = value; }
		}

		public EntityArrowDirection ArrowDirection
		{
			get { return line.ArrowDirection; }
			set { line.ArrowDirection = value; }
		}

		public double ArrowSize
		{
			get { return line.ArrowSize; }
			set { line.ArrowSize = value; }
		}

		public bool AllowHotTracking
		{
			get { return line.AllowHotTracking; }
			set { line.AllowHotTracking = value; }
		}

		public bool IsHotTracked
		{
			get { return line.IsHotTracked; }
			set { line.IsHotTracked = value; }
		}

		public override bool HasContent
		{
			// At least two vertices are needed, so an empty line or a single point reports no
			// content.
			get { return line.Vertices.Length > 1; }
		}
	}
}
