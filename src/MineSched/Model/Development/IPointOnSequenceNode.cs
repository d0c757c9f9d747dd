/*
 * Contract tying a 3D point to a sequence node and a distance along it.
 */
using MineSched.Maths;

namespace MineSched.Model.Development
{
	public interface IPointOnSequenceNode
	{
		Vector3 Point { get; set; }

		ISequenceNode SequenceNode { get; set; }

		double DistanceAlong { get; set; }
	}
}
