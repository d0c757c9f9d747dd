/*
 * Holds a mesh placed at a location with a colour and a list of (period number, scale) pairs; the
 * constructor stores the given array itself, replacing the empty default.
 */
using System;
using System.Drawing;
using JetBrains.Annotations;
using MineSched.Maths;

namespace MineSched.Results3D {
	public class ScalingMesh : AnimationObject {
		[NotNull, ItemNotNull]
		public readonly Tuple<int, double>[] ScaleFactors = new Tuple<int, double>[0];
		
		[UsedImplicitly]
		public ScalingMesh(Vector3 location, Color color, TriangleMesh mesh, [NotNull, ItemNotNull] Tuple<int, double>[] scaleFactors, [CanBeNull] AnimationTag tag)
			: base(tag) {
			Location = location;
			Color = color;
			Mesh = mesh;
			ScaleFactors = scaleFactors;
		}

		public readonly TriangleMesh Mesh;
		public readonly Color Color;
		public readonly Vector3 Location;
	}
}
