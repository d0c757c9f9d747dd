/*
 * Segment updater holding the name of the field a value mapping is for; GEMSTunnelUpdater creates
 * one per mapping, with the field name passed to its Add methods.
 */
using System;
using SharedGeometryModelWrapper;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.SegmentUpdater
{
	public class GEMSTunnelFieldUpdater : IDevelopmentCentrelineSegmentUpdater
	{
		public GEMSTunnelFieldUpdater (string fieldName)
		{
			FieldName = fieldName;
		}

		public string FieldName { get; set; }

		#region IDevelopmentCentrelineSegmentUpdater implementation

		public void Apply (SegmentHelper segment, object value)
		{
			throw new NotImplementedException ("Applying values to SADM segments for GEMS tunnels has not yet been implemented");
		}

		#endregion
	}
}
