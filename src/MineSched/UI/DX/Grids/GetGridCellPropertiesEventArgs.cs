/*
 * Wraps a grid's RowCellStyle event data so that handlers can also mark the cell read-only. A cell
 * is not read-only unless a handler sets the flag.
 */
using System;

using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.DX.Grids
{
    public class GetGridCellPropertiesEventArgs : EventArgs
    {
        public GetGridCellPropertiesEventArgs(RowCellStyleEventArgs sourceArgs)
        {
            this.IsReadonlyCell = false;
            this.SourceArgs = sourceArgs;
        }
        public RowCellStyleEventArgs SourceArgs { get; private set; }

        public bool IsReadonlyCell { get; set; }
    }
}
