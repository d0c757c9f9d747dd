namespace MineSched.Engine.Model
{
	/// <summary> A very simple model consisting of string centroids (above 3D specification).  Used for stockpiles. </summary>
	public class StringCentroidModelDefinition
	{
		///<value> The name of the model. </value>
		public string Name;

		/// <summary>
		/// Material class, volume, mass, density and volume adjustment all come from polyline
		/// description fields.
		/// </summary>
		public string PolylineURI;
		public string MaterialClassDescriptionField;
		public string VolumeDescriptionField;
		public string MassDescriptionField;
		public string DensityDescriptionField;
		public string VolumeAdjustmentDescriptionField;
	}

}
