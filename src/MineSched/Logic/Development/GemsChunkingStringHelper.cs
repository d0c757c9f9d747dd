using System.Collections.Generic;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.Development
{
    /// <summary>
    /// Gems Geometry Helper class for Chunk string creation
    /// </summary>
    internal class GemsChunkingStringHelper : GemsStringHelper
    {
        /// <summary>
        /// May be null; it is passed to GemsChunking.MapChunk without a check here.
        /// </summary>
        private readonly IList<GemsFieldMapping> _fieldMappings;

        /// <summary>
        /// Initializes a new instance of the <see cref="GemsChunkingStringHelper"/> class.
        /// </summary>
        /// <param name="workspaceUrl">The workspace URL.</param>
        /// <param name="fieldMappings">The field mappings</param>
        /// <param name="tag">The tag for output in the line tables</param>
        /// <param name="variant">The polyline variant (density/group/material)</param>
        public GemsChunkingStringHelper(string workspaceUrl, IList<GemsFieldMapping> fieldMappings, string tag, GemsPolylineVariant variant)
            : base(workspaceUrl, tag, variant)
        {
            _fieldMappings = fieldMappings;
        }

        /// <summary>
        /// Maps Chunk data to GEMS String
        /// </summary>
        /// <param name="chunk">The chunk to create the string for</param>
        /// <param name="stringHelper">Output geometry string</param>
        public void MapChunkString(Chunk chunk, SharedGeometryModelWrapper.StringHelper stringHelper)
        {
            // The header record is written first; it also sets the segment helper that MapChunk
            // writes into, which stays unset when this string has no segments or the workspace
            // is not a valid line workspace, in which case no chunk data is written.
            this.segmentHelper = null;
            this.MapString(stringHelper);

            if (this.segmentHelper != null)
            {
                GemsChunking.MapChunk(chunk, this.segmentHelper, this.workspaceInfo, this._fieldMappings);
            }
        }
    }
}
