/*
 * Supplies the per-solid callback used when exporting chunk solids to a GEMS workspace. The
 * constructor reads the workspace once to learn its header table name, whether it has a string TAG
 * column, and its subtable schema. MapChunkSolids then fills the header row of each solid's first
 * trisolation with three configured name values, the variant, a per-period colour and the tag. It
 * passes attribute tables to GemsChunking.MapChunk. The period-colour map and the TIN counter
 * change with every mapped solid, so one instance carries numbering and colours across an export.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;
using MineSched.Expression;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.GraphicalOutput;
using SharedGeometryModelWrapper;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GEMS;
using MineSched.Logic.Outputs;

namespace MineSched.Logic.Development
{
    internal class GemsChunkingSolidsHelper
    {
        private const string TagColumnName = "TAG";

        private readonly bool _valid;
        private readonly string _headerTableName;
        private readonly bool _useTagColumn;
        private readonly GemsDevelopmentSolidsNameMappingEnum _solidsName1;
        private readonly GemsDevelopmentSolidsNameMappingEnum _solidsName2;
        private readonly GemsDevelopmentSolidsNameMappingEnum _solidsName3;
        private readonly IList<GemsFieldMapping> _fieldMappings;
        private readonly string _tag;
        private readonly GemsSolidVariant _variant;
        private readonly Guid _guid;
        private int _tinCounter;
        private readonly IDictionary<int, int> _periodColorMap;
        private GEMSWorkspaceInfo _workspaceInfo;


        public GemsChunkingSolidsHelper(string workspaceUrl, GemsDevelopmentSolidsNameMappingEnum solidsName1, GemsDevelopmentSolidsNameMappingEnum solidsName2, GemsDevelopmentSolidsNameMappingEnum solidsName3, IList<GemsFieldMapping> fieldMappings, string tag, GemsSolidVariant variant)
        {
            var Workspace = new SharedGeometryModelWrapper.Gems.Workspace(workspaceUrl);

            // An empty workspace name marks the workspace unusable, and MapChunkSolids then
            // returns without changing anything.
            _valid = !string.IsNullOrEmpty(Workspace.Name);
            _headerTableName = Workspace.HeaderTable.TableName;
            // The tag is written only when the workspace header table already has a TAG column of
            // type string.
            _useTagColumn = Workspace.HeaderTable.Columns.Contains(TagColumnName) && Workspace.HeaderTable.Columns[TagColumnName].DataType == typeof(string);
            _solidsName1 = solidsName1;
            _solidsName2 = solidsName2;
            _solidsName3 = solidsName3;
            _fieldMappings = fieldMappings;
            // A null tag is stored as empty.
            _tag = tag ?? string.Empty;
            _variant = variant;
            // One GUID per export, combined with the TIN counter, gives each solid a distinct
            // generated name within that export.
            _guid = Guid.NewGuid();
            _tinCounter = 1;
            _periodColorMap = new Dictionary<int, int>();
            _workspaceInfo = GEMSWorkspaceInfo.FromWorkSpace(Workspace);
        }


        /// <summary>
        /// Gives each period a colour index in first-seen order, wrapping after 32. Periods 5, 2, 5
        /// get 0, 1, 0, and the 33rd distinct period gets 0 again.
        /// </summary>
        private int PeriodColor(int period)
        {
            int i;
            if (_periodColorMap.TryGetValue(period, out i))
                return i;
            i = _periodColorMap.Count % 32;
            _periodColorMap[period] = i;
            return i;
        }


        /// <summary>
        /// Builds one name field from the chunk. The generated form joins the export GUID and the
        /// current counter with '|', and unrecognised mapping values give an empty string.
        /// </summary>
        private string GetNameValue(Chunk chunk, GemsDevelopmentSolidsNameMappingEnum nameMapping)
        {
            switch (nameMapping)
            {
                case GemsDevelopmentSolidsNameMappingEnum.Location:
                    return chunk.DevelopmentProgressInfo.HeadingName;

                case GemsDevelopmentSolidsNameMappingEnum.Period:
                    return chunk.DevelopmentProgressInfo.Period.ToString(CultureInfo.InvariantCulture);

                case GemsDevelopmentSolidsNameMappingEnum.Generated:
                    return string.Format("{0}|{1}", _guid, _tinCounter);

                default:
                    return string.Empty;
            }
        }


        public void MapChunkSolids(Chunk chunk, TriobjectHelper triobjectHelper)
        {
            if (!_valid)
                return;
            // A solid without trisolations is skipped and does not advance the counter.
            if (triobjectHelper.Trisolations.Count < 1)
                return;

            var trisolation = triobjectHelper.Trisolations[0];
            DataTable headerTable;
            // An existing header table is reused. Otherwise one is created with fixed NAME1-3,
            // VARIANT, COLOUR and MESHCOLOUR columns plus TAG when enabled, then attached, and the
            // data set is invalidated.
            if (trisolation.DataSet.Tables.Contains(_headerTableName))
            {
                headerTable = trisolation.DataSet.Tables[_headerTableName];
            }
            else
            {
                headerTable = new DataTable(_headerTableName);
                headerTable.Columns.Add("NAME1", typeof(string));
                headerTable.Columns.Add("NAME2", typeof(string));
                headerTable.Columns.Add("NAME3", typeof(string));
                headerTable.Columns.Add("VARIANT", typeof(int));
                headerTable.Columns.Add("COLOUR", typeof(int));
                headerTable.Columns.Add("MESHCOLOUR", typeof(int));

                if (_useTagColumn)
                    headerTable.Columns.Add(TagColumnName, typeof(string));

                trisolation.AttachTable(headerTable);
                trisolation.InvalidateDataSet();
            }

            DataRow headerRow;
            // Only one header row is kept: an existing first row is overwritten rather than a
            // second row being added.
            if (headerTable.Rows.Count > 0)
                headerRow = headerTable.Rows[0];
            else
            {
                headerRow = headerTable.NewGemsRow();
                headerTable.Rows.Add(headerRow);
            }

            var nameValue1 = GetNameValue(chunk, _solidsName1);
            var nameValue2 = GetNameValue(chunk, _solidsName2);
            var nameValue3 = GetNameValue(chunk, _solidsName3);

            // The same period colour is used for both the solid and its mesh.
            var periodColor = PeriodColor(chunk.DevelopmentProgressInfo.Period);

            headerRow["NAME1"] = nameValue1;
            headerRow["NAME2"] = nameValue2;
            headerRow["NAME3"] = nameValue3;
            headerRow["VARIANT"] = (int)_variant;
            headerRow["COLOUR"] = periodColor;
            headerRow["MESHCOLOUR"] = periodColor;
            if (_useTagColumn)
                headerRow[TagColumnName] = _tag;

            // Attribute tables go on the same trisolation. The counter advances only after a solid
            // has been mapped, so the next generated name differs.
            GemsChunking.MapChunk(chunk, trisolation, _workspaceInfo, _fieldMappings);
            _tinCounter++;
        }
    }
}
