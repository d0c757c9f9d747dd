/*
 * Carries the data for a grid column drag: the column and its target index. The inherited Cancel
 * flag lets a handler reject the move.
 */
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;


namespace MineSched.UI.DX.Grids
{
    public class ColumnDraggingEventArgs : CancelEventArgs
    {
        public ColumnDraggingEventArgs(GridColumn c, int newIndex)
        {
            this.Column = c;
            this.NewIndex = newIndex;
        }

        public GridColumn Column { get; private set; }

        public int NewIndex { get; private set; }


    }
}
