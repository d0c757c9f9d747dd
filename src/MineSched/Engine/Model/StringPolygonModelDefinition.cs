namespace MineSched.Engine.Model
{
	/// <summary> A very simple model consisting of string polygons.  Used for GeoSched style stockpiles </summary>
	public class StringPolygonModelDefinition
	{
		///<value> The name of the model. </value>
		public string Name;

		/// <summary>
		/// Material class, height, density and volume adjustment are read from description fields
		/// of the polylines.
		/// </summary>
		public string PolylineURI;
		public string MaterialClassDescriptionField;
		public string HeightDescriptionField;

		public string DensityDescriptionField;
		public string VolumeAdjustmentDescriptionField;
	}

}
