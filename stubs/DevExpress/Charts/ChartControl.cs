// Stand-in for the DevExpress WinForms suite (DevExpress.XtraCharts.ChartControl): a Control that draws its series'
// points with GDI+ (bars side by side, lines with markers, areas filled; 3D and stacked kinds drawn as their flat
// bar or line kin) on an XY diagram with titles, a value axis (and a secondary one), an argument axis and a legend,
// raising the custom-draw events the program uses, and saving itself as an image. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts
{
    /// <summary>The chart's padding, a class so that a side can be set in place.</summary>
    public class ChartPadding
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }

    public class ChartControl : Control, ISupportInitialize, IPrintable
    {
        /// <summary>
        /// The colours always come from this fixed list of eight. PaletteName and AppearanceName
        /// are kept but never read here, unlike the real control, which takes series colours from
        /// the named palette.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162),
            Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70), Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42)
        };

        private readonly List<KeyValuePair<RectangleF, object[]>> hotSpots = new List<KeyValuePair<RectangleF, object[]>>();
        private readonly List<KeyValuePair<RectangleF, Axis>> axisSpots = new List<KeyValuePair<RectangleF, Axis>>();
        private object hotObject;
        private Diagram diagram;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Series = new SeriesCollection(() => { GivePaletteColors(); Invalidate(); });
            Titles = new ChartTitleCollection();
            Legend = new Legend();
            BorderOptions = new BorderOptions();
            CrosshairOptions = new CrosshairOptions();
            SeriesTemplate = new SeriesTemplate();
            CrosshairEnabled = DefaultBoolean.Default;
            ToolTipEnabled = DefaultBoolean.Default;
            Padding = new ChartPadding();
        }

        public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;

        public event CustomDrawSeriesEventHandler CustomDrawSeries;

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        public event HotTrackEventHandler ObjectHotTracked;

        public SeriesCollection Series { get; private set; }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set { Series.Clear(); Series.AddRange(value); }
        }

        public SeriesTemplate SeriesTemplate { get; private set; }

        public ChartTitleCollection Titles { get; private set; }

        public Legend Legend { get; private set; }

        public BorderOptions BorderOptions { get; private set; }

        public CrosshairOptions CrosshairOptions { get; private set; }

        public new ChartPadding Padding { get; private set; }

        public string AppearanceName { get; set; }

        public string PaletteName { get; set; }

        public int PaletteBaseColorNumber { get; set; }

        /// <summary>
        /// CrosshairEnabled, ToolTipEnabled and CrosshairOptions are only stored, and no crosshair
        /// or tooltip is ever drawn. The real chart shows a crosshair on XY diagrams by default.
        /// </summary>
        public DefaultBoolean CrosshairEnabled { get; set; }

        public DefaultBoolean ToolTipEnabled { get; set; }

        /// <summary>The diagram: a 3D one while all series have 3D views, else an XY one, made anew when the kind changes.</summary>
        public Diagram Diagram
        {
            get
            {
                bool is3D = Series.Count > 0 && Series.All(s => s.View is XYDiagram3DSeriesViewBase);
                bool flat = Series.Count > 0 && !is3D;
                if (diagram == null || (is3D && diagram is XYDiagram) || (flat && diagram is XYDiagram3D))
                {
                    diagram = is3D ? (Diagram)new XYDiagram3D() : new XYDiagram();
                }
                return diagram;
            }
            set { diagram = value; Invalidate(); }
        }

        /// <summary>
        /// BeginInit does nothing here, so every change made before EndInit still triggers its own
        /// repaint, unlike the real control, which holds updates until EndInit.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        /// <summary>A copy sharing this chart's series, diagram and titles, with the same size and settings.</summary>
        public object Clone()
        {
            var copy = new ChartControl { Size = Size, Name = Name, AppearanceName = AppearanceName, PaletteName = PaletteName };
            copy.diagram = diagram;
            copy.Series.AddRange(Series.ToArray());
            foreach (var title in Titles) { copy.Titles.Add(title); }
            copy.Legend.Visible = Legend.Visible;
            copy.Legend.AlignmentHorizontal = Legend.AlignmentHorizontal;
            copy.Legend.AlignmentVertical = Legend.AlignmentVertical;
            copy.Legend.Direction = Legend.Direction;
            copy.BorderOptions.Visible = BorderOptions.Visible;
            copy.CustomDrawAxisLabel = CustomDrawAxisLabel;
            copy.CustomDrawSeries = CustomDrawSeries;
            copy.CustomDrawSeriesPoint = CustomDrawSeriesPoint;
            return copy;
        }

        public void ExportToImage(Stream stream, ImageFormat format)
        {
            using (var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    DrawChart(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }
                bitmap.Save(stream, format);
            }
        }

        public void ExportToImage(string fileName, ImageFormat format)
        {
            using (var stream = File.Create(fileName))
            {
                ExportToImage(stream, format);
            }
        }

        /// <summary>
        /// Only the axis margins recorded by the last DrawChart are hit-tested, so a click on a
        /// point, series, legend or title gives hit info with no axis. The real ChartHitInfo
        /// reports those elements too.
        /// </summary>
        public ChartHitInfo CalcHitInfo(Point point)
        {
            return new ChartHitInfo(axisSpots.Where(a => a.Key.Contains(point)).Select(a => a.Value).FirstOrDefault());
        }

        public void Print(Graphics graphics, Rectangle bounds)
        {
            DrawChart(graphics, bounds);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawChart(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var spot = hotSpots.Where(h => h.Key.Contains(e.Location)).Select(h => h.Value).FirstOrDefault();
            object target = spot == null ? null : spot[1];
            if (!Equals(target, hotObject))
            {
                hotObject = target;
                if (ObjectHotTracked != null)
                {
                    ObjectHotTracked(this, new HotTrackEventArgs(spot == null ? null : spot[0], target));
                }
            }
        }

        private static double Nice(double rough)
        {
            if (rough <= 0 || double.IsNaN(rough) || double.IsInfinity(rough)) { return 1; }
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double fraction = rough / magnitude;
            double nice = fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10;
            return nice * magnitude;
        }

        /// <summary>The range an axis shows: the values set when not Auto, else the data's, from zero, widened to whole grid steps.</summary>
        private void ResolveRange(Axis axis, IEnumerable<double> values)
        {
            var range = axis.Range;
            if (!range.Auto) { return; }
            var list = values.Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            double min = list.Count == 0 ? 0 : list.Min();
            double max = list.Count == 0 ? 1 : list.Max();
            min = Math.Min(0, min);
            max = Math.Max(0, max);
            if (max - min < 1e-12) { max = min + 1; }
            double step = Nice((max - min) / 5);
            range.SetInternalMinMaxValues(Math.Floor(min / step) * step, Math.Ceiling(max / step) * step);
            axis.GridSpacing = step;
        }

        private static Axis AxisOf(Diagram d, bool x)
        {
            var xy = d as XYDiagram;
            if (xy != null) { return x ? (Axis)xy.AxisX : xy.AxisY; }
            var xy3D = (XYDiagram3D)d;
            return x ? (Axis)xy3D.AxisX : xy3D.AxisY;
        }

        private Axis ValueAxisOf(Series series, Axis primary)
        {
            var view = series.View as XYDiagramSeriesViewBase;
            return view != null && view.AxisY is SecondaryAxisY ? view.AxisY : primary;
        }

        private string AxisText(Axis axis, object value, string text)
        {
            var item = new AxisLabelItem(axis, value, text);
            if (CustomDrawAxisLabel != null) { CustomDrawAxisLabel(this, new CustomDrawAxisLabelEventArgs(item)); }
            return item.Text;
        }

        /// <summary>Gives each shown series its palette colour by its place among them, as it joins the chart and as it is drawn.</summary>
        private void GivePaletteColors()
        {
            var shown = Series.Where(s => s.Visible).ToList();
            for (int i = 0; i < shown.Count; i++)
                shown[i].View.PaletteColor = Palette[(i + Math.Max(0, PaletteBaseColorNumber - 1)) % Palette.Length];
        }

        private void DrawChart(Graphics g, Rectangle bounds)
        {
            hotSpots.Clear();
            axisSpots.Clear();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillRectangle(Brushes.White, bounds);
            if (BorderOptions.Visible) { g.DrawRectangle(Pens.DarkGray, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1); }
            var area = new Rectangle(bounds.X + 6 + Padding.Left, bounds.Y + 6 + Padding.Top,
                                     bounds.Width - 12 - Padding.Left - Padding.Right, bounds.Height - 12 - Padding.Top - Padding.Bottom);

            foreach (var title in Titles)
            {
                if (string.IsNullOrEmpty(title.Text)) { continue; }
                var size = g.MeasureString(title.Text, title.Font, area.Width);
                g.DrawString(title.Text, title.Font, Brushes.Black, new RectangleF(area.X, area.Y, area.Width, size.Height),
                             new StringFormat { Alignment = StringAlignment.Center });
                area = new Rectangle(area.X, area.Y + (int)size.Height + 4, area.Width, area.Height - (int)size.Height - 4);
            }

            GivePaletteColors();
            var shown = Series.Where(s => s.Visible).ToList();
            var colors = new Dictionary<Series, Color>();
            for (int i = 0; i < shown.Count; i++)
            {
                var options = shown[i].View.IsBar ? new BarDrawOptions() : (DrawOptions)new LineDrawOptions();
                options.Color = shown[i].View.ActualColor2;
                if (CustomDrawSeries != null) { CustomDrawSeries(this, new CustomDrawSeriesEventArgs(shown[i], options, null)); }
                colors[shown[i]] = options.Color;
            }

            using (var font = new Font("Tahoma", 8f))
            {
                var diagramArea = Legend.Visible && shown.Count > 0 ? DrawLegend(g, font, area, shown, colors, false) : area;
                if (diagramArea.Width >= 20 && diagramArea.Height >= 20) { DrawDiagram(g, font, diagramArea, shown, colors); }
                if (Legend.Visible && shown.Count > 0) { DrawLegend(g, font, area, shown, colors, true); }
            }
        }

        /// <summary>Draws the legend (over the diagram) when asked; returns the room left for the diagram.</summary>
        private Rectangle DrawLegend(Graphics g, Font font, Rectangle area, List<Series> shown, Dictionary<Series, Color> colors, bool draw)
        {
            var texts = shown.Select(s => string.IsNullOrEmpty(s.LegendText) ? s.Name : s.LegendText).ToList();
            int lineHeight = font.Height + 4;
            bool across = Legend.Direction == LegendDirection.LeftToRight;
            var widths = texts.Select(t => (int)g.MeasureString(t, font).Width + 22).ToList();
            int width = across ? widths.Sum() + 6 : widths.Max() + 6;
            int height = across ? lineHeight + 6 : lineHeight * texts.Count + 6;
            width = Math.Min(width, (int)(area.Width * Legend.MaxHorizontalPercentage / 100));
            height = Math.Min(height, (int)(area.Height * Legend.MaxVerticalPercentage / 100));

            int x, y;
            switch (Legend.AlignmentHorizontal)
            {
                case LegendAlignmentHorizontal.LeftOutside:
                case LegendAlignmentHorizontal.Left: x = area.X; break;
                case LegendAlignmentHorizontal.Center: x = area.X + (area.Width - width) / 2; break;
                default: x = area.Right - width; break;
            }
            switch (Legend.AlignmentVertical)
            {
                case LegendAlignmentVertical.TopOutside:
                case LegendAlignmentVertical.Top: y = area.Y; break;
                case LegendAlignmentVertical.Center: y = area.Y + (area.Height - height) / 2; break;
                default: y = area.Bottom - height; break;
            }
            var box = new Rectangle(x, y, width, height);
            for (int i = 0; draw && i < texts.Count; i++)
            {
                if (i == 0) { g.FillRectangle(Brushes.White, box); g.DrawRectangle(Pens.Gray, box); }
                int cx = x + 3 + (across ? widths.Take(i).Sum() : 0), cy = y + 3 + (across ? 0 : i * lineHeight);
                using (var brush = new SolidBrush(colors[shown[i]]))
                {
                    g.FillRectangle(brush, cx, cy + 2, 14, lineHeight - 6);
                }
                g.DrawString(texts[i], font, Brushes.Black, cx + 18, cy + 1);
            }

            // An outside legend takes its room from the diagram.
            if (Legend.AlignmentHorizontal == LegendAlignmentHorizontal.RightOutside) { area.Width -= width + 6; }
            else if (Legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside) { area.X += width + 6; area.Width -= width + 6; }
            else if (Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside) { area.Y += height + 6; area.Height -= height + 6; }
            else if (Legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside) { area.Height -= height + 6; }
            return area;
        }

        private void DrawDiagram(Graphics g, Font font, Rectangle area, List<Series> shown, Dictionary<Series, Color> colors)
        {
            var axisX = AxisOf(Diagram, true);
            var axisY = AxisOf(Diagram, false);
            // Only the first secondary value axis found among the shown series gets a range and
            // labels, while the real XYDiagram supports several secondary axes.
            var secondary = shown.Select(s => ValueAxisOf(s, axisY)).FirstOrDefault(a => a != axisY);

            // Arguments in order of first appearance; numbers sorted.
            var arguments = new List<object>();
            foreach (var s in shown)
            {
                foreach (SeriesPoint p in s.Points)
                {
                    if (!arguments.Any(a => Equals(a, p.ArgumentValue))) { arguments.Add(p.ArgumentValue); }
                }
            }
            if (arguments.All(a => a is IConvertible && !(a is string))) { arguments = arguments.OrderBy(a => Convert.ToDouble(a)).ToList(); }

            ResolveRange(axisY, shown.Where(s => ValueAxisOf(s, axisY) == axisY).SelectMany(s => s.Points.Cast<SeriesPoint>()).Where(p => !p.IsEmpty && p.Values.Length > 0).Select(p => p.Values[0]));
            if (secondary != null)
            {
                ResolveRange(secondary, shown.Where(s => ValueAxisOf(s, axisY) == secondary).SelectMany(s => s.Points.Cast<SeriesPoint>()).Where(p => !p.IsEmpty && p.Values.Length > 0).Select(p => p.Values[0]));
            }

            int leftMargin = 50, rightMargin = secondary != null ? 50 : 10, bottomMargin = font.Height + 8;
            var plot = new Rectangle(area.X + leftMargin, area.Y + 4, area.Width - leftMargin - rightMargin, area.Height - bottomMargin - 4);
            if (plot.Width < 10 || plot.Height < 10) { return; }

            DrawValueAxis(g, font, plot, axisY, true);
            if (secondary != null) { DrawValueAxis(g, font, plot, secondary, false); }
            axisSpots.Add(new KeyValuePair<RectangleF, Axis>(new RectangleF(area.X, plot.Y, leftMargin, plot.Height), axisY));
            axisSpots.Add(new KeyValuePair<RectangleF, Axis>(new RectangleF(plot.X, plot.Bottom, plot.Width, bottomMargin), axisX));
            if (secondary != null) { axisSpots.Add(new KeyValuePair<RectangleF, Axis>(new RectangleF(plot.Right, plot.Y, rightMargin, plot.Height), secondary)); }
            g.DrawRectangle(Pens.Gray, plot);

            int n = Math.Max(1, arguments.Count);
            float slot = plot.Width / (float)n;
            using (var axisBrush = new SolidBrush(axisX.Label.TextColor.IsEmpty ? Color.Black : axisX.Label.TextColor))
            {
                float lastRight = float.MinValue;
                for (int i = 0; i < arguments.Count; i++)
                {
                    var a = arguments[i];
                    string text = AxisText(axisX, a, a is IFormattable ? axisX.Label.NumericOptions.Format_(Convert.ToDouble(a)) : Convert.ToString(a));
                    var size = g.MeasureString(text, font);
                    float x = plot.X + slot * (i + 0.5f) - size.Width / 2;
                    if (x > lastRight + 2 || !axisX.Label.ResolveOverlappingOptions.AllowHide)
                    {
                        g.DrawString(text, font, axisBrush, x, plot.Bottom + 3);
                        lastRight = x + size.Width;
                    }
                }
            }

            var bars = shown.Where(s => s.View.IsBar).ToList();
            float barGroup = slot * 0.8f;
            foreach (var s in shown)
            {
                var valueAxis = ValueAxisOf(s, axisY);
                double min = valueAxis.Range.MinValueInternal, max = valueAxis.Range.MaxValueInternal;
                Func<double, float> toY = v => plot.Bottom - (float)((v - min) / (max - min == 0 ? 1 : max - min) * plot.Height);
                var linePoints = new List<PointF>();
                foreach (SeriesPoint p in s.Points)
                {
                    if (p.IsEmpty || p.Values.Length == 0 || double.IsNaN(p.Values[0])) { continue; }
                    int index = arguments.FindIndex(a => Equals(a, p.ArgumentValue));
                    var options = s.View.IsBar ? new BarDrawOptions() : (DrawOptions)new LineDrawOptions();
                    options.Color = colors[s];
                    string label = s.Label.PointOptions.ValueNumericOptions.Format_(p.Values[0]);
                    var args = new CustomDrawSeriesPointEventArgs(s, p, options, null, label);
                    if (CustomDrawSeriesPoint != null) { CustomDrawSeriesPoint(this, args); }
                    float y = toY(p.Values[0]), zero = toY(Math.Max(min, Math.Min(max, 0)));
                    RectangleF spot;
                    if (s.View.IsBar)
                    {
                        float width = barGroup / bars.Count;
                        float x = plot.X + slot * index + (slot - barGroup) / 2 + width * bars.IndexOf(s);
                        spot = new RectangleF(x, Math.Min(y, zero), Math.Max(1, width - 1), Math.Max(1, Math.Abs(zero - y)));
                        FillBar(g, spot, options, s.View);
                    }
                    else
                    {
                        var center = new PointF(plot.X + slot * (index + 0.5f), y);
                        linePoints.Add(center);
                        spot = new RectangleF(center.X - 4, center.Y - 4, 8, 8);
                    }
                    hotSpots.Add(new KeyValuePair<RectangleF, object[]>(spot, new object[] { s, p }));
                    if (s.LabelsVisibility == DefaultBoolean.True && !string.IsNullOrEmpty(args.LabelText))
                    {
                        using (var brush = new SolidBrush(s.Label.TextColor.IsEmpty ? Color.Black : s.Label.TextColor))
                        {
                            var size = g.MeasureString(args.LabelText, font);
                            g.DrawString(args.LabelText, font, brush, spot.X + spot.Width / 2 - size.Width / 2, Math.Min(spot.Y, y) - size.Height);
                        }
                    }
                }
                if (!s.View.IsBar && linePoints.Count > 0) { DrawLine(g, plot, linePoints, colors[s], s.View); }
            }
        }

        private void DrawValueAxis(Graphics g, Font font, Rectangle plot, Axis axis, bool left)
        {
            double min = axis.Range.MinValueInternal, max = axis.Range.MaxValueInternal;
            double step = axis.GridSpacing > 0 ? axis.GridSpacing : Nice((max - min) / 5);
            if ((max - min) / step > 50) { step = Nice((max - min) / 5); }
            using (var text = new SolidBrush(axis.Label.TextColor.IsEmpty ? (axis.Color.IsEmpty ? Color.Black : axis.Color) : axis.Label.TextColor))
            using (var interlace = new SolidBrush(Color.FromArgb(245, 245, 245)))
            {
                int band = 0;
                for (double v = Math.Ceiling(min / step) * step; v <= max + step * 1e-9; v += step, band++)
                {
                    float y = plot.Bottom - (float)((v - min) / (max - min) * plot.Height);
                    if (left)
                    {
                        if (axis.Interlaced && band % 2 == 1) { g.FillRectangle(interlace, plot.X, y, plot.Width, (float)(step / (max - min) * plot.Height)); }
                        g.DrawLine(Pens.Gainsboro, plot.X, y, plot.Right, y);
                    }
                    string label = AxisText(axis, v, axis.Label.NumericOptions.Format_(v));
                    var size = g.MeasureString(label, font);
                    g.DrawString(label, font, text, left ? plot.X - size.Width - 3 : plot.Right + 3, y - size.Height / 2);
                }
            }
        }

        private static void FillBar(Graphics g, RectangleF rect, DrawOptions options, SeriesViewBase view)
        {
            var fill = options as BarDrawOptions;
            // A gradient here always runs horizontally, and any GradientMode setting is ignored,
            // unlike the real RectangleGradientFillOptions.
            var gradient = fill == null ? null : fill.FillStyle.Options as RectangleGradientFillOptions;
            Color second = gradient != null ? gradient.Color2 : view.SecondColor;
            using (Brush brush = second.IsEmpty ? (Brush)new SolidBrush(options.Color)
                                                 : new LinearGradientBrush(new RectangleF(rect.X - 1, rect.Y, rect.Width + 2, rect.Height), options.Color, second, LinearGradientMode.Horizontal))
            {
                g.FillRectangle(brush, rect);
            }
        }

        private static void DrawLine(Graphics g, Rectangle plot, List<PointF> points, Color color, SeriesViewBase view)
        {
            var line = view as LineSeriesView;
            if (view.IsArea && points.Count > 1)
            {
                var polygon = new List<PointF>(points) { new PointF(points.Last().X, plot.Bottom), new PointF(points[0].X, plot.Bottom) };
                using (var brush = new SolidBrush(Color.FromArgb(120, color))) { g.FillPolygon(brush, polygon.ToArray()); }
            }
            using (var pen = new Pen(color, line != null ? line.LineStyle.Thickness : 2))
            {
                // Only Dash is carried over to the pen. Other dash styles, such as Dot or DashDot,
                // are drawn as solid lines, unlike in the real chart.
                if (line != null && line.LineStyle.DashStyle == DashStyle.Dash) { pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; }
                if (points.Count > 1) { g.DrawLines(pen, points.ToArray()); }
            }
            // Every non-area line gets markers even when MarkerVisibility is False, unlike the
            // real LineSeriesView, which then hides them.
            if (line != null && line.MarkerVisibility == DefaultBoolean.True || !view.IsArea)
            {
                int size = line != null ? line.PointMarkerOptions.Size : 6;
                using (var brush = new SolidBrush(color))
                {
                    foreach (var p in points) { g.FillEllipse(brush, p.X - size / 2f, p.Y - size / 2f, size, size); }
                }
            }
        }
    }
}
