/*
 * Adapts a grid to the printing layout, letting a callback choose, on every read of
 * PrintableControl, between a standard grid laid out by row and a vertical grid laid out by
 * column. The single-grid constructor fixes the choice to the row layout. Size reads and writes go
 * to whichever control is chosen at that moment. AllowResize switches print auto-width on the
 * standard grid's views. ResizeToFit and Dispose do nothing, so the printer never resizes or frees
 * the grids through this class.
 */
using System;
using System.Drawing;
using System.Linq;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraVerticalGrid;

using MineSched.Util.Localization;

namespace MineSched.UI.Printing
{
    public class PrintableReport : IPrintableUIElement, IDisposable
    {
        [NonLocalised]
        public enum ReportDataOrientation
        {
            ArrangeByColumn,    // Arrange columns vertically, one report per column
            ArrangeByRow        // Simple transcription of tabular data
        }

        private GridControl gridControl;
        private VGridControl vertGrid;
        /// <summary>
        /// This callback is evaluated again on each access, so the control that is printed and
        /// measured can change between two calls.
        /// </summary>
        private Func<ReportDataOrientation> dataOrientationCallback;
        
        private bool allowResize;

        /// <summary>
        /// The report is always printed by row from the standard grid, and there is no vertical
        /// grid.
        /// </summary>
        public PrintableReport(GridControl grid, string title, PrintingSettings settings)
        {
            gridControl = grid;
            vertGrid = null;
            dataOrientationCallback = () => ReportDataOrientation.ArrangeByRow;
            PrintableControlTitle = title;
        }

        public PrintableReport(GridControl grid, VGridControl vertGrid, Func<ReportDataOrientation> dataOrientationCallback, string title, PrintingSettings settings)
        {
            gridControl = grid;
            this.vertGrid = vertGrid;
            this.dataOrientationCallback = dataOrientationCallback;
            PrintableControlTitle = title;
        }
       
        public IPrintable PrintableControl
        {
            get
            {
                // An orientation outside the two defined values throws rather than returning a
                // control.
                switch (dataOrientationCallback())
                {
                    case ReportDataOrientation.ArrangeByRow:
                        return gridControl;
                        
                    case ReportDataOrientation.ArrangeByColumn:
                        return vertGrid;

                    default:
                        throw new Exception("Unknown report data orientation.");
                }
            }
        }

        public string PrintableControlTitle { get; set; }

        public System.Drawing.Size Size
        {
            get
            {
                // If the chosen printable is not a WinForms control, or is null, the size reads as
                // 0x0 and writes to it are ignored.
                var control = PrintableControl as System.Windows.Forms.Control;
                return (control == null) ? new System.Drawing.Size(0, 0) : control.Size;
            }
            set
            {
                var control = PrintableControl as System.Windows.Forms.Control;
                if (control != null) { control.Size = value; }
            }
        }

        public bool AllowResize
        {
            get { return allowResize; }
            set
            {
                // The flag is stored before the views are updated. Only GridView instances among
                // the grid's views get AutoWidth, so the vertical grid's print width is left
                // unchanged.
                allowResize = value;
                if (gridControl != null)
                {
                    foreach (var view in gridControl.Views.OfType<GridView>())
                    {
                        view.OptionsPrint.AutoWidth = allowResize;
                    }
                }
            }
        }

        public bool StartNewPage { get; set; }

        /// <summary>
        /// This leaves the size unchanged even when the printer calls it because AllowResize is
        /// true.
        /// </summary>
        public void ResizeToFit(System.Drawing.Size bounds, int titleHeight)
        {
        }

        /// <summary>
        /// The grids are not disposed here.
        /// </summary>
        public void Dispose() { }
    }
}
