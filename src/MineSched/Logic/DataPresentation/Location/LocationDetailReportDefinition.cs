/*
 * Report definition that holds the locations a location detail report covers and rejects a null
 * array when built.
 */
using System;
using MineSched.Model;


namespace MineSched.Logic.DataPresentation.Location
{
	public class LocationDetailReportDefinition : ReportDefinition
	{
		private LocationDefinition[] locations;

		/// <summary>
		/// Called with no arguments, params passes an empty array, so only an explicit null reaches
		/// the throw.
		/// </summary>
		public LocationDetailReportDefinition (params LocationDefinition[] locations)
		{
			if (locations == null) {
				throw new ArgumentNullException ("Report definition must have a non-null location");
			}
			this.locations = locations;
		}

		public LocationDefinition[] Locations {
			get { return locations ?? new LocationDefinition[0]; }
		}
	}




}
