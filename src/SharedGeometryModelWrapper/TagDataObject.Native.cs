/*
 * Mirrors a native SADM.TagData (named tables of typed columns and rows) as ADO.NET DataTables and
 * writes edits back. LoadDataSet copies every native table in, AttachTable copies a managed table
 * out, and both then hook change tracking so that AddRow, UpdateColumn and RemoveRow can apply
 * later edits. _rowIndexMap is the shared state that links each DataRow to its row index in the
 * native table. It must change whenever native rows are added or removed, or later updates will
 * land on the wrong row.
 */
using System;
using System.Data;
using System.Linq;

namespace SharedGeometryModelWrapper
{
    public partial class TagDataObject
    {
        private unsafe SADM.TagData Tags
        {
            get { return SADM.Handles.Target<SADM.TagData>(_tagDataObject); }
        }

        internal static Type ClrType(SADM.TableDataColumnTypeT nativeColumnType)
        {
            return GetTypeFromNativeColumn(nativeColumnType);
        }

        internal static SADM.TableDataColumnTypeT NativeType(DataColumn dataColumn)
        {
            return GetNativeTypeFromColumn(dataColumn);
        }

        /// <summary>
        /// Builds a DataSet of the native tables, one DataTable each, whose changes are written back.
        /// </summary>
        protected virtual DataSet LoadDataSet()
        {
            var dataSet = new DataSet();
            // A new DataSet replaces all earlier rows, so the map is cleared; rows from a previous
            // DataSet would otherwise keep stale indices.
            _rowIndexMap.Clear();
            foreach (var table in Tags.Tables)
            {
                var dataTable = new DataTable(table.Name);
                foreach (var column in table.Columns)
                {
                    dataTable.Columns.Add(column.Name, GetTypeFromNativeColumn(column.Type));
                }
                for (var rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                {
                    var row = dataTable.Rows.Add(table.Rows[rowIndex]);
                    // Row i of the DataTable is native row i; for example, the third row maps to
                    // index 2.
                    _rowIndexMap[row] = (UInt64)rowIndex;
                }
                // AcceptChanges leaves the loaded rows Unchanged, so they are not taken for new
                // additions.
                dataTable.AcceptChanges();
                dataSet.Tables.Add(dataTable);
                HookChangeTrackingEvents(dataTable);
            }
            return dataSet;
        }

        /// <summary>
        /// Adds a table, with its columns and rows, to the native tables (a table of the same name
        /// is replaced), and writes the table's later changes back.
        /// </summary>
        public void AttachTable(DataTable dataTable)
        {
            var tags = Tags;
            // The old table is removed by name, case-insensitively, before the new one is added. A
            // re-attached table therefore replaces the old one instead of piling extra columns and
            // rows onto it.
            tags.Tables.RemoveAll(t => string.Equals(t.Name, dataTable.TableName, StringComparison.OrdinalIgnoreCase));
            var table = tags.FindOrAdd(dataTable.TableName);
            foreach (DataColumn column in dataTable.Columns)
            {
                table.AddColumn(column.ColumnName, GetNativeTypeFromColumn(column));
            }
            foreach (DataRow row in dataTable.Rows)
            {
                // Existing rows are copied now, and AddRow records each row's native index.
                AddRow(row);
            }
            HookChangeTrackingEvents(dataTable);
        }

        private SADM.TagTable NativeTable(DataRow row)
        {
            return Tags.FindOrAdd(row.Table.TableName);
        }

        private void AddRow(DataRow row)
        {
            var table = NativeTable(row);
            foreach (DataColumn column in row.Table.Columns)
            {
                // Each column of the DataTable is made sure of in the native table first, because
                // values are then placed by column name.
                table.AddColumn(column.ColumnName, GetNativeTypeFromColumn(column));
            }
            // Native columns that the DataTable lacks get DBNull, and values go in by name, so
            // column order may differ. For example, native columns (A, B, C) and a row holding
            // only C = 5 give [DBNull, DBNull, 5].
            var values = table.Columns.Select(c => (object)DBNull.Value).ToArray();
            foreach (DataColumn column in row.Table.Columns)
            {
                values[table.ColumnIndex(column.ColumnName)] = row[column];
            }
            table.Rows.Add(values);
            // The new row is the last native row, so its index is Count - 1.
            _rowIndexMap[row] = (UInt64)(table.Rows.Count - 1);
        }

        private void UpdateColumn(DataRow row, DataColumn column, object value)
        {
            UInt64 rowIndex;
            if (!_rowIndexMap.TryGetValue(row, out rowIndex))
            {
                // Not added to its table yet: AddRow copies all its values then.
                return;
            }
            var table = NativeTable(row);
            // AddColumn's result is used as the column index, so a column added to the DataTable
            // after attaching is created natively on its first write.
            var columnIndex = table.AddColumn(column.ColumnName, GetNativeTypeFromColumn(column));
            // Null is stored as DBNull.Value, the same empty value that AddRow writes.
            table.Rows[(int)rowIndex][columnIndex] = value ?? DBNull.Value;
        }

        private void RemoveRow(DataRow row)
        {
            UInt64 rowIndex;
            if (!_rowIndexMap.TryGetValue(row, out rowIndex))
            {
                return;
            }
            var tableName = row.Table.TableName;
            NativeTable(row).Rows.RemoveAt((int)rowIndex);
            _rowIndexMap.Remove(row);
            // Removing a native row shifts every later row up one place. Entries of the same table
            // above the removed index are therefore decremented: removing 2 turns 3 and 4 into 2
            // and 3. ToList takes a snapshot first, because the dictionary cannot change while it
            // is being enumerated.
            foreach (var other in _rowIndexMap.Where(p => p.Value > rowIndex && p.Key.Table.TableName == tableName).Select(p => p.Key).ToList())
            {
                _rowIndexMap[other] = _rowIndexMap[other] - 1;
            }
        }
    }
}
