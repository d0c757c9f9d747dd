using MineSched.Maths;
using MineSched.Util.IO;

namespace MineSched.Engine.Model
{
	/// <summary> 
	/// Defines a block based deposit model. As per the BVF definition. 
	/// </summary>
	public class BlockModelDefinition
	{
		/// <value> The name of the deposit. </value>
		public string Name;
		/// <summary>
		/// Name, URI and both attribute names default to null until assigned, as the constructor
		/// sets nothing.
		/// </summary>
		public string URI;
		public string MaterialClassAttributeName;
		public string VolumeAdjustmentAttributeName;
		/// <summary>
		/// Held as a string so it can carry either a fixed density or the name of a block
		/// attribute.
		/// </summary>
		public string DensityValueOrAttributeName;

		public BlockModelDefinition()
		{
		}
	}
}
