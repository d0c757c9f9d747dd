namespace MineSched.Engine.Model
{
	/// <summary> Defines a 2.5D grid based deposit model.  As per the BVF definition.  </summary>
	public class GridModelDefinition
	{
		///<value> The name of the model. </value>
		public string Name;

		/// <summary>
		/// The grid model is located through folder and file paths rather than a single URI.
		/// </summary>
		public string SeamSequenceFilePath;
		public string SeamGridFolderPath;
		public string QualitySeamFolderPath;
		public string BaseOfWeatheringGridName;
		/// <summary>
		/// Either a suffix that names density grids or a fixed density value, held in one string.
		/// </summary>
		public string DensityGridSuffixOrValue;

	}
}
