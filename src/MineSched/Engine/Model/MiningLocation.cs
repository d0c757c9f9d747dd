/*
 * A sequence node with optional 3D bounds, both null until set.
 */
using System;
using MineSched.Maths;

namespace MineSched.Engine.Model
{
	public class MiningLocation : SequenceNode
	{
		public Nullable<Vector3> Bounds3DMin;
		public Nullable<Vector3> Bounds3DMax;

		public MiningLocation(string name)
		{
			Name = name;
		}
	}
}
