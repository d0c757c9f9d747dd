using System;
using System.Data;
using System.Linq;

using SharedGeometryModelWrapper;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// Abstracts row and column access to a GEMS tin/polyline property table
    /// </summary>
    public class GEMSTableHelper
    {
        public readonly TagDataObject Parent;
        public readonly GEMSTableInfo TableInfo;
        public readonly DataTable Table;

        public GEMSTableHelper(TagDataObject parent, GEMSTableInfo tableInfo)
        {
            Parent = parent;
            TableInfo = tableInfo;

            // The DataSet may have changed since it was retrieved,
            // for instance if the corresponding column is added later.
            Parent.InvalidateDataSet();

            // A missing table is built with every column the table info lists, skipping repeated
            // names, and attached to the parent. An existing table is used as it is, and its
            // columns are not checked.
            if (!Parent.DataSet.Tables.Contains(TableInfo.Name))
            {
                var newTable = new DataTable(TableInfo.Name);
                foreach (var column in tableInfo.ColumnNames)
                {
                    if (!newTable.Columns.Contains(column))
                    {
                        newTable.Columns.Add(column, tableInfo.GetColumnType(column));
                    }
                }

                // "Saves Rows as needed"
                Parent.AttachTable(newTable);

                Table = newTable;
            }
            else
            {
                Table = Parent.DataSet.Tables[TableInfo.Name];
            }
        }

        /// <summary>
        /// Gets a particular row of the table, creates all rows up to and including the row. Does not save the rows.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public DataRow GetRow(int rowIndex)
        {
            // Blank rows are added until the index exists. For example, rowIndex 3 on an empty
            // table adds four rows. A negative index adds nothing and then fails on the row
            // indexer.
            while (rowIndex >= Table.Rows.Count)
            {
                var newRow = Table.NewGemsRow();
                Table.Rows.Add(newRow);
            }

            return Table.Rows[rowIndex];
        }

        /// <summary>
        /// Sets a value in the table, adding a column for it if required.
        /// </summary>
        public void SetValue(int rowIndex, string columnName, object value)
        {
            if (!Table.Columns.Contains(columnName))
            {
                // A new column takes the type of the first value written to it, so a null value
                // throws NullReferenceException here.
                Table.Columns.Add(columnName, value.GetType());
            }

            GetRow(rowIndex)[columnName] = value;
        }

        /// <summary>
        /// Gets a value from the table
        /// </summary>
        public object GetValue(int rowIndex, string columnName)
        {
            // Reading also adds rows, so a read past the end grows the table.
            return GetRow(rowIndex)[columnName];
        }

        public object this[int rowIndex, string columnName]
        {
            get
            {
                return GetValue(rowIndex, columnName);
            }
            set
            {
                SetValue(rowIndex, columnName, value);
            }
        }
    }
}
