/*
 * Wraps a polyline, passed in as string and segment helpers, in a GEMS polyline helper that
 * carries the stored workspace type, variant and tag. It then applies the base class's sub-table
 * mappings for the given block subset in a period.
 */
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Util.Shared.Geometry.GEMS;
using SharedGeometryModelWrapper;

namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
	public class ApplyValuesToGEMSPolyline : ApplyValuesToGEMSSubTable
	{

		/// <summary>
		/// These settings are fixed by the constructor, so every call to Apply styles polylines the
		/// same way.
		/// </summary>
		private readonly GEMSWorkspaceInfo workspaceInfo;
		private readonly GEMSPolylineWorkspaceType workspaceType;
		private readonly GEMSPolylineVariantType variant;
		private readonly string tagValue;

		public ApplyValuesToGEMSPolyline(GEMSWorkspaceInfo workspaceInfo, GEMSPolylineWorkspaceType workspaceType, GEMSPolylineVariantType variant, GEMSSubTableFieldMapping subTableMapping, string tagValue)
			: base(subTableMapping)
		{
			this.workspaceInfo = workspaceInfo;
			this.workspaceType = workspaceType;
			this.variant = variant;
			this.tagValue = tagValue;
		}

		public void Apply(IBlockSubsetInPeriod value, StringHelper str, SegmentHelper seg)
		{
			var gemsPolyline = new GEMSPolylineHelper(workspaceType, str, seg, workspaceInfo)
			{
				Variant = variant,
			};

			gemsPolyline.SetTag(tagValue);
			ApplySubTableMappings(value, gemsPolyline);
			
		}

	}
}
