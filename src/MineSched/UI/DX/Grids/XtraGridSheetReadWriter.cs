using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.Spreadsheet;
using MineSched.Util.MineSchedTasks;
using SpreadsheetGear;

namespace MineSched.UI.DX.Grids {
    /// <summary>
    /// Handles reading and writing of data in a XtraGridControl and its underlying data source. 
    /// </summary>
    public abstract class XtraGridSheetReadWriter : IWorksheetReaderWriter {
        /// <summary>
        /// Set once in the constructor. Every row handle and cell value is read through this view.
        /// </summary>
        readonly GridView view;
        /// <summary>
        /// Assigned by the controller before writing. Sheet column i holds columns[i], so read-back
        /// code must use the same order.
        /// </summary>
        public GridColumn[] columns;
        /// <summary>
        /// Handle at index i is written to sheet row i + 1, because row 0 holds the titles.
        /// </summary>
        public int[] rowHandles;

        #region Public methods

        /// <summary>
        /// Creates a non-linked clone of a generic list.
        /// </summary>
        /// <param name="data">List to clone. Can be an IList derived class.</param>
        /// <param name="columnFieldNames">The clone will only include the properties with these names.</param>
        /// <typeparam name="T">Type of element the list contains</typeparam>
        /// <returns>A clone of the passed list.</returns>
        public static DataTable ToDataTable<T>(IList<T> data, string[] columnFieldNames = null) {
            Type typeOfT = typeof(T);
            var dataTable = new DataTable(typeOfT.Name);
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(typeOfT);

            var resolvedPropertyDescriptors = new List<PropertyDescriptor>();

            if (columnFieldNames == null) {
                resolvedPropertyDescriptors.AddRange(propertyDescriptors.Cast<PropertyDescriptor>());
            } else {
                // Resort the propertyDescriptors collection to match the order of columnFieldNames
                propertyDescriptors = propertyDescriptors.Sort(columnFieldNames);

                if (columnFieldNames.Length > 0) {
                    // Names that match no property are dropped without error. Columns follow the
                    // order of columnFieldNames.
                    resolvedPropertyDescriptors.AddRange(propertyDescriptors.Cast<PropertyDescriptor>().Where(prop => columnFieldNames.Contains(prop.Name)));
                }
            }

            foreach (PropertyDescriptor prop in resolvedPropertyDescriptors) {
                // DataTable columns cannot be Nullable<T>, so the underlying type is used. A
                // nullable bool therefore also becomes a string column.
                Type propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                // convert bool to string immediately so that data is always "yes"/"no" in worksheet
                // irrespective of current system Globalisation rules
                propType = BoolToStringType(propType);
                dataTable.Columns.Add(prop.Name, propType);
            }

            foreach (T item in data) {
                DataRow row = dataTable.NewRow();
                foreach (PropertyDescriptor prop in resolvedPropertyDescriptors) {
                    object value = prop.GetValue(item);
                    // in worksheets booleans must be written as "yes"/"no" regardless of current culture and globalisation settings
                    // because they are explicitly recognised by reading code
                    if (value != null && prop.PropertyType.IsAssignableFrom(typeof(bool))) {
                        // Only a value whose text equals "True" becomes "yes"; everything else
                        // becomes "no".
                        value = value.ToString().Equals(bool.TrueString, StringComparison.InvariantCultureIgnoreCase) ? "yes" : "no";
                    }
                    // Null values are stored as DBNull so the typed column accepts them.
                    row[prop.Name] = value ?? DBNull.Value;
                }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        /// <summary>
        /// Creates a clone of the grid control data.
        /// </summary>
        /// <param name="dataGridView">Source data</param>
        /// <param name="columnFieldNames">The clone will only include the columns with these names.</param>
        /// <returns>A clone of the passed grid control</returns>
        public static DataTable ToDataTable(GridView dataGridView, string[] columnFieldNames = null) {
            var dataTable = new DataTable("gridView");

            if (columnFieldNames == null) {
                foreach (GridColumn dataGridViewColumn in dataGridView.VisibleColumns) {
                    dataTable.Columns.Add(dataGridViewColumn.FieldName, BoolToStringType(dataGridViewColumn.ColumnType));
                }
            } else {
                foreach (string name in columnFieldNames) {
                    // Each requested name must match a field name of a column in the view.
                    dataTable.Columns.Add(name, BoolToStringType(dataGridView.Columns.ColumnByFieldName(name).ColumnType));
                }
            }

            // DataRowCount counts data rows only, so group rows never reach the table.
            int rowCount = dataGridView.DataRowCount;
            GridColumn[] gridColumns = dataTable.Columns.Cast<DataColumn>().Select(
                dataColumn => dataGridView.Columns.ColumnByFieldName(dataColumn.ColumnName)).ToArray();
            for (int i = 0; i < rowCount; i++) {
                dataTable.Rows.Add(GridHelper.GetCellValues(dataGridView, gridColumns, i));
            }
            return dataTable;
        }

        static Type BoolToStringType(Type type) {
            // convert bool to string immediately so that data is always "yes"/"no" in worksheet
            // irrespective of current system Globalisation rules
            if (type.IsAssignableFrom(typeof(bool))) {
                type = typeof(string);
            }
            return type;
        }

        #endregion

        #region IWorksheetReaderWriter implementation

        public XtraGridSheetReadWriter(GridView view) {
            this.view = view;
        }

        public GridView View {
            get { return view; }
        }

        public virtual void WriteColumnTitlesAndFormatting(IRange range) {
            for (int column = 0; column < columns.Length; column++) {
                GridColumn gridColumn = columns[column];
                // An empty caption falls back to the field name, so every column still gets a
                // title.
                range[0, column].Value = gridColumn.Caption.Equals(string.Empty) ? gridColumn.FieldName : gridColumn.Caption;
                IRange entireColumn = range[0, column].EntireColumn;
                if (!gridColumn.OptionsColumn.AllowEdit) {
                    // The whole column is shaded, so rows added later below the data look
                    // read-only too.
                    entireColumn.Interior.Color = MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor;
                }
                // Only n0 to n3 and 0.### are mapped; other formats keep the sheet's default.
                // "0.###" becomes a fixed three decimals, so 1.5 shows as 1.500.
                string formatString = gridColumn.DisplayFormat.FormatString;
                if (formatString.Equals("n0", StringComparison.InvariantCultureIgnoreCase)) {
                    entireColumn.NumberFormat = "0";
                } else if (formatString.Equals("n1", StringComparison.InvariantCultureIgnoreCase)) {
                    entireColumn.NumberFormat = "0.0";
                } else if (formatString.Equals("n2", StringComparison.InvariantCultureIgnoreCase)) {
                    entireColumn.NumberFormat = "0.00";
                } else if (formatString.Equals("n3", StringComparison.InvariantCultureIgnoreCase)) {
                    entireColumn.NumberFormat = "0.000";
                } else if (formatString.Equals("0.###", StringComparison.InvariantCultureIgnoreCase)) {
                    entireColumn.NumberFormat = "0.000";
                }
            }
            // Styled after the columns, so the title colour overrides read-only shading in row 0.
            IRange titleRow = range[0, 0].EntireRow;
            titleRow.Font.Size = 12;
            titleRow.Interior.Color = WorkbookHelper.TitleCellBackColor;
        }

        public virtual void WriteRows(IRange range, ITaskHost host) {
            // Progress is reported every 100 rows: rows 0, 100 and 200 report 1, 101 and 201. The
            // final line then sets the full count.
            host.Progress.SetProgressRange(0, rowHandles.Length);
            for (int row = 0; row < rowHandles.Length; row++) {
                WriteRow(row, range);
                if (row % 100 == 0) {
                    host.Progress.Progress = row + 1;
                }
            }
            host.Progress.Progress = rowHandles.Length;
        }

        void WriteRow(int row, IRange range) {
            if (view.IsGroupRow(rowHandles[row])) {
                // A group row gets only its display text in column 0 and is shaded across the full
                // width of the range.
                range[row + 1, 0].Value = view.GetGroupRowDisplayText(rowHandles[row]);
                range[row + 1, 0, row + 1, range.ColumnCount - 1].Interior.Color = MineSchedGridConstants.DefaultReadonlyRowAppearance.BackColor;
            } else {
                for (int column = 0; column < columns.Length; column++) {
                    GridColumn gridColumn = columns[column];
                    if (gridColumn.ColumnType == typeof(bool)) {
                        // in worksheets booleans must be written as "yes"/"no" regardless of current culture and globalisation settings
                        // because they are explicitly recognised by reading code
                        string textBool = (bool)view.GetRowCellValue(rowHandles[row], gridColumn) ? "yes" : "no";
                        range[row + 1, column].Value = textBool;
                    } else {
                        // Display text is written, so values reach the sheet as they appear in the
                        // grid, with its formatting.
                        range[row + 1, column].Value = view.GetRowCellDisplayText(rowHandles[row], gridColumn);
                    }
                }
            }
        }

        public virtual void ProtectColumns(IRange range) {
            // Everything in the range is unlocked first and then read-only columns are locked
            // again. The locks take effect only once the sheet's contents are protected.
            range.Locked = false;
            for (int column = 0; column < columns.Length; column++) {
                var gridColumn = columns[column];
                if (!gridColumn.OptionsColumn.AllowEdit) {
                    IRange readonlyColumns = range[0, column, range.RowCount - 1, column];
                    readonlyColumns.Locked = true;
                }
            }
        }

        public virtual bool CanWriteRow(GridView view, int rowHandle) {
            // By default every visible row is written, group rows included.
            return true;
        }

        public virtual void SizeColumns(IRange range) {
            // Column widths are fitted to the content already written.
            range.AutoSizeColumns(true);
        }

        #endregion

        public abstract WorksheetValidationResult ReadSheet(ITaskHost host, IRange range);
    }
}
