using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using MineSched.Graphics3D;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// A polyline that keeps the line settings of IGraphicsLineEntity. A hot-tracked line is drawn two
	/// pixels wider.
	/// </summary>
	internal class MineSchedLine : LinearPath
	{
		private LineStyleType lineStyle;

		public MineSchedLine(int vertexCount)
			: base(new Point3D[vertexCount])
		{
			AllowHotTracking = true;
		}

		public LineStyleType LineStyle
		{
			get { return lineStyle; }
			set
			{
				lineStyle = value;
				LinePattern = value == LineStyleType.Dashed1 ? new float[] { 4, 3 } : null;
			}
		}

		public EntityArrowStyle ShowArrows { get; set; }
		public EntityArrowDirection ArrowDirection { get; set; }
		public double ArrowSize { get; set; }
		public bool AllowHotTracking { get; set; }
		public bool IsHotTracked { get; set; }

		public override void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
		{
			var weight = LineWeight;
			if (IsHotTracked)
				LineWeight = weight + 2;
			base.Draw(screenToWorld, pattern, charDefs);
			LineWeight = weight;
		}
	}
}
