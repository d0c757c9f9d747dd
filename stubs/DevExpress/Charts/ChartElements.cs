// Stand-in for the DevExpress WinForms suite (DevExpress.XtraCharts): the chart's parts (series, points, views,
// diagrams, axes, labels, titles, legend, draw options and the event arguments) as the program sets and reads them.
// The ChartControl beside this file draws them. Only the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.Charts.Native
{
    public interface IXYDiagram
    {
        DevExpress.XtraCharts.AxisBase AxisY { get; }
    }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType
    {
        /// <summary>
        /// Holds only the view kinds the program names, while the ViewType enum in DevExpress also
        /// has pie, point, spline, financial and many other kinds.
        /// </summary>
        Bar, StackedBar, FullStackedBar, Line, StepLine, Area, StackedArea, FullStackedArea,
        Bar3D, StackedBar3D, FullStackedBar3D, Line3D, StepLine3D, Area3D, StackedArea3D, FullStackedArea3D
    }

    public enum FillMode { Empty, Solid, Gradient }
    public enum FillMode3D { Empty, Solid, Gradient }
    /// <summary>
    /// The DevExpress NumericFormat also has Currency, Scientific, Percent and FixedPoint. Here
    /// only General and Number exist, and any format other than Number is written with the "G"
    /// format string.
    /// </summary>
    public enum NumericFormat { General, Number }
    public enum RectangleGradientMode { LeftToRight, TopToBottom }
    public enum AxisAlignment { Near, Far }
    public enum DashStyle { Solid, Dash }
    public enum MarkerKind { Square, Circle }
    public enum RotationType { UseMouseStandard, UseAngles }
    /// <summary>
    /// The DevExpress ScaleType also has DateTime and Auto, and series there default to Auto. In
    /// this stub a new series gets Qualitative, the first member, for both scales.
    /// </summary>
    public enum ScaleType { Qualitative, Numerical }
    public enum LegendAlignmentHorizontal { LeftOutside, Left, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { TopOutside, Top, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, LeftToRight }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }

        public int Precision { get; set; }

        internal string Format_(double value)
        {
            return Format == NumericFormat.Number ? value.ToString("N" + Math.Max(0, Precision)) : value.ToString("G");
        }
    }

    public class PointOptions
    {
        public PointOptions() { ValueNumericOptions = new NumericOptions { Format = NumericFormat.General }; }

        public NumericOptions ValueNumericOptions { get; private set; }
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public SeriesLabelBase() { PointOptions = new PointOptions(); TextColor = Color.Empty; }

        public PointOptions PointOptions { get; private set; }

        public Color TextColor { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class BarSeriesLabel : SeriesLabelBase
    {
        public bool ShowForZeroValues { get; set; }
    }

    public class SideBySideBarSeriesLabel : BarSeriesLabel
    {
        public bool LineVisible { get; set; }
    }

    public class PointSeriesLabel : SeriesLabelBase
    {
    }

    public class RectangleGradientFillOptions
    {
        public Color Color2 { get; set; }

        public RectangleGradientMode GradientMode { get; set; }

        public void Assign(RectangleGradientFillOptions source)
        {
            Color2 = source.Color2;
            GradientMode = source.GradientMode;
        }
    }

    public class PolygonGradientFillOptions
    {
        public Color Color2 { get; set; }
    }

    /// <summary>A fill mode and the options that go with it (gradient options for a gradient fill).</summary>
    public class FillStyleBase<TMode>
    {
        private readonly Func<TMode, object> createOptions;
        private TMode fillMode;

        protected FillStyleBase(Func<TMode, object> createOptions) { this.createOptions = createOptions; }

        public TMode FillMode
        {
            get { return fillMode; }
            set { fillMode = value; Options = createOptions(value); }
        }

        public object Options { get; private set; }
    }

    public class RectangleFillStyle : FillStyleBase<FillMode>
    {
        public RectangleFillStyle() : base(m => m == FillMode.Gradient ? new RectangleGradientFillOptions() : null) { }
    }

    public class RectangleFillStyle3D : FillStyleBase<FillMode3D>
    {
        public RectangleFillStyle3D() : base(m => m == FillMode3D.Gradient ? new RectangleGradientFillOptions() : null) { }
    }

    public class PolygonFillStyle : FillStyleBase<FillMode>
    {
        public PolygonFillStyle() : base(m => m == FillMode.Gradient ? new PolygonGradientFillOptions() : null) { }
    }

    public class MarkerOptions
    {
        public MarkerOptions() { FillStyle = new PolygonFillStyle(); Size = 6; Kind = MarkerKind.Circle; }

        public PolygonFillStyle FillStyle { get; private set; }

        public int Size { get; set; }

        public MarkerKind Kind { get; set; }
    }

    public class LineStyle
    {
        public LineStyle() { Thickness = 2; }

        public DashStyle DashStyle { get; set; }

        public int Thickness { get; set; }
    }

    /// <summary>How a series is drawn. The stacked, area and 3D kinds are drawn as their flat bar or line kin.</summary>
    public abstract class SeriesViewBase : ISupportInitialize
    {
        public Color Color { get; set; }

        /// <summary>The colour the series is drawn in: its own, else the one the chart's palette gave it.</summary>
        public Color ActualColor2 { get { return Color.IsEmpty ? PaletteColor : Color; } }

        internal Color PaletteColor { get; set; }

        internal abstract bool IsBar { get; }

        internal virtual bool IsArea { get { return false; } }

        internal virtual Color SecondColor { get { return Color.Empty; } }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public abstract class XYDiagramSeriesViewBase : SeriesViewBase
    {
        public AxisYBase AxisY { get; set; }
    }

    public class BarSeriesView : XYDiagramSeriesViewBase
    {
        public BarSeriesView() { FillStyle = new RectangleFillStyle(); BarWidth = 0.6; }

        public RectangleFillStyle FillStyle { get; private set; }

        public double BarWidth { get; set; }

        internal override bool IsBar { get { return true; } }

        internal override Color SecondColor
        {
            get { var options = FillStyle.Options as RectangleGradientFillOptions; return options == null ? Color.Empty : options.Color2; }
        }
    }

    public class SideBySideBarSeriesView : BarSeriesView
    {
    }

    public class LineSeriesView : XYDiagramSeriesViewBase
    {
        public LineSeriesView() { PointMarkerOptions = new MarkerOptions(); LineStyle = new LineStyle(); MarkerVisibility = DefaultBoolean.Default; }

        public DefaultBoolean MarkerVisibility { get; set; }

        public MarkerOptions PointMarkerOptions { get; private set; }

        public LineStyle LineStyle { get; private set; }

        internal bool Area { get; set; }

        internal override bool IsBar { get { return false; } }

        internal override bool IsArea { get { return Area; } }
    }

    public abstract class XYDiagram3DSeriesViewBase : SeriesViewBase
    {
    }

    public class Bar3DSeriesView : XYDiagram3DSeriesViewBase
    {
        public Bar3DSeriesView() { FillStyle = new RectangleFillStyle3D(); }

        public RectangleFillStyle3D FillStyle { get; private set; }

        internal override bool IsBar { get { return true; } }

        internal override Color SecondColor
        {
            get { var options = FillStyle.Options as RectangleGradientFillOptions; return options == null ? Color.Empty : options.Color2; }
        }
    }

    public class Line3DSeriesView : XYDiagram3DSeriesViewBase
    {
        public Color MarkerLineColor { get; set; }

        internal bool Area { get; set; }

        internal override bool IsBar { get { return false; } }

        internal override bool IsArea { get { return Area; } }
    }

    public class SeriesPoint
    {
        /// <summary>An empty point: a gap in its series, not drawn, whose value reads as 0 for the callers that read Values[0] of every point.</summary>
        public SeriesPoint(object argument)
        {
            ArgumentValue = argument;
            Values = new[] { 0.0 };
            IsEmpty = true;
        }

        public SeriesPoint(object argument, params object[] values)
        {
            ArgumentValue = argument;
            Values = (values ?? new object[0]).Select(v => Convert.ToDouble(v)).ToArray();
        }

        public SeriesPoint(object argument, params double[] values)
        {
            ArgumentValue = argument;
            Values = values ?? new double[0];
        }

        /// <summary>The point's argument as text.</summary>
        public string Argument { get { return Convert.ToString(ArgumentValue, System.Globalization.CultureInfo.CurrentCulture); } }

        /// <summary>The argument as given (a number, date or text), which places the point on the axis.</summary>
        internal object ArgumentValue { get; private set; }

        public double[] Values { get; private set; }

        internal bool IsEmpty { get; private set; }
    }

    public class SeriesPointCollection : IEnumerable
    {
        private readonly List<SeriesPoint> points = new List<SeriesPoint>();
        private readonly Action changed;

        internal SeriesPointCollection(Action changed) { this.changed = changed; }

        public int Count { get { return points.Count; } }

        public SeriesPoint this[int index] { get { return points[index]; } }

        public int Add(SeriesPoint point) { points.Add(point); changed(); return points.Count - 1; }

        public void AddRange(SeriesPoint[] range) { points.AddRange(range); changed(); }

        public void Clear() { points.Clear(); changed(); }

        public IEnumerator GetEnumerator() { return points.GetEnumerator(); }
    }

    public class Series : ISupportInitialize
    {
        private SeriesViewBase view;

        public Series() : this(string.Empty, ViewType.Bar) { }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            Visible = true;
            LabelsVisibility = DefaultBoolean.Default;
            ToolTipEnabled = DefaultBoolean.Default;
            View = CreateView(viewType);
            Label = view.IsBar ? (SeriesLabelBase)new SideBySideBarSeriesLabel() : new PointSeriesLabel();
            Points = new SeriesPointCollection(() => { if (Changed != null) Changed(); });
        }

        internal Action Changed;

        public string Name { get; set; }

        public string LegendText { get; set; }

        public object Tag { get; set; }

        public bool Visible { get; set; }

        public SeriesLabelBase Label { get; set; }

        public DefaultBoolean LabelsVisibility { get; set; }

        public DefaultBoolean ToolTipEnabled { get; set; }

        public ScaleType ArgumentScaleType { get; set; }

        public ScaleType ValueScaleType { get; set; }

        public SeriesPointCollection Points { get; private set; }

        public SeriesViewBase View
        {
            get { return view; }
            set { view = value ?? CreateView(ViewType.Bar); }
        }

        /// <summary>Stacked and full-stacked kinds are drawn side by side, areas as filled lines, 3D kinds flat.</summary>
        private static SeriesViewBase CreateView(ViewType viewType)
        {
            // DevExpress creates a separate view class for each kind, such as
            // StackedBarSeriesView, StepLineSeriesView, AreaSeriesView and
            // SideBySideBar3DSeriesView. This stub returns only the four classes below, so code
            // that tests a view's type sees far fewer classes than with DevExpress.
            switch (viewType)
            {
                case ViewType.Line:
                case ViewType.StepLine:
                    return new LineSeriesView();
                case ViewType.Area:
                case ViewType.StackedArea:
                case ViewType.FullStackedArea:
                    return new LineSeriesView { Area = true };
                case ViewType.Bar3D:
                case ViewType.StackedBar3D:
                case ViewType.FullStackedBar3D:
                    return new Bar3DSeriesView();
                case ViewType.Line3D:
                case ViewType.StepLine3D:
                    return new Line3DSeriesView();
                case ViewType.Area3D:
                case ViewType.StackedArea3D:
                case ViewType.FullStackedArea3D:
                    return new Line3DSeriesView { Area = true };
                default:
                    return new SideBySideBarSeriesView();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SeriesTemplate
    {
        public SeriesLabelBase Label { get; set; }
    }

    public class SeriesCollection : IEnumerable<Series>
    {
        private readonly List<Series> items = new List<Series>();
        private readonly Action changed;

        internal SeriesCollection(Action changed) { this.changed = changed; }

        public int Count { get { return items.Count; } }

        public Series this[int index] { get { return items[index]; } }

        public int Add(Series series) { items.Add(series); series.Changed = changed; changed(); return items.Count - 1; }

        public void AddRange(Series[] series) { foreach (var s in series) { Add(s); } }

        public void Clear() { items.Clear(); changed(); }

        public IEnumerator<Series> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ChartTitle
    {
        public ChartTitle() { Font = new Font("Tahoma", 12f); }

        public string Text { get; set; }

        public Font Font { get; set; }
    }

    public class ChartTitleCollection : List<ChartTitle>
    {
    }

    public class Legend
    {
        public Legend()
        {
            Visible = true;
            AlignmentHorizontal = LegendAlignmentHorizontal.RightOutside;
            AlignmentVertical = LegendAlignmentVertical.Top;
            MaxHorizontalPercentage = 100;
            MaxVerticalPercentage = 100;
        }

        public bool Visible { get; set; }

        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }

        public LegendAlignmentVertical AlignmentVertical { get; set; }

        public LegendDirection Direction { get; set; }

        public double MaxHorizontalPercentage { get; set; }

        public double MaxVerticalPercentage { get; set; }
    }

    public class BorderOptions
    {
        public BorderOptions() { Visible = true; }

        public bool Visible { get; set; }
    }

    public class CrosshairOptions
    {
        public bool ShowCrosshairLabels { get; set; }
    }

    public class ResolveOverlappingOptions
    {
        public bool AllowHide { get; set; }

        public bool AllowRotate { get; set; }

        public bool AllowStagger { get; set; }
    }

    public class AxisLabel
    {
        public AxisLabel()
        {
            NumericOptions = new NumericOptions();
            ResolveOverlappingOptions = new ResolveOverlappingOptions();
            TextColor = Color.Empty;
        }

        public NumericOptions NumericOptions { get; private set; }

        public ResolveOverlappingOptions ResolveOverlappingOptions { get; private set; }

        public Color TextColor { get; set; }

        public int Angle { get; set; }
    }

    public class AxisLabel3D : AxisLabel
    {
    }

    public class AxisTitle
    {
        public string Text { get; set; }

        public bool Visible { get; set; }
    }

    public class Tickmarks
    {
        public Tickmarks() { MinorVisible = true; }

        public bool MinorVisible { get; set; }
    }

    /// <summary>The value range of an axis: worked out from the data while Auto, else the values set.</summary>
    public class AxisRange : ICloneable
    {
        public AxisRange() { Auto = true; SideMarginsEnabled = true; }

        public bool Auto { get; set; }

        public bool AlwaysShowZeroLevel { get; set; }

        public bool SideMarginsEnabled { get; set; }

        public object MinValue { get { return MinValueInternal; } }

        public object MaxValue { get { return MaxValueInternal; } }

        public double MinValueInternal { get; private set; }

        public double MaxValueInternal { get; private set; }

        public AxisRange ScrollingRange { get { return scrollingRange ?? (scrollingRange = new AxisRange()); } }

        private AxisRange scrollingRange;

        public void SetMinMaxValues(object min, object max)
        {
            SetInternalMinMaxValues(Convert.ToDouble(min), Convert.ToDouble(max));
        }

        public void SetInternalMinMaxValues(double min, double max)
        {
            MinValueInternal = min;
            MaxValueInternal = max;
        }

        public object Clone()
        {
            var copy = (AxisRange)MemberwiseClone();
            copy.scrollingRange = scrollingRange == null ? null : (AxisRange)scrollingRange.Clone();
            return copy;
        }
    }

    public class Axis
    {
        public Axis(string name) : this(name, new AxisLabel()) { }

        protected Axis(string name, AxisLabel label)
        {
            Name = name;
            Label = label;
            Range = new AxisRange();
            Title = new AxisTitle();
            Tickmarks = new Tickmarks();
            GridSpacingAuto = true;
            GridSpacing = 1;
            Color = Color.Empty;
        }

        public string Name { get; private set; }

        public Color Color { get; set; }

        public AxisLabel Label { get; private set; }

        public AxisRange Range { get; private set; }

        public AxisTitle Title { get; private set; }

        public Tickmarks Tickmarks { get; private set; }

        public double GridSpacing { get; set; }

        public bool GridSpacingAuto { get; set; }

        public bool Interlaced { get; set; }

        public int MinorCount { get; set; }

        public string VisibleInPanesSerializable { get; set; }
    }

    public class AxisBase : Axis
    {
        public AxisBase(string name) : base(name) { }

        protected AxisBase(string name, AxisLabel label) : base(name, label) { }
    }

    public class AxisX : AxisBase
    {
        public AxisX() : base("Primary AxisX") { }
    }

    public class AxisYBase : AxisBase
    {
        public AxisYBase(string name) : base(name) { }

        public AxisAlignment Alignment { get; set; }
    }

    public class AxisY : AxisYBase
    {
        public AxisY() : base("Primary AxisY") { }
    }

    public class SecondaryAxisY : AxisYBase
    {
        public SecondaryAxisY(string name) : base(name) { Alignment = AxisAlignment.Far; }
    }

    public class AxisX3D : AxisBase
    {
        public AxisX3D() : base("Primary AxisX", new AxisLabel3D()) { }

        public new AxisLabel3D Label { get { return (AxisLabel3D)base.Label; } }
    }

    public class AxisY3D : AxisBase
    {
        public AxisY3D() : base("Primary AxisY") { }
    }

    public class SecondaryAxisYCollection : List<SecondaryAxisY>
    {
    }

    public class Diagram
    {
    }

    public class XYDiagram : Diagram, DevExpress.Charts.Native.IXYDiagram, ISupportInitialize
    {
        public XYDiagram()
        {
            AxisX = new AxisX();
            AxisY = new AxisY();
            SecondaryAxesY = new SecondaryAxisYCollection();
        }

        public AxisX AxisX { get; private set; }

        public AxisY AxisY { get; private set; }

        AxisBase DevExpress.Charts.Native.IXYDiagram.AxisY { get { return AxisY; } }

        public SecondaryAxisYCollection SecondaryAxesY { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A 3D diagram keeps its axes and rotation settings; the chart draws it flat.</summary>
    public class XYDiagram3D : Diagram, DevExpress.Charts.Native.IXYDiagram, ISupportInitialize
    {
        public XYDiagram3D()
        {
            AxisX = new AxisX3D();
            AxisY = new AxisY3D();
        }

        public AxisX3D AxisX { get; private set; }

        public AxisY3D AxisY { get; private set; }

        AxisBase DevExpress.Charts.Native.IXYDiagram.AxisY { get { return AxisY; } }

        public string RotationMatrixSerializable { get; set; }

        public RotationType RotationType { get; set; }

        public bool RuntimeRotation { get; set; }

        public bool RuntimeZooming { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class DrawOptions
    {
        public Color Color { get; set; }
    }

    public class BarDrawOptions : DrawOptions
    {
        public BarDrawOptions() { FillStyle = new RectangleFillStyle(); }

        public RectangleFillStyle FillStyle { get; private set; }
    }

    public class LineDrawOptions : DrawOptions
    {
    }

    public class CustomDrawSeriesEventArgs : EventArgs
    {
        public CustomDrawSeriesEventArgs(Series series, DrawOptions seriesDrawOptions, DrawOptions legendDrawOptions)
        {
            Series = series;
            SeriesDrawOptions = seriesDrawOptions;
            LegendDrawOptions = legendDrawOptions;
        }

        public Series Series { get; private set; }

        public DrawOptions SeriesDrawOptions { get; private set; }

        public DrawOptions LegendDrawOptions { get; private set; }
    }

    public class CustomDrawSeriesPointEventArgs : CustomDrawSeriesEventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, DrawOptions seriesDrawOptions, DrawOptions legendDrawOptions, string labelText)
            : base(series, seriesDrawOptions, legendDrawOptions)
        {
            SeriesPoint = point;
            LabelText = labelText;
        }

        public SeriesPoint SeriesPoint { get; private set; }

        public string LabelText { get; set; }
    }

    public delegate void CustomDrawSeriesEventHandler(object sender, CustomDrawSeriesEventArgs e);

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class AxisLabelItem
    {
        public AxisLabelItem(Axis axis, object axisValue, string text)
        {
            Axis = axis;
            AxisValue = axisValue;
            Text = text;
        }

        public Axis Axis { get; private set; }

        public object AxisValue { get; private set; }

        public string Text { get; set; }
    }

    public class CustomDrawAxisLabelEventArgs : EventArgs
    {
        public CustomDrawAxisLabelEventArgs(AxisLabelItem item) { Item = item; }

        public AxisLabelItem Item { get; private set; }
    }

    public delegate void CustomDrawAxisLabelEventHandler(object sender, CustomDrawAxisLabelEventArgs e);

    public class HotTrackEventArgs : EventArgs
    {
        public HotTrackEventArgs(object obj, object additionalObject)
        {
            Object = obj;
            AdditionalObject = additionalObject;
        }

        public object Object { get; private set; }

        public object AdditionalObject { get; private set; }
    }

    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

    public class ChartHitInfo
    {
        public ChartHitInfo(Axis axis) { Axis = axis; }

        public Axis Axis { get; private set; }

        public bool InAxis { get { return Axis != null; } }
    }
}
