/*
 * Exports development chunks to GEMS workspaces and fills their attribute tables from development
 * progress data. Each Write method opens a geometry or string writer and lets Chunking populate it
 * from the chunks. A helper callback maps each chunk's data, and the result is saved to the
 * target's FinalAddress. MapChunk adds attribute rows to a tagged object, while UpdateGemsTunnels
 * rewrites the rows on existing heading strings in the scenario's GEMS design. Both route each
 * field through MapDevelopmentProgressInfoValue, keyed by the mapping's enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MineSched.Expression;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.GraphicalOutput;
using SharedGeometryModelWrapper;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GEMS;
using MineSched.Maths;
using MineSched.Logic.Outputs;
using ThreeDVector = MineSched.Maths.Vector3;

namespace MineSched.Logic.Development
{
    public static class GemsChunking
    {
        public static void WriteChunkSolids(Scenario scenario, IEnumerable<Chunk> chunks, GemsGeometrySource target, GemsDevelopmentSolidsNameMappingEnum solidsName1, GemsDevelopmentSolidsNameMappingEnum solidsName2, GemsDevelopmentSolidsNameMappingEnum solidsName3, IList<GemsFieldMapping> fieldMappings, string tag)
        {
            // The helper reads the target workspace's header schema up front. PopulateChunkSolids
            // calls its MapChunkSolids while filling the writer, and saving happens before the
            // writer is disposed.
            var helper = new GemsChunkingSolidsHelper(target.FinalAddress, solidsName1, solidsName2, solidsName3, fieldMappings, tag, GemsSolidVariant.NonMaterialCause);

            using (var gw = new GeometryFileWriter("myDataSet", true))
            {
                Chunking.PopulateChunkSolids(gw, scenario, chunks, helper.MapChunkSolids);
                gw.SaveGems(target.FinalAddress);
            }
        }


        public static void WriteChunkWalls(Scenario scenario, IEnumerable<Chunk> chunks, GemsGeometrySource target, IList<GemsFieldMapping> fieldMappings, string tag)
        {
            // Walls and centrelines both use the string helper; they differ in the polyline
            // variant and in whether Chunking receives the scenario.
            var helper = new GemsChunkingStringHelper(target.FinalAddress, fieldMappings, tag, GemsPolylineVariant.WallChunking);

            using (var sw = new StringFileWriter("wallchunkwriter", true))
            {
                Chunking.PopulateChunkWalls(sw, scenario, chunks, helper.MapChunkString);
                sw.SaveGems(target.FinalAddress);
            }
        }


        public static void WriteChunkCentreline(IEnumerable<Chunk> chunks, GemsGeometrySource target, IList<GemsFieldMapping> fieldMappings, string tag)
        {
            var helper = new GemsChunkingStringHelper(target.FinalAddress, fieldMappings, tag, GemsPolylineVariant.CenterlinePaths);

            using (var sw = new StringFileWriter("writecenterline", true))
            {
                Chunking.PopulateChunkCentrelines(sw, chunks, helper.MapChunkString);
                sw.SaveGems(target.FinalAddress);
            }
        }


        /// <summary>
        /// Writes one progress field into the row column named by the mapping. Dates are stored as
        /// UTC, and keys without a case leave the column untouched.
        /// </summary>
        private static void MapDevelopmentProgressInfoValue(DataRow row, OutputsHelper.DevelopmentProgressInfo developmentProgressInfo, GemsFieldMapping fieldMapping)
        {
            switch ((GemsDevelopmentFieldMappingEnum)fieldMapping.Key)
            {
                case GemsDevelopmentFieldMappingEnum.PeriodNumber:
                    row[fieldMapping.ColumnName] = developmentProgressInfo.Period;
                    break;

                case GemsDevelopmentFieldMappingEnum.PeriodStartDate:
                    row[fieldMapping.ColumnName] = developmentProgressInfo.StartDate.ToUniversalTime();
                    break;

                case GemsDevelopmentFieldMappingEnum.PeriodEndDate:
                    row[fieldMapping.ColumnName] = developmentProgressInfo.EndDate.ToUniversalTime();
                    break;

                case GemsDevelopmentFieldMappingEnum.HeadingName:
                    row[fieldMapping.ColumnName] = developmentProgressInfo.HeadingName;
                    break;

                case GemsDevelopmentFieldMappingEnum.StartLength:
                    row[fieldMapping.ColumnName] = developmentProgressInfo.StartLength;
                    break;

                case GemsDevelopmentFieldMappingEnum.EndLength:
                    row[fieldMapping.ColumnName] = developmentProgressInfo.EndLength;
                    break;
            }
        }


        /// <summary>
        /// Groups the valid mappings by table name. For each table the workspace declares as a
        /// subtable, it appends one row holding this chunk's progress values. Tables not declared
        /// by the workspace are skipped. Tables missing from the object are created with columns
        /// typed from the workspace, then attached, and the data set is invalidated.
        /// </summary>
        public static void MapChunk(Chunk chunk, TagDataObject tagDataObject, GEMSWorkspaceInfo workspaceInfo, IList<GemsFieldMapping> fieldMappings)
        {
            if (fieldMappings == null)
                return;

            foreach (var tableGroup in fieldMappings.ValidMappings().GroupBy(m => m.TableName))
            {
                var tableName = tableGroup.Key;

                var tableInfo = workspaceInfo.SubTables.FirstOrDefault(t => t.Name == tableName);
                if (tableInfo != null)
                {
                    var newTable = !tagDataObject.DataSet.Tables.Contains(tableName);
                    var table = newTable ? new DataTable(tableName) : tagDataObject.DataSet.Tables[tableName];

                    // The filter is evaluated lazily while columns are added, so a column mapped
                    // twice in a group is added once; its value is then written twice and the
                    // later mapping wins.
                    foreach (var fieldMapping in tableGroup.Where(fieldMapping => !table.Columns.Contains(fieldMapping.ColumnName)))
                        table.Columns.Add(new DataColumn(fieldMapping.ColumnName, tableInfo.GetColumnType(fieldMapping.ColumnName)));

                    if (newTable)
                    {
                        tagDataObject.AttachTable(table);
                        tagDataObject.InvalidateDataSet();
                    }

                    var row = table.NewRow();
                    foreach (var fieldMapping in tableGroup)
                    {
                        MapDevelopmentProgressInfoValue(row, chunk.DevelopmentProgressInfo, fieldMapping);
                    }

                    table.Rows.Add(row);
                }
            }
        }


        /// <summary>
        /// Rewrites the mapped attribute tables on each heading's existing GEMS string so they hold
        /// one row per progress period of that heading. All string changes are then saved in a
        /// single call.
        /// </summary>
        internal static void UpdateGemsTunnels(Scenario scenario, IEnumerable<Heading> headings, IList<OutputsHelper.DevelopmentProgressInfo> developmentProgressInfos, IList<GemsFieldMapping> fieldMappings)
        {
            if (scenario == null || fieldMappings == null || fieldMappings.Count == 0)
                return;

            var gemsGeometrySource = scenario.ScheduleDefinition.DevelopmentSetup.Design.GeometrySource as GemsGeometrySource;
            if (gemsGeometrySource == null)
                return;


            using (var reader = new GeometryFileReader(gemsGeometrySource, true))
            {
                var dataSetHelper = reader.DataSetHelper;
                var validTableMappings = fieldMappings.ValidMappings().GroupBy(m => m.TableName).ToList();

                foreach (var heading in headings)
                {
                    // Headings are matched to strings by formatting GemsIndexPk with invariant
                    // digits and comparing it to the string name. Headings are left unchanged if
                    // they have no key, no periods under their name (ordinal comparison), or no
                    // matching string with a segment.
                    if (heading.Centreline.GemsIndexPk == null)
                        continue;

                    var indexPk = heading.Centreline.GemsIndexPk.Value;
                    var periods = developmentProgressInfos.Where(p => string.CompareOrdinal(p.HeadingName, heading.Name) == 0).ToList();
                    if (!periods.Any())
                        continue;

                    var stringHelper = dataSetHelper.Strings.FirstOrDefault(s => s.Name == indexPk.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                    if (stringHelper == null || !stringHelper.Segments.Any())
                        continue;

                    // Only the first segment's data set is rewritten.
                    var segmentHelper = stringHelper.Segments[0];

                    // Clear tables
                    foreach (var tableGroup in validTableMappings)
                    {
                        // Every mapped table is emptied before any row is added, so old rows go
                        // and rows for all periods accumulate. Tables the segment lacks are
                        // skipped here and below rather than created, unlike in MapChunk.
                        var tableName = tableGroup.Key;
                        var table = segmentHelper.DataSet.Tables[tableName];
                        if (table == null)
                            continue;
                        table.Clear();
                    }

                    // Repopulate tables
                    foreach (var period in periods)
                    {
                        foreach (var tableGroup in validTableMappings)
                        {
                            var tableName = tableGroup.Key;
                            var table = segmentHelper.DataSet.Tables[tableName];
                            if (table == null)
                                continue;
                            // Each period adds one row to every mapped table present on the
                            // segment.
                            var row = table.NewGemsRow();

                            foreach (var fieldMapping in tableGroup)
                            {
                                MapDevelopmentProgressInfoValue(row, period, fieldMapping);
                            }

                            table.Rows.Add(row);
                        }
                    }
                }

                // Changes are saved once, after all headings, while the reader is still open.
                reader.SaveChanges(GeometryDataType.StringType);
            }
        }
    }
}
