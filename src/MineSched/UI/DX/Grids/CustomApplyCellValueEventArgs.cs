/*
 * Carries the data for copying one cell's value to several rows. NewValues starts with one copy of
 * the source value per row handle. Handlers may replace entries and set Handled.
 */
using System;
using System.Linq;

using DevExpress.XtraGrid.Columns;

namespace MineSched.UI.DX.Grids
{
    public class CustomApplyCellValueEventArgs : EventArgs
    {
        public CustomApplyCellValueEventArgs(object sourceValue, int sourceRowHandle, GridColumn sourceColumn, int[] rowHandles)
        {
            this.Column = sourceColumn;
            this.Value = sourceValue;
            this.RowHandles = rowHandles;
            // For three row handles, NewValues is three references to the same source value. A
            // null rowHandles array throws here.
            this.NewValues = Enumerable.Repeat(sourceValue, rowHandles.Length).ToArray();
            this.Handled = false;
        }
        public GridColumn Column { get; private set; }

        public object Value { get; private set; }

        public object[] NewValues { get; set; }

        public int[] RowHandles { get; private set; }

        public bool Handled { get; set; }
    }
}
