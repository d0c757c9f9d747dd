/*
 * A sequence node with a list of name-value labels; Labels starts null.
 */
using System.Collections.Generic;

namespace MineSched.Engine.Model
{
	public class Heading : SequenceNode
	{
		public List<LocationLabel> Labels;
	}
}
