/*
 * Wraps a segment as a GEMS polyline entity and exposes its header row and property subtables
 * through the workspace description. At construction the string is tagged with its workspace type.
 * The header helper is built lazily on first access and then reused.
 */
using SharedGeometryModelWrapper;
using System.Linq;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    public class GEMSPolylineHelper : IGEMSEntityHelper
    {
        public readonly SegmentHelper Segment;

        private GEMSPolylineHeaderHelper header;

        public GEMSPolylineHelper(GEMSPolylineWorkspaceType type, StringHelper str, SegmentHelper seg, GEMSWorkspaceInfo workspaceInfo)
        {
            // Only Polygon maps to "Polygon"; every other workspace type is recorded as
            // "Polyline".
            str.SetUserData("WorkspaceType", type == GEMSPolylineWorkspaceType.Polygon ? "Polygon" : "Polyline", false);
            // The string itself is not kept; the header, the subtables and new points all go
            // through the segment.
            Segment = seg;
            WorkspaceInfo = workspaceInfo;
        }

        #region IGEMSEntityHelper

        public GEMSWorkspaceInfo WorkspaceInfo { get; private set; }

        #endregion

        /// <summary>
        /// Variant of the polyline
        /// </summary>
        public GEMSPolylineVariantType Variant
        {
            get { return PolylineHeader.Variant; }
            set { PolylineHeader.Variant = value; }
        }

        public GEMSHeaderHelper Header
        {
            get
            {
                return PolylineHeader;
            }
        }

        public GEMSPolylineHeaderHelper PolylineHeader
        {
            get
            {
                // The header table is read from WorkspaceInfo only on first access; later calls
                // return the same instance.
                if (header == null)
                {
                    header = new GEMSPolylineHeaderHelper(Segment, WorkspaceInfo.HeaderTable);
                }

                return header;
            }
        }

        public GEMSTableHelper GetSubTable(string subTableName)
        {
            // A new helper is built on each call. First throws InvalidOperationException when no
            // subtable in the workspace has this name.
            return new GEMSTableHelper(Segment, WorkspaceInfo.SubTables.First(t => t.Name == subTableName));
        }

        /// <summary>
        /// Adds a point to the segment.
        /// </summary>
        public PointHelper CreatePoint(double x, double y, double z)
        {
            return Segment.CreatePoint(x, y, z);
        }
    }
}
