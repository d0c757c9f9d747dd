using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Reflection;

namespace MineSched.UI.DX.Grids {
    /// <summary>
    /// A class that supports writing grid data to a spreadsheet, and reading back validated data from the saved spreadsheet
    /// to allow for editing by the user out of the grid in a familiar spreadsheet environment.
    /// </summary>
    internal abstract class GridDataSheetEditingController : DataSheetEditingController {
        public GridDataSheetEditingController(GridView gridView, CommonListControls listControls, int index) : this(gridView, listControls, false, index) {
        }

        public GridDataSheetEditingController(GridView gridView, CommonListControls listControls, bool newGroupForButton, int index = -1)
            : base(listControls, newGroupForButton, index) {
            GridView = gridView;
        }

        public GridView GridView { get; private set; }

        /// <summary>
        /// Sealed so subclasses supply only the read/writer. Column and row selection stay uniform.
        /// </summary>
        protected sealed override IWorksheetReaderWriter CreateReadWriter() {
            GridView gridView = GridView;
            XtraGridSheetReadWriter worksheetReadWriter = CreateGridReadWriter();
            // Only visible columns are exported, ordered by VisibleIndex so the sheet matches the
            // grid's on-screen order.
            worksheetReadWriter.columns = gridView.VisibleColumns.Cast<GridColumn>().OrderBy(c => c.VisibleIndex).ToArray();
            var rowHandles = new List<int>();
            // Iterates visible row positions, so rows follow the current sort, filter and group
            // expansion. The subclass can still skip rows through CanWriteRow.
            for (int row = 0; row < gridView.RowCount; row++) {
                int rowHandle = gridView.GetVisibleRowHandle(row);
                if (worksheetReadWriter.CanWriteRow(gridView, rowHandle)) {
                    rowHandles.Add(rowHandle);
                }
            }
            worksheetReadWriter.rowHandles = rowHandles.ToArray();

            return worksheetReadWriter;
        }

        protected abstract XtraGridSheetReadWriter CreateGridReadWriter();
    }
}
