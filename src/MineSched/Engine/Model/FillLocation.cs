namespace MineSched.Engine.Model
{
	/// <summary>
	/// Fill location whose Active flag and spatial properties stay at their defaults until
	/// assigned.
	/// </summary>
	public class FillLocation : SequenceNode
	{
		/// <value> The label indicating which stockpile periods start or stop. </value>
		public bool Active;

		public BlockSpatialProperties SpatialProperties;

		/// <summary>
		/// SpatialProperties stays null until assigned.
		/// </summary>
		public FillLocation(string name)
		{
			Name = name;
		}
	}
}
