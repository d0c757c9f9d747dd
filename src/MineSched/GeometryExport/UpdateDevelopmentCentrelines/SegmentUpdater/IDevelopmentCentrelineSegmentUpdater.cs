/*
 * Writes one value onto a segment; it is called once per mapping for each matched development.
 */
using SharedGeometryModelWrapper;

namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines.SegmentUpdater
{
	public interface IDevelopmentCentrelineSegmentUpdater
	{
		void Apply(SegmentHelper segment, object value);
	}
}
