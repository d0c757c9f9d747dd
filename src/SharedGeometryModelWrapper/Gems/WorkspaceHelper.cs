/*
 * Reads a GEMS workspace's structure from SADM.GemsDatabase by URL and turns it into ADO.NET
 * objects: the header table with its rows, child tables with columns but no rows, the index column
 * names of a table, and a checksum. Every public method except GetChecksum goes through
 * Definition, so an unknown URL raises GeometryException rather than giving an empty result.
 * Nothing is cached, so each call fetches the definition again.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SharedGeometryModelWrapper.Gems
{
    /// <summary>
    /// Looks up the definition of a GEMS workspace (its header and child tables) by URL.
    /// </summary>
    public static class WorkspaceHelper
    {
        private static SADM.WorkspaceDefinition Definition(string url)
        {
            var definition = SADM.GemsDatabase.Workspace(url);
            // A null definition means there is no workspace at the URL, and throwing here spares
            // every caller a null check.
            if (definition == null)
            {
                throw new GeometryException(string.Format("No GEMS workspace at {0}", url));
            }
            return definition;
        }

        /// <summary>
        /// Builds a table with the definition's name and one typed column per native column, in
        /// definition order, and no rows. TagDataObject.ClrType maps each native column type to a
        /// CLR type.
        /// </summary>
        private static DataTable EmptyTable(SADM.TableDefinition definition)
        {
            var table = new DataTable(definition.Name);
            foreach (var column in definition.Columns)
            {
                table.Columns.Add(column.Name, TagDataObject.ClrType(column.Type));
            }
            return table;
        }

        public static string GetHeaderTableName(string url)
        {
            var header = Definition(url).HeaderTable;
            // A workspace with no header table gives an empty name rather than an error; only an
            // unknown URL throws.
            return header == null ? string.Empty : header.Name;
        }

        /// <summary>
        /// The header table of the workspace, with the header row of each of its records.
        /// </summary>
        public static DataTable GetHeaderTable(string url)
        {
            var definition = Definition(url);
            if (definition.HeaderTable == null)
            {
                // With no header table, the result is an unnamed table with no columns, so callers
                // never get null.
                return new DataTable();
            }
            var table = EmptyTable(definition.HeaderTable);
            foreach (var row in SADM.GemsDatabase.HeaderRows(url, definition))
            {
                // Each row from HeaderRows is added to a table that EmptyTable built from the same
                // definition, so its fields line up with those columns.
                table.Rows.Add(row);
            }
            // AcceptChanges marks the loaded rows Unchanged, so RowState and GetChanges report
            // only edits made after loading.
            table.AcceptChanges();
            return table;
        }

        public static DataSet GetChildTableDefinitions(string url)
        {
            var dataSet = new DataSet();
            foreach (var child in Definition(url).ChildTables)
            {
                // Only the structure is returned: each child table is added empty, and
                // DataSet.Tables.Add throws if two child tables share a name.
                dataSet.Tables.Add(EmptyTable(child));
            }
            return dataSet;
        }

        public static IList<string> GetTableIndexColumnNames(string url, string tableName)
        {
            var definition = Definition(url);
            // The header table is searched first, then the child tables. The null test skips a
            // missing header table, and names compare case-insensitively, so with tables "Assay"
            // and "ASSAY" the first one found wins.
            var table = new[] { definition.HeaderTable }.Concat(definition.ChildTables)
                .FirstOrDefault(t => t != null && string.Equals(t.Name, tableName, System.StringComparison.OrdinalIgnoreCase));
            // An unknown table name gives an empty list. The list is a new copy, so changing it
            // leaves the definition untouched.
            return table == null ? new List<string>() : new List<string>(table.IndexColumns);
        }

        public static uint GetChecksum(string url)
        {
            return SADM.GemsDatabase.Checksum(url);
        }

        /// <summary>
        /// True for the polygon subtypes of polyline workspaces.
        /// </summary>
        public static bool IsPolygonSubtype(WorkspaceSubtype subtype)
        {
            // Every subtype not listed below gives false.
            switch (subtype)
            {
                case WorkspaceSubtype.SUBTYPE_POLYGON_GEOLOGICAL:
                case WorkspaceSubtype.SUBTYPE_POLYGON_ORECONTROL:
                case WorkspaceSubtype.SUBTYPE_POLYGON_DRIFT:
                case WorkspaceSubtype.SUBTYPE_POLYGON_BLAST_RING:
                case WorkspaceSubtype.SUBTYPE_POLYGON_SLC_RING:
                    return true;
                default:
                    return false;
            }
        }
    }
}
