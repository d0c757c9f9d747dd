/*
 * Writes one haulage result line as attribute rows on a GEMS geometry string.
 * MapHaulageResultString first runs the base header mapping, then groups the valid field mappings
 * by target table, skips tables the workspace does not define, and creates or extends each
 * remaining table with the mapped columns before adding one new row to it.
 * MapFieldForHaulageResultString fills each cell by translating the mapping key into the matching
 * property of the result line. Calling it again on the same string appends a further row to each
 * table instead of replacing the earlier one.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.Model.Haulage;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GEMS;

namespace MineSched.Logic.Haulage
{
    /// <summary>
    /// Gems Geometry Helper class for haulage result string creation
    /// </summary>
    public class GemsHaulageResultStringHelper : GemsStringHelper
    {
        /// <summary>
        /// When null, only the header row is written and no attribute tables are touched.
        /// </summary>
        private readonly IList<GemsFieldMapping> _fieldMappings;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GemsHaulageResultStringHelper"/> class.
        /// </summary>
        /// <param name="workspaceUrl">The workspace URL.</param>
        /// <param name="tag">The tag for output in the line tables</param>
        /// <param name="variant">The polyline variant (density/group/material)</param>
        /// <param name="fieldMappings">The field mappings</param>
        public GemsHaulageResultStringHelper(string workspaceUrl, string tag, GemsPolylineVariant variant, IList<GemsFieldMapping> fieldMappings)
            : base(workspaceUrl, tag, variant)
        {
            this._fieldMappings = fieldMappings;
        }

        /// <summary>
        /// Maps HaulageResultLine data to GEMS String
        /// </summary>
        /// <param name="stringHelper">Output geometry string</param>
        /// <param name="haulageResultLine">Haulage Result Line to map</param>
        public void MapHaulageResultString(SharedGeometryModelWrapper.StringHelper stringHelper, HaulageResultLine haulageResultLine)
        {
            // Must run first: it selects the first segment as segmentHelper and writes the header
            // row; when the string has no segments or the workspace is invalid, segmentHelper
            // is left null.
            this.segmentHelper = null;
            this.MapString(stringHelper);

            if (this._fieldMappings == null)
            {
                return;
            }

            var segmentHelper = this.segmentHelper;
            var workspaceInfo = this.workspaceInfo;
            if (segmentHelper == null)
            {
                return;
            }
            // Grouping by table gives each table exactly one row per call; for example three
            // mappings to table A and one to table B yield one row in A with three cells and one
            // row in B with one.
            var haulageResultColumns = this._fieldMappings.ValidMappings().GroupBy(m => m.TableName);
            foreach (var tableGroup in haulageResultColumns)
            {
                var tableName = tableGroup.Key;
                // A table absent from the workspace sub-tables is skipped, since its column types
                // come from that sub-table definition.
                var subTableInfo = workspaceInfo.SubTables.FirstOrDefault(t => t.Name == tableName);
                if (subTableInfo == null) continue;
                var tableExists = segmentHelper.DataSet.Tables.Contains(tableName);
                var dataTable = !tableExists ? new DataTable(tableName) : segmentHelper.DataSet.Tables[tableName];

                // Only missing columns are added, so an existing table keeps its columns and is
                // extended; each new column takes its type from the workspace definition.
                foreach (var fieldMapping in tableGroup.Where(fieldMapping => !dataTable.Columns.Contains(fieldMapping.ColumnName)))
                {
                    dataTable.Columns.Add(new DataColumn(fieldMapping.ColumnName, subTableInfo.GetColumnType(fieldMapping.ColumnName)));
                }

                // A new table is attached only after its columns are defined; an existing one is
                // already part of the segment dataset.
                if (!tableExists)
                {
                    segmentHelper.AttachTable(dataTable);
                    segmentHelper.InvalidateDataSet();
                }

                // Columns of the table not mapped in this group keep their default value, which is
                // DBNull unless the column defines another.
                var dataRow = dataTable.NewRow();
                foreach (var fieldMapping in tableGroup)
                {
                    this.MapFieldForHaulageResultString(dataRow, fieldMapping, haulageResultLine);
                }
                dataTable.Rows.Add(dataRow);
            }
        }

        private void MapFieldForHaulageResultString(DataRow dataRow, GemsFieldMapping gemsFieldMapping, HaulageResultLine haulageResultLine)
        {
            // The key is cast to the haulage enum; a key matching none of the cases leaves its
            // cell at the default.
            switch ((GemsHaulageResultsFieldMappingEnum) gemsFieldMapping.Key)
            {
                case GemsHaulageResultsFieldMappingEnum.HaulRoute:
                    // Values are assigned as they are; the DataColumn converts each to the
                    // workspace column type and throws when it cannot.
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.HaulRouteName;
                    break;
                case GemsHaulageResultsFieldMappingEnum.PeriodNumber:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.Period;
                    break;
                case GemsHaulageResultsFieldMappingEnum.SourceName:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.Source;
                    break;
                case GemsHaulageResultsFieldMappingEnum.SourceBlock:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.SourceBlock;
                    break;
                case GemsHaulageResultsFieldMappingEnum.SourceGroup:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.SourceGroup;
                    break;
                case GemsHaulageResultsFieldMappingEnum.DestinatioName:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.Destination;
                    break;
                case GemsHaulageResultsFieldMappingEnum.DestinationBlock:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.DestinationBlock;
                    break;
                case GemsHaulageResultsFieldMappingEnum.MaterialClass:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.MaterialClass;
                    break;
                case GemsHaulageResultsFieldMappingEnum.Volume:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.Volume;
                    break;
                case GemsHaulageResultsFieldMappingEnum.Mass:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.Mass;
                    break;
                case GemsHaulageResultsFieldMappingEnum.Velocity:
                    dataRow[gemsFieldMapping.ColumnName] = haulageResultLine.Velocity;
                    break;
            }
        }
    }
}
