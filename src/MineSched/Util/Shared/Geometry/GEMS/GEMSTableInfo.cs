/*
 * Describes the expected shape of GEMS tables as lists of column names and CLR types. These lists
 * are built either by hand or by reading the column definitions of a Workspace's header table and
 * child tables. GEMSWorkspaceInfo gathers one header description plus one description per child
 * table, and each URL factory opens a new Workspace and hands it to the matching Workspace
 * overload. HasColumns checks a table against expected columns, and a column matches only when
 * both its name and its type are equal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using SharedGeometryModelWrapper;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// This class contains information on what a column is supposed to look like
    /// </summary>
    public class GEMSColumnInfo
    {
        public readonly string Name;
        public readonly Type Type;

        public GEMSColumnInfo(string name, Type type)
        {
            this.Name = name;
            this.Type = type;
        }
    }

    /// <summary>
    /// This class contains information on what a GEMS workfile is supposed to contain
    /// </summary>
    public class GEMSWorkspaceInfo
    {
        public readonly GEMSTableInfo HeaderTable;
        /// <summary>
        /// Copied to a list in the constructor, so later changes to the passed sequence do not
        /// affect it.
        /// </summary>
        public readonly IEnumerable<GEMSTableInfo> SubTables;

        public static GEMSWorkspaceInfo FromWorkSpaceUrl(string url)
        {
            var workSpace = new SharedGeometryModelWrapper.Gems.Workspace(url);
            return FromWorkSpace(workSpace);
        }

        public static GEMSWorkspaceInfo FromWorkSpace(SharedGeometryModelWrapper.Gems.Workspace workspace)
        {
            var headerTableInfo = GEMSTableInfo.GetHeaderTableFromWorkSpace(workspace);
            var tableInfos = new List<GEMSTableInfo>();
            // Produces one sub-table description per child table definition, in that collection's
            // order.
            foreach (System.Data.DataTable table in workspace.ChildTableDefinitions.Tables)
            {
                tableInfos.Add(GEMSTableInfo.GetSubTableFromWorkSpace(workspace, table.TableName));
            }
            return new GEMSWorkspaceInfo(headerTableInfo, tableInfos);
        }

        public GEMSWorkspaceInfo(GEMSTableInfo headerTable, IEnumerable<GEMSTableInfo> subTables)
        {
            this.HeaderTable = headerTable;
            this.SubTables = subTables.ToList();
        }
    }

    /// <summary>
    /// This class contains information on what a table/stratagraphic column/child table is supposed to look like
    /// </summary>
    public class GEMSTableInfo
    {
        public readonly string Name;
        readonly IList<GEMSColumnInfo> columns = new List<GEMSColumnInfo>();

        public static GEMSTableInfo GetSubTableFromWorkSpaceUrl(string url, string tableName)
        {
            var workSpace = new SharedGeometryModelWrapper.Gems.Workspace(url);
            return GetSubTableFromWorkSpace(workSpace, tableName);
        }

        public static GEMSTableInfo GetSubTableFromWorkSpace(SharedGeometryModelWrapper.Gems.Workspace workspace, string tableName)
        {
            var columns = new List<GEMSColumnInfo>();
            // Indexing Tables by a name it does not contain gives null, so an unknown tableName
            // fails when Columns is read.
            foreach (System.Data.DataColumn column in workspace.ChildTableDefinitions.Tables[tableName].Columns)
            {
                columns.Add(new GEMSColumnInfo(column.ColumnName, column.DataType));
            }
            return new GEMSTableInfo(tableName, columns);
        }

        public static GEMSTableInfo GetHeaderTableFromWorkSpaceUrl(string url)
        {
            var workSpace = new SharedGeometryModelWrapper.Gems.Workspace(url);
            return GetHeaderTableFromWorkSpace(workSpace);
        }

        public static GEMSTableInfo GetHeaderTableFromWorkSpace(SharedGeometryModelWrapper.Gems.Workspace workspace)
        {
            var headerColumns = new List<GEMSColumnInfo>();
            foreach (System.Data.DataColumn column in workspace.HeaderTable.Columns)
            {
                headerColumns.Add(new GEMSColumnInfo(column.ColumnName, column.DataType));
            }

            return new GEMSTableInfo(workspace.HeaderTable.TableName, headerColumns);
        }

        public GEMSTableInfo(string name, IEnumerable<GEMSColumnInfo> columns)
        {
            this.Name = name;
            this.columns = columns.ToList();
        }

        public GEMSTableInfo(string name, IEnumerable<Tuple<string, Type>> columns)
        {
            this.Name = name;
            this.columns = columns.Select(c => new GEMSColumnInfo(c.Item1, c.Item2)).ToList();
        }

        public IEnumerable<string> ColumnNames
        {
            get
            {
                return this.columns.Select(c => c.Name);
            }
        }

        public Type GetColumnType(string columnName)
        {
            // Names are compared with ordinal, case-sensitive equality, and First throws
            // InvalidOperationException when no column has the name.
            return columns.First(c => c.Name == columnName).Type;
        }

        public bool HasColumn(string columnName, Type columnType)
        {
            return columns.Any(c => c.Name == columnName && c.Type == columnType);
        }

        /// <summary>
        /// Every expected column must match an existing column by exact name and type, while extra
        /// columns in the table are allowed and an empty expectation list returns true. For
        /// example, a VARIANT column of type short fails an expectation of VARIANT as int.
        /// </summary>
        public bool HasColumns(IEnumerable<GEMSColumnInfo> columnInfos)
        {
            foreach (var columnInfo in columnInfos)
                if (!columns.Any(c => c.Name == columnInfo.Name && c.Type == columnInfo.Type))
                    return false;
            return true;
        }
    }
}
