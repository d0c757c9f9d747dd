/*
 * Describes a model read from a CSV file: its path and the column names for material class,
 * volume, mass, volume adjustment and X, Y, Z.
 */
using System.Collections.Generic;
using MineSched.Maths;

namespace MineSched.Engine.Model
{
	public class CSVModelDefinition
	{
		///<value> The name of the model. </value>
		public string Name;

		public string FilePath;
		public string MaterialClassColumnName;
		public string VolumeColumnName;
		public string MassColumnName;
		public string VolumeAdjustmentColumnName;
		public string XColumnName;
		public string YColumnName;
		public string ZColumnName;
		/// <summary>
		/// Created empty so entries can be added without a null check.
		/// </summary>
		public Dictionary<string,string> MaterialQualityColumnNames = new Dictionary<string, string>();
	}
}
