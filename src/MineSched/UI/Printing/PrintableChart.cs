/*
 * Adapts a chart control to the printing layout by handing the chart itself to the printer as the
 * printable component and forwarding every size read and write straight to the chart. The
 * fit-to-page choice is read from the settings once, in the constructor. ResizeToFit recomputes
 * the chart size from the page bounds and the caption height before the chart is printed.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace MineSched.UI.Printing
{
    public class PrintableChart : IPrintableUIElement, IDisposable
    {
        private ChartControl chartControl;
        private bool fitToPage;

        public PrintableChart(ChartControl chart, string title, PrintingSettings settings)
        {
            chartControl = chart;
            this.PrintableControlTitle = title;
            fitToPage = settings.FitChartsToPage;
        }

        public IPrintable PrintableControl { get { return chartControl; } }

        public string PrintableControlTitle { get; set; }

        public System.Drawing.Size Size
        {
            get { return chartControl.Size;  }
            set { chartControl.Size = value; }
        }

        public bool AllowResize { get; set; }

        public bool StartNewPage { get; set; }

        public void ResizeToFit(System.Drawing.Size bounds, int titleHeight)
        {
            ResizeItemForPrinting(bounds, titleHeight, fitToPage);
        }

        public void Dispose()
        {
            chartControl.Dispose();
            chartControl = null;
        }

        private void ResizeItemForPrinting(System.Drawing.Size bounds, int titleHeight, bool fitToPage)
        {
            // The chart gets the bounds height minus the caption and a 2-pixel gap. For example,
            // bounds of 800x1000 and a title height of 30 leave 968.
            int pixelPrintedItemHeight = bounds.Height - (titleHeight + 2);
            double pixelWidth = bounds.Width;
            double pixelHeight = bounds.Height;

            // Without fit-to-page, the width is stretched to the bounds and the height scaled by
            // the same factor, keeping the aspect ratio: a 400x300 chart becomes 800x600. With
            // fit-to-page the height starts at the full bounds height, so the ratio can change.
            if (!fitToPage)
            {
                double scale = pixelWidth / this.Size.Width;
                pixelHeight = (this.Size.Height) * scale;
            }

            // If the chart is too tall, both sides shrink by one factor. With fit-to-page, 1000
            // becomes 968 and the width 800 becomes 774.
            if (pixelHeight > pixelPrintedItemHeight)
            {
                double scale = pixelPrintedItemHeight / pixelHeight;
                pixelWidth = pixelWidth * scale;
                pixelHeight = pixelPrintedItemHeight;
            }

            // The casts truncate fractions toward zero.
            Size = new System.Drawing.Size((int)pixelWidth, (int)pixelHeight);
        }
    }
}
