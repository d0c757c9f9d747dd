/*
 * Event data naming the grid view and the row index under the mouse.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.SetupSchedule.Detail
{
    //Summary description for RowUnderMouseChangedEventArgs
    public class RowUnderMouseChangedEventArgs : EventArgs
    {
        //Constructor

        public RowUnderMouseChangedEventArgs(GridView grid, int rowIndex)
            : base()
        {
            Grid = grid;
            // Without a grid the row index is forced to -1, whatever value was passed.
            RowIndex = Grid != null ? rowIndex : -1;
        }

        #region "Properties"

        public GridView Grid { get; set; }

        public int RowIndex { get; set; }

        #endregion
    }
}
