using System.Collections.Generic;
using MineSched.Maths;

namespace MineSched.Engine.Model
{
	/// <summary>
	/// Represents a single mining location (development or production).
	/// </summary>
	public class ProductionLocation : MiningLocation
	{
		/// <value> The label indicating which periods start or stop. </value>
		public bool Active;

		/// <summary>
		/// Labels starts empty, but SpatialProperties stays null until assigned.
		/// </summary>
		public List<LocationLabel> Labels = new List<LocationLabel>();
		public BlockSpatialProperties SpatialProperties;



		/// <summary>
		/// Passes the name to MiningLocation, which stores it as Name.
		/// </summary>
		public ProductionLocation(string name) : base(name)
		{
		}

	}
}
