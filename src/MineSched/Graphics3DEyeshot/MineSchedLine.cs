using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using MineSched.Graphics3D;
using MineSched.Maths;

namespace MineSched.Graphics3DEyeshot
{
	/// <summary>
	/// A polyline that keeps the line settings of IGraphicsLineEntity and draws the arrowheads they ask
	/// for. A hot-tracked line is drawn two pixels wider.
	/// </summary>
	internal class MineSchedLine : LinearPath
	{
		/// <summary>The length in pixels of a head when ArrowSize is 0.</summary>
		private const float ScreenArrowSize = 12;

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

		public EntityArrowStyle ShowArrows { get; set; } = EntityArrowStyle.None;
		public EntityArrowDirection ArrowDirection { get; set; }
		/// <summary>The length of a head in world units; 0 draws it ScreenArrowSize pixels long.</summary>
		public double ArrowSize { get; set; }
		public bool AllowHotTracking { get; set; }
		public bool IsHotTracked { get; set; }

		public override void Draw(float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
		{
			var weight = LineWeight;
			if (IsHotTracked)
				LineWeight = weight + 2;
			base.Draw(screenToWorld, pattern, charDefs);
			if (ShowArrows != EntityArrowStyle.None)
				DrawArrows(ArrowSize > 0 ? ArrowSize : ScreenArrowSize * screenToWorld, screenToWorld, pattern, charDefs);
			LineWeight = weight;
		}

		/// <summary>
		/// Draws the heads ShowArrows asks for along the line walked in ArrowDirection (a backward line
		/// from its last vertex to its first): one tip at the middle (Centered), one at each quarter
		/// (Multiple), one a head's length short of the end (NearEnd) or one at the end, each pointing
		/// along its segment.
		/// </summary>
		private void DrawArrows(double size, float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
		{
			var points = Vertices.Select(v => v.ToMineSchedVector()).ToList();
			if (ArrowDirection == EntityArrowDirection.Backward)
				points.Reverse();
			double length = 0;
			for (int i = 1; i < points.Count; i++)
				length += (points[i] - points[i - 1]).Length;

			double[] tips;
			switch (ShowArrows)
			{
				case EntityArrowStyle.Centered:
					tips = new[] { length / 2 };
					break;
				case EntityArrowStyle.Multiple:
					tips = new[] { length / 4, length / 2, length * 3 / 4, length };
					break;
				case EntityArrowStyle.NearEnd:
					tips = new[] { length - size };
					break;
				default:
					tips = new[] { length };
					break;
			}

			double start = 0;
			for (int i = 1; i < points.Count; i++)
			{
				var segment = points[i] - points[i - 1];
				var direction = segment.Normalised();
				foreach (var tip in tips.Where(t => t > start && t <= start + segment.Length))
					DrawHead(points[i - 1] + direction * (tip - start), direction, size, screenToWorld, pattern, charDefs);
				start += segment.Length;
			}
		}

		/// <summary>
		/// Draws a head size long back from the tip: four strokes to points a third of size out from
		/// the line on two sides square to each other (seen as an arrowhead from any side), or for
		/// ThreeDHead the solid four-sided pyramid they outline.
		/// </summary>
		private void DrawHead(Vector3 tip, Vector3 direction, double size, float screenToWorld, float[] pattern, Dictionary<char, CharData> charDefs)
		{
			var side = Vector3.Cross(direction, Math.Abs(direction.Z) < 0.9 ? new Vector3(0, 0, 1) : new Vector3(1, 0, 0)).Normalised() * (size / 3);
			var up = Vector3.Cross(direction, side);
			var back = tip - direction * size;
			var head = new[] { tip, back + side, back + up, back - side, back - up }.Select(v => v.ToEyeshotPoint()).ToArray();
			if (ShowArrows == EntityArrowStyle.ThreeDHead)
			{
				var triangles = new[] { new IndexTriangle(0, 1, 2), new IndexTriangle(0, 2, 3), new IndexTriangle(0, 3, 4), new IndexTriangle(0, 4, 1) };
				new Mesh { Vertices = head, Triangles = triangles, Color = Color, Selected = Selected }.Render(screenToWorld, pattern, charDefs);
			}
			else
			{
				for (int i = 1; i < head.Length; i++)
					new LinearPath(new[] { head[i], head[0] }) { Color = Color, Selected = Selected, LineWeight = LineWeight }.Draw(screenToWorld, pattern, charDefs);
			}
		}
	}
}
