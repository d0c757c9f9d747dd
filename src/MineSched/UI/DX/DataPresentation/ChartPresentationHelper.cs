/*
 * Builds a ready-styled DevExpress bar chart from a ChartDefinition and provides custom-draw
 * handlers that give bar series a left-to-right gradient. CreateChartControl sets up the
 * appearance, one bar series with whole-number labels, a title and both axes. Both custom-draw
 * handlers end in ApplySeriesGradientFromColor. It takes one base colour and derives a primary and
 * a secondary colour from it with HSL shifts and fixed alphas. It also copies the gradient onto
 * the legend marker when both draw options are bar options. GetAdjustedSeriesDecimalPlaces picks a
 * decimal count from the largest data value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraCharts;
using System.Drawing;
using MineSched.Logic.DataPresentation;
using MineSched.Util;

namespace MineSched.UI.DX.DataPresentation
{
    public static class ChartPresentationHelper
    {
        /// <summary>
        /// The chart takes the definition's title as its control name, its series name (with
        /// "_series" appended) and its visible title text.
        /// </summary>
        public static ChartControl CreateChartControl(this ChartDefinition chartDef)
        {
            ChartControl cc = new ChartControl();
            cc.Name = chartDef.Title;

            try
            {
                cc.AppearanceName = "The Trees";
                cc.PaletteName = "Nature Colors";
            }
            catch (Exception)
            {
                // appearance setting "The Trees" or palette name "Nature Colors" might be missing
                // use the defaults in this case
            }

            // Chart control properties
            cc.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            cc.Legend.Visible = false;
            cc.Location = new System.Drawing.Point(3, 3);
            cc.PaletteBaseColorNumber = 2;
            cc.Size = new System.Drawing.Size(262, 244);
            cc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

            // Series
            Series series1 = new Series(chartDef.Title + "_series", ViewType.Bar);
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            SeriesLabelBase sll = series1.Label;
            // Point labels show values as numbers with zero decimals, so 1234.6 is drawn rounded
            // to a whole number.
            sll.PointOptions.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            sll.PointOptions.ValueNumericOptions.Precision = 0;
            sll.TextColor = Color.Black;

            // Only a bar label has ShowForZeroValues, so the type test guards the cast. With it
            // set, a bar of height zero still shows its label.
            if (sll is BarSeriesLabel)
            {
                (sll as BarSeriesLabel).ShowForZeroValues = true;
            }

            cc.Series.Add(series1);

            // Chart title
            ChartTitle cct = new ChartTitle();
            cct.Font = new Font("Tahoma", 10F);
            cct.Text = chartDef.Title;
            cc.Titles.AddRange(new ChartTitle[] {
                cct});

            // XY Diagram
            XYDiagram xyd = (XYDiagram)cc.Diagram;

            // XY Diagram -> X Axis        
            AxisX xyd_xAxis = xyd.AxisX;

            // Axis titles hold the definition's text but are hidden.
            xyd_xAxis.Title.Text = chartDef.XAxisTitle;
            xyd_xAxis.Title.Visible = false;
            xyd_xAxis.Range.SideMarginsEnabled = true;

            xyd_xAxis.Tickmarks.MinorVisible = false;

            // XY Diagram -> Y Axis
            AxisY xyd_yAxis = xyd.AxisY;
            xyd_yAxis.Title.Text = chartDef.YAxisTitle;
            xyd_yAxis.Title.Visible = false;
            xyd_yAxis.Interlaced = true;
            // The Y axis draws three minor ticks between major ticks, while minor ticks on the X
            // axis are hidden.
            xyd_yAxis.MinorCount = 3;
            xyd_yAxis.Range.SideMarginsEnabled = true;
            xyd_yAxis.Label.NumericOptions.Format = NumericFormat.Number;
            xyd_yAxis.Label.NumericOptions.Precision = 0;

            return cc;
        }

        /// <summary>
        /// With no data points the maximum falls back to 0 rather than letting Max throw.
        /// DataPoints is enumerated twice, once by Any and once by Max.
        /// </summary>
        public static int GetAdjustedSeriesDecimalPlaces(this ChartDefinition def)
        {
            var allValues = def.DataPoints.Select(item => item.Value);

            double maxValue = allValues.Any() ? allValues.Max() : 0;

            return NumberFormatHelper.GetDecimalPlacesForValueScale(maxValue, 3);
        }

        /// <summary>
        /// colorFunc runs once per drawn point. If it is null, or it returns a colour whose alpha
        /// is 0, the point keeps the transparent base. Only the alpha byte is tested, so
        /// Color.FromArgb(0, 255, 0, 0) counts as transparent, while any alpha from 1 upward counts
        /// as solid.
        /// </summary>
        public static void Chart_CustomDrawSeriesPointGradientFilled(Func<SeriesPoint, Color> colorFunc, object sender, CustomDrawSeriesPointEventArgs e)
        {
            // The colorFunc may return a transparent colour or a solid colour.  When transparent, the series point
            // colour will be calculated from the chart's palette colours and will also have gradient fill applied.
            // When a solid colour is returned, a bar series point will be displayed with gradient fill, using that 
            // colour with alpha of 180 as the primary fill colour.

            // Use transparent base color for points - so that these will appear coloured according to their place in the series 
            Color seriesColor = Color.Transparent;

            if (colorFunc != null)
            {
                Color temp =
                    colorFunc(e.SeriesPoint);

                // The colour's own alpha is not kept. ApplySeriesGradientFromColor replaces it
                // with 180 for the primary colour and 230 for the secondary.
                if (temp.A > 0) // Has non alpha component
                {
                    seriesColor = temp;
                }
            }

            ApplySeriesGradientFromColor(seriesColor, e.SeriesDrawOptions, e.LegendDrawOptions);
        }

        /// <summary>
        /// The series' current draw colour becomes the base colour, so the palette still chooses
        /// the hue. When SeriesDrawOptions is null, nothing is changed.
        /// </summary>
        public static void Chart_CustomDrawSeriesGradientFilled(object sender, CustomDrawSeriesEventArgs e)
        {
            if (e.SeriesDrawOptions != null)
            {
                ApplySeriesGradientFromColor(e.SeriesDrawOptions.Color, e.SeriesDrawOptions, e.LegendDrawOptions);
            }
        }

        /// <summary>
        /// Color.FromArgb(180, c) keeps the shifted RGB and forces alpha to 180, so even a
        /// transparent input comes out partly opaque.
        /// </summary>
        public static Color GetChartSeriesPrimaryColor(Color color)
        {
            var tempColor =
                MineSched.WinForms.GraphicsHelper.GetHSLShiftedColour(
                    color, 0, 20, 10);

            return Color.FromArgb(180, tempColor);
        }

        /// <summary>
        /// This is the gradient's end colour, shifted with (0, -20, -60) and forced to alpha 230.
        /// </summary>
        public static Color GetChartSeriesSecondaryColor(Color color)
        {
            var tempColor =
                MineSched.WinForms.GraphicsHelper.GetHSLShiftedColour(
                    color, 0, -20, -60);

            return Color.FromArgb(230, tempColor);
        }

        /// <summary>
        /// Every draw option gets c1 as its colour, but only bar options get a gradient. The legend
        /// changes only when both the series and legend options are bar options. Its gradient is
        /// copied with Assign only when both sides hold RectangleGradientFillOptions.
        /// </summary>
        private static void ApplySeriesGradientFromColor(Color color, DrawOptions drawOptions, DrawOptions legendOptions)
        {
            Color c1 = GetChartSeriesPrimaryColor(color);
            Color c2 = GetChartSeriesSecondaryColor(color);

            if (drawOptions != null)
            {
                drawOptions.Color = c1;

                BarDrawOptions barDrawOptions = drawOptions as BarDrawOptions;
                BarDrawOptions legendBarDrawOptions = legendOptions as BarDrawOptions;

                if (barDrawOptions != null)
                {
                    // FillMode is set first and Options is read afterwards. The second colour is
                    // applied only if Options turns out to be RectangleGradientFillOptions.
                    barDrawOptions.FillStyle.FillMode = FillMode.Gradient;

                    RectangleGradientFillOptions rectangleGradientFillOptions =
                        barDrawOptions.FillStyle.Options as RectangleGradientFillOptions;

                    if (rectangleGradientFillOptions != null)
                    {
                        rectangleGradientFillOptions.GradientMode = RectangleGradientMode.LeftToRight;
                        rectangleGradientFillOptions.Color2 = c2;
                    }

                    if (legendBarDrawOptions != null)
                    {
                        // drawOptions.Color already equals c1 here, so the legend marker matches
                        // the bar's primary colour.
                        legendOptions.Color = drawOptions.Color;

                        RectangleGradientFillOptions legendRectangleGradientFillOptions =
                            legendBarDrawOptions.FillStyle.Options as RectangleGradientFillOptions;

                        if (legendRectangleGradientFillOptions != null && rectangleGradientFillOptions != null)
                        {
                            legendRectangleGradientFillOptions.Assign(rectangleGradientFillOptions);
                        }
                    }
                }
            }
        }
    }
}
