/*
 * Pairs two string identifiers, a predecessor and a successor, both set once by the constructor.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model
{
	public class ActivityPrecedence
	{
		public string Predecessor;
		public string Successor;

		public ActivityPrecedence(string predecessor, string successor)
		{
			Predecessor = predecessor;
			Successor = successor;
		}
	}
}
