/*
 * Read-only contract for 3D positions, reachable by index or as an array.
 */
using MineSched.Maths;

namespace MineSched.Model.Development
{
	public interface IPointsArray
	{
		int Length { get; }

        Vector3[] Positions { get; }

		Vector3 this[int index] { get; }
	}
}
