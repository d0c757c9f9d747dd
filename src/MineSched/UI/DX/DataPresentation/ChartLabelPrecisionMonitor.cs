/*
 * Formats a DevExpress chart's Y-axis labels and point labels with a decimal count derived from
 * the Y-axis grid spacing. The constructor hooks two draw events; the axis-label handler computes
 * and stores the precision, and the point-label handler reads that stored value, so point labels
 * follow the last axis draw. Changing the stored precision invalidates the chart so labels drawn
 * with the old value are repainted.
 */
using System;
using System.Globalization;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts;

namespace MineSched.UI.DX.DataPresentation
{
    public class ChartLabelPrecisionMonitor
    {
        public static readonly int MaxChartPointPrecision = 6;

        private ChartControl chart;
        private int yAxisPrecision;

        public ChartLabelPrecisionMonitor(ChartControl chart)
        {
            this.chart = chart;
            // Starts at -1, which no computed precision can equal, so the first axis draw always
            // counts as a change and triggers a repaint.
            YAxisPrecision = -1;
            this.chart.CustomDrawAxisLabel += this.Chart_CustomDrawAxisLabel;
            this.chart.CustomDrawSeriesPoint += this.Chart_CustomDrawSeriesPoint;
        }

        private int YAxisPrecision
        {
            get
            {
                return this.yAxisPrecision;
            }

            set
            {
                // Invalidating only on change stops the loop: the repaint reruns the axis handler,
                // which sets the same value and so causes no further redraw.
                if (this.yAxisPrecision != value)
                {
                    this.yAxisPrecision = value;
                    this.chart.Invalidate();
                }
            }
        }

        private static string ToString(double value, int precision)
        {
            // For example, 1234.5 with precision 2 gives "N2", which prints as 1,234.50 under an
            // English culture.
            string format = string.Format("N{0}", precision);
            return value.ToString(format, CultureInfo.CurrentUICulture);
        }

        private void Chart_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            var diagram = ((ChartControl)sender).Diagram as IXYDiagram; 
            if (diagram != null && object.Equals(e.Item.Axis, diagram.AxisY))
            {
                int precision = 0;
                // Whole-number spacing keeps 0 decimals. Otherwise the integer part of |log10|
                // plus one is used: 0.05 gives 1.30, so 2 decimals, and 2.5 gives 0.39, so 1
                // decimal.
                if (Math.Floor(e.Item.Axis.GridSpacing) < e.Item.Axis.GridSpacing)
                {
                    precision = (int)Math.Abs(Math.Log10(e.Item.Axis.GridSpacing)) + 1;
                }

                this.YAxisPrecision = Math.Min(MaxChartPointPrecision, precision);
                e.Item.Text = ToString((double)e.Item.AxisValue, this.yAxisPrecision);
            }
        }

        private void Chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // Takes the larger of the first series' label precision (0 with no series) and the
            // last axis precision, applied to the point's first value, or 0 if it has none.
            var labelPrecision = this.chart.Series.Count > 0 ? this.chart.Series[0].Label.PointOptions.ValueNumericOptions.Precision : 0;
            var value = e.SeriesPoint.Values.Length > 0 ? e.SeriesPoint.Values[0] : 0;
            e.LabelText = ToString(value, Math.Max(labelPrecision, this.yAxisPrecision));
        }
    }
}
