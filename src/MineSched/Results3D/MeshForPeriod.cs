/*
 * Holds a mesh shown for one numbered period, with its animation type, colour and an optional
 * visibility override; the writer stores these as a meshforperiod element, and the reader rebuilds
 * them through this constructor.
 */
using System.Drawing;
using JetBrains.Annotations;
using MineSched.Maths;

namespace MineSched.Results3D {
	public class MeshForPeriod : AnimationObject {
		[NotNull]
		public readonly TriangleMesh Mesh;
		
		public MeshForPeriod(int periodNumber,
		                     [NotNull] TriangleMesh mesh,
							 AnimationTypeEnum type,
		                     [CanBeNull] AnimationTag tag,
		                     Color locationColour,
		                     VisibilityEnum? visibility = null)
			: base(tag) {
			PeriodNumber = periodNumber;
			LocationColour = locationColour;
			Visibility = visibility;
			Mesh = mesh;
			Type = type;
		}

		public readonly AnimationTypeEnum Type;
		
		public readonly int PeriodNumber;
		public readonly VisibilityEnum? Visibility;
		public readonly Color LocationColour;
	}
}
