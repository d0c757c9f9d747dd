namespace MineSched.Engine.Model
{
	/// <summary>
	/// One node in the production sequence. Can belong to a 
	/// separate elements, two different locations or to an 
	/// activity. A parent node contains possibly a list of child nodes. 
	/// All contained in a sequence node represent the actual work to 
	/// be done in a period. 
	/// </summary>
	public abstract class SequenceNode
	{
		/// <value> The name of the node </value>
		public string Name;

		/// <summary>
		/// Protected, so only derived location and heading types create nodes, and each sets Name
		/// itself.
		/// </summary>
		protected SequenceNode()
		{
		}
	}
}
