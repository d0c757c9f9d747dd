/*
 * Opens a GEMS workspace once at construction and records its header table name, whether it is a
 * named polyline workspace, and whether its header table has a string TAG column. MapString then
 * takes the first segment of a geometry string, marks the string with the workspace type, and
 * creates or reuses that segment's header table so its first row holds the variant number and,
 * when supported, the tag. Derived helpers read segmentHelper and workspaceInfo afterwards to add
 * their own tables, so MapString must run before them.
 */
using System.Data;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GEMS;
using SharedGeometryModelWrapper;
using MineSched.Util;

namespace MineSched.Logic
{
    /// <summary>
    /// Gems Geometry Helper class for string creation
    /// </summary>
    public class GemsStringHelper
    {
        #region Constants

        /// <summary>
        /// Tag column constant name
        /// </summary>
        private const string TagColumnName = "TAG";

        #endregion

        #region Variables

        private readonly string _headerTableName;
        private readonly string _tag;
        private readonly bool _useTagColumn;
        /// <summary>
        /// False when the workspace has no name or is not a polyline workspace; MapString then
        /// writes nothing.
        /// </summary>
        private readonly bool _valid;
        private readonly GemsPolylineVariant _variant;
        private readonly string _workspaceTypeUserData;
        /// <summary>
        /// MapString does not clear this when it returns early, so callers reset it to null
        /// beforehand.
        /// </summary>
        protected SegmentHelper segmentHelper;
        protected GEMSWorkspaceInfo workspaceInfo;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GemsStringHelper"/> class.
        /// </summary>
        /// <param name="workspaceUrl">The workspace URL.</param>
        /// <param name="tag">The tag for output in the line tables</param>
        /// <param name="variant">The polyline variant (density/group/material)</param>
        /// <exception cref="GeometryException"></exception>
        public GemsStringHelper(string workspaceUrl, string tag, GemsPolylineVariant variant)
        {
            var ws = new SharedGeometryModelWrapper.Gems.Workspace(workspaceUrl);

            // A null Url is treated as a workspace that could not be opened, so construction
            // fails.
            if (ws.Url == null)
            {
                throw new GeometryException(Properties.Resources.Gems_InvalidWorkspace_Error);
            }

            this._valid = !string.IsNullOrEmpty(ws.Name) && ws.Type == SharedGeometryModelWrapper.Gems.WorkspaceType.TYPE_POLYLINE;
            this._workspaceTypeUserData = SharedGeometryModelWrapper.Gems.WorkspaceHelper.IsPolygonSubtype(ws.Subtype) ? "Polygon" : "Polyline";
            this._headerTableName = ws.HeaderTable.TableName;
            // The tag is written only when the workspace header table defines TAG as a string
            // column; otherwise it is ignored.
            this._useTagColumn = ws.HeaderTable.Columns.Contains(TagColumnName) && ws.HeaderTable.Columns[TagColumnName].DataType == typeof(string);

            // A null tag is stored as empty so the TAG cell never receives null.
            this._tag = tag ?? string.Empty;
            this._variant = variant;

            this.workspaceInfo = GEMSWorkspaceInfo.FromWorkSpace(ws);
        }

        #endregion Constructors

        /// <summary>
        /// Maps string data to GEMS String
        /// </summary>
        /// <param name="stringHelper">Output geometry string</param>
        public void MapString(StringHelper stringHelper)
        {
            // Strings without segments are skipped; only the first segment carries the header
            // table.
            if (!this._valid || stringHelper.Segments.Count < 1)
            {
                return;
            }

            stringHelper.SetUserData("WorkspaceType", this._workspaceTypeUserData, false);

            this.segmentHelper = stringHelper.Segments[0];

            DataTable headerTable;
            // The header table is created once per segment dataset and reused on later calls, so
            // mapping a string twice adds no second table.
            if (!this.segmentHelper.DataSet.Tables.Contains(this._headerTableName))
            {
                headerTable = new DataTable(this._headerTableName);
                headerTable.Columns.Add("VARIANT", typeof(int));

                if (this._useTagColumn)
                {
                    headerTable.Columns.Add(TagColumnName, typeof(string));
                }

                this.segmentHelper.AttachTable(headerTable);
                this.segmentHelper.InvalidateDataSet();
            }
            else
            {
                headerTable = this.segmentHelper.DataSet.Tables[this._headerTableName];
            }

            DataRow headerRow;
            // Only one header row is kept: an existing first row is overwritten, otherwise one is
            // added, so repeated calls update it rather than append.
            if (headerTable.Rows.Count > 0)
            {
                headerRow = headerTable.Rows[0];
            }
            else
            {
                headerRow = headerTable.NewGemsRow();
                headerTable.Rows.Add(headerRow);
            }
            headerRow["VARIANT"] = (int)this._variant;

            if (this._useTagColumn)
            {
                headerRow[TagColumnName] = this._tag;
            }
        }
    }
}
