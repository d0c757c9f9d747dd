/*
 * Hosts a chart control on a dashboard panel and rebuilds the chart from a chart definition.
 * Setting ChartDef or Values calls ResetFromChartDefinition, which recreates one chart series per
 * series definition, along with the title, the legend and the 2D or 3D axes. Values then loads
 * each table row as a period point, appends dashed target lines and sets the axis ranges. The
 * definition is shared state: the range setters, the axis dialog and label drawing read it or
 * write period and Y limits back into it. Mouse handlers highlight the axis under the pointer and
 * open a range dialog, hot tracking builds tooltips, and the clipboard, print and clone paths
 * reuse the same control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.Outputs;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.Model.Results;
using MineSched.UI.DX.DataPresentation;
using MineSched.UI.ImportExport;
using MineSched.UI.Printing;
using System.Text;
using System.Globalization;
using MineSched.Util.Localization;
using MineSched.Util;
using ChartDefinition = MineSched.Model.Charting.ChartDefinition;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    public class ChartPart : DashboardPart, IHasSeriesDefinitions, IPrintableUIElementProvider,IScreenshotSource
    {
        public const bool CHART_DEBUGGING = false;
        /// <summary>
        /// The X or Y axis of a 2D diagram that is currently under the pointer, or null.
        /// SetAxisUnderMouse sets it, and the mouse-down and double-click handlers read it to
        /// choose which axis to configure.
        /// </summary>
        private Axis axisUnderMouse;
        private ChartLabelPrecisionMonitor precisionMonitor;

        private System.ComponentModel.IContainer components;
        private ChartControl chartControl;
        private ToolTipController toolTipController1;

        public event EventHandler ChartDefinitionChanged;

        public ChartPart()
        {
            InitializeComponent();
            CanCopy = true;
            CanCustomise = true;
            AllowAxisCustomisation = true;
            precisionMonitor = new ChartLabelPrecisionMonitor(chartControl);
            // Any exception from assigning these names is swallowed, so the part still constructs
            // and the control keeps its default look.
            try
            {
                chartControl.AppearanceName = "The Trees";
                chartControl.PaletteName = "Nature Colors"; 
            }
            catch (Exception)
            {
                // This control doesn't support skinning, just ignore it.
            }
            // Subscribes the handler that rewrites X-axis labels as period numbers or dates. That
            // handler reads ChartDef and CurrentSchedule each time a label is drawn.
            chartControl.CustomDrawAxisLabel += ChartControl_CustomDrawAxisLabel;
        }

	    /// <summary>
	    /// Only charts whose definition locks the period range follow the dashboard's shared
	    /// results range. The guard skips disposed controls, diagrams that have no X axis, and
	    /// parts without a definition.
	    /// </summary>
	    protected override void OnResultsPeriodRangeChanged()
	    {
			if(chartControl != null && !chartControl.IsDisposed && chartControl.Diagram != null && AxisX != null && ChartDef != null && ChartDef.LockPeriodRange) 
			{
				var settings = CurrentScenario.DashboardSettings;
				// SetXAxisRange also writes the new start and end into ChartDef, so the locked
				// range is stored in the definition as well as shown on the axis.
				SetXAxisRange(AxisXRange, settings.ResultsStartPeriod, settings.ResultsEndPeriod);
			}
	    }

	    /// <summary>
	    /// The 3D rotation lives only in the diagram until it is captured, so it is copied into the
	    /// definition before the scenario is saved.
	    /// </summary>
	    protected override void OnScenarioSaving()
	    {
		    CaptureChartRotationMatrix();
	    }

	    /// <summary>
	    /// Copies the user's current 3D rotation from the diagram into
	    /// ChartDef.RotationMatrixSerializable, and SetupXYDiagram3D reads it back when the chart
	    /// is rebuilt. Nothing happens for 2D definitions or when the diagram is not 3D.
	    /// </summary>
	    public void CaptureChartRotationMatrix()
	    {
		    if(ChartDef != null && ChartDef.Style == MineSched.Model.Charting.ChartDefinition.ChartStyle.Chart3D)
		    {
			    var xyDiagram3D = chartControl != null ? chartControl.Diagram as XYDiagram3D : null;
			    if(xyDiagram3D != null)
				    ChartDef.RotationMatrixSerializable = xyDiagram3D.RotationMatrixSerializable;		         
		    }
	    }

	    /// <summary>
	    /// Setting the definition rebuilds the control from it at once and then raises
	    /// ChartDefinitionChanged. The getter returns the same instance, so edits made through it
	    /// change the live definition without triggering a rebuild.
	    /// </summary>
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartDefinition ChartDef
        {
            get
            {
                return _ChartDef;
            }
            set
            {
                _ChartDef = value;
                ResetFromChartDefinition();
                OnChartDefinitionChanged();
            }
        }

		/// <summary>
		/// Backing field. SetChartFromDefinition and Customise also write it directly, which
		/// bypasses both the rebuild and the change event.
		/// </summary>
		private ChartDefinition _ChartDef;

        private void OnChartDefinitionChanged()
        {
            if (ChartDefinitionChanged != null)
            {
                ChartDefinitionChanged(this, EventArgs.Empty);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<SeriesDefinition> SeriesDefinitions
        {
            // Returns the definition's own series list, so a part with no definition throws here.
            get { return ChartDef.Series; }
        }

        /// <summary>
        /// Setting the table first rebuilds the series from the definition, which removes every
        /// point and every target series, and then loads the new data. A null table leaves the
        /// rebuilt series empty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTable Values
        {
            get { return _Values; }
            set
            {
                _Values = value;                
                ResetFromChartDefinition();
                SetData( value );
                
            }
        }

        private DataTable _Values;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color[] ActualSeriesColors
        {
            // Pads the captured colour list with Color.Empty or trims it, so the result always has
            // exactly one entry per series. For example, 2 captured colours and 4 series give 4
            // entries, the last 2 empty. With no definition the result is an empty array.
            get
            {
                if(_ChartDef == null)
                    return new Color[0];

                while (_ActualSeriesColors.Count < _ChartDef.Series.Count)
                    _ActualSeriesColors.Add(Color.Empty);
                while(_ActualSeriesColors.Count > _ChartDef.Series.Count)
                    _ActualSeriesColors.RemoveAt(_ActualSeriesColors.Count - 1);
                return _ActualSeriesColors.ToArray();
            }
        }
        /// <summary>
        /// Filled in series order by SetupXYDiagram and SetupXYDiagram3D, one GetActualColor result
        /// per series.
        /// </summary>
        private readonly List<Color> _ActualSeriesColors = new List<Color>();

        /// <summary>
        /// Returns the X axis of a 2D or 3D XY diagram and null for any other kind of diagram.
        /// AxisY below works the same way.
        /// </summary>
        private AxisBase AxisX
        {
            get
            {
                AxisBase xAxis = null;
                if(chartControl.Diagram is XYDiagram)
                    xAxis = (chartControl.Diagram as XYDiagram).AxisX;
                else if(chartControl.Diagram is XYDiagram3D)
                    xAxis = (chartControl.Diagram as XYDiagram3D).AxisX;
                return xAxis;
            }
        }

        private AxisBase AxisY
        {
            get
            {
                AxisBase yAxis = null;
                if (chartControl.Diagram is XYDiagram)
                    yAxis = (chartControl.Diagram as XYDiagram).AxisY;
                else if (chartControl.Diagram is XYDiagram3D)
                    yAxis = (chartControl.Diagram as XYDiagram3D).AxisY;
                return yAxis;
            }
        }

		/// <summary>
		/// A secondary Y axis exists only for 2D charts that use both the left and the right axis,
		/// because SetupDiagramAxes adds exactly one in that case. Index 0 is that axis.
		/// </summary>
		private AxisBase SecondaryAxisY
		{
			get
			{
				AxisBase secondaryYAxis = null;
				if((ChartDef.HasLeftAxis && ChartDef.HasRightAxis) && chartControl.Diagram is XYDiagram)
					secondaryYAxis = (chartControl.Diagram as XYDiagram).SecondaryAxesY[0];
				return secondaryYAxis;
			}
		}

		/// <summary>
		/// Each range helper returns null when its axis does not exist. For example, on a 3D chart
		/// with both sides set, SecondaryAxisYRange is null.
		/// </summary>
		private AxisRange AxisXRange
		{
			get
			{
				if (AxisX == null)
				{
					return null;
				}
				return AxisX.Range;
			}
		}

	    private AxisRange AxisYRange
		{
			get
			{
				if (AxisY == null)
				{
                    return null;
				}
				return AxisY.Range;
			}
		}

		private AxisRange SecondaryAxisYRange
		{
		    get
		    {
                AxisBase secondaryAxisY =  SecondaryAxisY;
		        if (secondaryAxisY == null)
		        {
		            return null;
		        }
		        return secondaryAxisY.Range;
		    }
		}


        /// <summary>
        /// Hands a clone of the control to the printable wrapper, so the on-screen control is not
        /// the object being laid out for print. A new page starts per chart when either per-chart
        /// pages or fit-to-page is chosen, and the part's current size is passed along.
        /// </summary>
        public IPrintableUIElement CreatePrintableElement(PrintingSettings settings)
        {
            return new PrintableChart(chartControl.Clone() as ChartControl, Caption, settings)
            {
                AllowResize = true,
                StartNewPage = settings.NewPageEachChart || settings.FitChartsToPage,
                Size = Size,
            };
        }

        /// <summary>
        /// Does nothing until a scenario is attached, because the period count comes from the
        /// current schedule. Otherwise it rebuilds the control for the stored definition.
        /// </summary>
        internal void ResetFromChartDefinition()
        {
            if (CurrentScenario != null)
            {
                var totalPeriodCount = CurrentSchedule.TotalPeriodCount;
                SetChartFromDefinition(chartControl, _ChartDef, totalPeriodCount, false);
            }
        }

        /// <summary>
        /// A null definition only hides the control. Existing series are left on the control but
        /// are not shown.
        /// </summary>
        private void SetChartFromDefinition(ChartControl chartControl, ChartDefinition def, int nPeriods, bool upToDate)
        {
            using (MSLog.Block(false,"ChartPart.SetChartFromDefinition()"))
            {
                _ChartDef = def;
                if (_ChartDef == null)
                {
                    chartControl.Visible = false;
                }
                else
                {
                    SetupChartControl(chartControl, def, nPeriods);
                }
            }
        }

        /// <summary>
        /// Rebuild order matters. Series are recreated first because the diagram setup below
        /// indexes chartControl.Series at the same positions as def.Series. Clearing the series
        /// also discards any target-line series that SetData added earlier.
        /// </summary>
        private void SetupChartControl(ChartControl chartControl, ChartDefinition def, int nPeriods)
        {
            chartControl.Visible = true;

            Caption = def.Title;

            chartControl.Series.Clear();
            CreateChartControlSeries(chartControl, def);

            chartControl.Titles.Clear();
            if (def.ShowTitleInChart)
            {
                var ct = new ChartTitle();
                // The title font is fixed at 11 points, keeping the default title font family.
                ct.Font = new Font(ct.Font.FontFamily, 11, GraphicsUnit.Point);
                ct.Text = def.Title;
                chartControl.Titles.Add(ct);
            }

            SetupChartControlLegends(chartControl, def);

            // The diagram kind is read from the control after the new series are added, not from
            // the definition's style.
            if (chartControl.Diagram is XYDiagram)
            {
                SetupXYDiagram(chartControl, def, nPeriods);
            }
            else if (chartControl.Diagram is XYDiagram3D)
            {
                SetupXYDiagram3D(chartControl, def, nPeriods);
            }
        }

        /// <summary>
        /// LegendPosition is a flags value, and the Hidden bit wins outright. Otherwise a Top or
        /// Bottom bit lays the legend out as a row capped at 20 percent of the chart's height. Any
        /// other position gives a column capped at 20 percent of the width.
        /// </summary>
        private void SetupChartControlLegends(ChartControl chartControl, ChartDefinition def)
        {
            if ((def.LegendPosition & ChartDefinition.LegendPositions.Hidden) != 0)
            {
                chartControl.Legend.Visible = false;
            }
            else
            {
                chartControl.Legend.Visible = true;
                chartControl.Legend.AlignmentVertical = GetVerticalAlignment(def.LegendPosition);
                chartControl.Legend.AlignmentHorizontal = GetHorizontalAlignment(def.LegendPosition);
                if ((def.LegendPosition & ChartDefinition.LegendPositions.Top) != 0 ||
                    (def.LegendPosition & ChartDefinition.LegendPositions.Bottom) != 0)
                {
                    chartControl.Legend.MaxHorizontalPercentage = 100;
                    chartControl.Legend.MaxVerticalPercentage = 20;
                    chartControl.Legend.Direction = LegendDirection.LeftToRight;
                }
                else
                {
                    chartControl.Legend.MaxHorizontalPercentage = 20;
                    chartControl.Legend.MaxVerticalPercentage = 100;
                    chartControl.Legend.Direction = LegendDirection.TopToBottom;
                }
            }
        }

        /// <summary>
        /// Each series is named by the definition's internal name and keeps the definition as its
        /// Tag, which target-line lookup, tooltips and stacked fractions rely on. Numeric argument
        /// and value scales let period numbers act directly as X values.
        /// </summary>
        private void CreateChartControlSeries(ChartControl chartControl, ChartDefinition def)
        {
            for (int i = 0; i < def.Series.Count; i++)
            {
                SeriesDefinition sd = def.Series[i];
                Series s = new Series(sd.InternalName, GetChartType(def, sd));
                s.LegendText = sd.GetFriendlyName(CurrentScenario.Configuration);
                s.Tag = sd;
                s.LabelsVisibility = DefaultBoolean.False;
                s.ValueScaleType = ScaleType.Numerical;
                s.ArgumentScaleType = ScaleType.Numerical;
                chartControl.Series.Add(s);
            }
        }

        /// <summary>
        /// Relies on chartControl.Series[i] matching def.Series[i]. This holds right after
        /// CreateChartControlSeries, before SetData appends any target series.
        /// </summary>
        private void SetupXYDiagram(ChartControl chartControl, ChartDefinition def, int nPeriods)
        {
            var diagram = chartControl.Diagram as XYDiagram;
            AxisYBase leftAxis, rightAxis;
            SetupDiagramAxes(def, diagram, out leftAxis, out rightAxis);

            // Cleared before refilling, so ActualSeriesColors reflects only the series just built.
            _ActualSeriesColors.Clear();
            for (int i = 0; i < def.Series.Count; i++)
            {
                SetupXYDiagramSeries(CurrentScenario, def.Series[i], chartControl.Series[i], leftAxis, rightAxis, _ActualSeriesColors);
            }

        }

        /// <summary>
        /// Turns on mouse rotation and zoom, gives X labels whole-number periods with a grid step
        /// of one period, and restores any rotation captured earlier in the definition.
        /// </summary>
        private void SetupXYDiagram3D(ChartControl chartControl, ChartDefinition def, int nPeriods)
        {
            XYDiagram3D diagram = chartControl.Diagram as XYDiagram3D;
            diagram.RuntimeRotation = true;
            diagram.RuntimeZooming = true;
            diagram.RotationType = RotationType.UseAngles;

            diagram.AxisX.Label.NumericOptions.Format = NumericFormat.General;
            diagram.AxisX.Label.NumericOptions.Precision = 0;
            diagram.AxisX.GridSpacingAuto = true;

            diagram.AxisX.GridSpacingAuto = false;
            diagram.AxisX.GridSpacing = 1.0;
            this.chartControl.CustomDrawAxisLabel += chartControl_CustomDrawAxisLabel;

		    // An empty stored matrix leaves the diagram at its default rotation.
		    if(!string.IsNullOrEmpty(def.RotationMatrixSerializable))
				diagram.RotationMatrixSerializable = def.RotationMatrixSerializable;

		    _ActualSeriesColors.Clear();
            for (int i = 0; i < def.Series.Count; i++)
            {
                SetupXYDiagramSeries3D(CurrentScenario, def.Series[i], chartControl.Series[i], _ActualSeriesColors);
            }


        }

        void chartControl_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {

        }

        /// <summary>
        /// SetData calls this with the table's row count as the period count. On the first call
        /// after a scenario connects, it opens the X range to all periods and snapshots the initial
        /// ranges the axis dialog uses. It then applies the stored period window clamped to the
        /// count. For example, start 3 and end 40 with 24 periods give 3..24, and start 30 gives
        /// 24..24.
        /// </summary>
        private void InitAxesRanges(int nPeriods)
        {
            AxisRange rangeX = AxisXRange;
            rangeX.Auto = true;
            var start = ChartDef.PeriodRangeStart;
            var end = ChartDef.PeriodRangeEnd;
            if(firstAxisRangeUpdate)
            {
                SetXAxisRange(rangeX, 1, nPeriods); // initialize the scrolling ranges to max
                SetupDiagramRanges();
                firstAxisRangeUpdate = false;
            }
            if (nPeriods > 0)
            {
                var x1 = Math.Min(nPeriods, start);
                var x2 = Math.Min(nPeriods, Math.Max(x1, end));
                // A locked chart ignores its own window and takes the dashboard's shared results
                // period range instead.
                if (ChartDef.LockPeriodRange)
                {
                    x1 = CurrentScenario.DashboardSettings.ResultsStartPeriod;
                    x2 = CurrentScenario.DashboardSettings.ResultsEndPeriod;
                }
                SetXAxisRange(rangeX, x1, x2);

                var yAxis = AxisY;
                AxisRange rangeY = AxisYRange;
                double y1 = ChartDef.YRangeMin;
                double y2 = ChartDef.YRangeMax;
                // Auto is switched on before precision is computed from the range. A stored range
                // then replaces it. A value of -1 in both limits means no stored range, as written
                // by the dialog's reset. Only one limit needs to differ: min -1 with max 500 still
                // applies -1..500.
                rangeY.Auto = true;
                SetupXYDiagramNumericPrecision(rangeY, yAxis.Label);
                if ((int)y2 != -1 || (int)y1 != -1)
                {
                    SetYAxisRange(rangeY, y1, y2);
                }

                // The same rule applies to the right-hand axis, which exists only when both sides
                // are in use.
                AxisBase secondaryYAxis = SecondaryAxisY;
                if(secondaryYAxis != null)
                {
                    AxisRange secondaryRangeY = SecondaryAxisYRange;
                    double sy1 = ChartDef.SecondaryYRangeMin;
                    double sy2 = ChartDef.SecondaryYRangeMax;
                    secondaryRangeY.Auto = true;
                    SetupXYDiagramNumericPrecision(secondaryRangeY, secondaryYAxis.Label);
                    if ((int)sy2 != -1 || (int)sy1 != -1)
                    {
                        SetSecondaryYAxisRange(secondaryRangeY, sy1, sy2);
                    }
                }

            }


        }

        /// <summary>
        /// Custom colour schemes are left untouched. Any other scheme is reassigned to every series
        /// for the current scenario.
        /// </summary>
        internal void RefreshSeriesColours()
        {
            if (ChartDef != null && ChartDef.SeriesColourScheme != ChartDefinition.SeriesColourAssignmentScheme.Custom)
            {
                // Another scenario is loaded or the scheduled quality targets have changed so refresh the 
                // series colours.
                foreach (var series in ChartDef.Series)
                {
                    DataPresentationHelper.AssignSeriesColourScheme(CurrentScenario, series, ChartDef.SeriesColourScheme);
                }
                // Reassigning the same definition runs the setter, which rebuilds the control with
                // the new colours and raises ChartDefinitionChanged.
                ChartDef = ChartDef; // Yeah it's weird
            }
        }

        /// <summary>
        /// Sets up the X axis for one label per whole period, with no stagger or rotation. It then
        /// maps the definition's sides onto Y axes. Both sides give the primary axis on the left
        /// plus a new secondary axis on the right. Left only gives the primary axis on the left.
        /// Anything else puts the primary axis on the right. An unused side stays null in its out
        /// parameter.
        /// </summary>
        private static void SetupDiagramAxes(ChartDefinition def, XYDiagram diagram, out AxisYBase leftAxis, out AxisYBase rightAxis)
        {
            leftAxis = null;
            rightAxis = null;
            AxisX xAxis = diagram.AxisX;
            xAxis.Label.NumericOptions.Format = NumericFormat.General;
            xAxis.Label.NumericOptions.Precision = 0;
            xAxis.Label.ResolveOverlappingOptions.AllowHide = true;
            xAxis.GridSpacingAuto = true;
            xAxis.Tickmarks.MinorVisible = false;

            xAxis.GridSpacingAuto = false;
            xAxis.GridSpacing = 1.0;

            // simple display, no staggering/rotation.
            xAxis.Label.ResolveOverlappingOptions.AllowStagger = false;
            xAxis.Label.ResolveOverlappingOptions.AllowRotate = false;
			xAxis.Label.ResolveOverlappingOptions.AllowHide = true;
            // create ANOTHER Y axis if we need to!
            var yAxis = diagram.AxisY;
            // Secondary axes are cleared on every rebuild, so repeated setups do not pile up extra
            // right-hand axes.
            diagram.SecondaryAxesY.Clear();
            if (def.HasLeftAxis && def.HasRightAxis)
            {
                leftAxis = yAxis;
                rightAxis = new SecondaryAxisY("secondaryAxis");
                diagram.SecondaryAxesY.Add((SecondaryAxisY)rightAxis);
                leftAxis.Alignment = AxisAlignment.Near;
                rightAxis.Alignment = AxisAlignment.Far;
            }
            else if (def.HasLeftAxis)
            {
                leftAxis = yAxis;
                leftAxis.Alignment = AxisAlignment.Near;
            }
            else
            {
                rightAxis = yAxis;
                rightAxis.Alignment = AxisAlignment.Far;
            }

            // Need to set the number format. Because why not.
            if (leftAxis != null)
            {
                leftAxis.Label.NumericOptions.Format = NumericFormat.Number;
            }
            if (rightAxis != null)
            {
                rightAxis.Label.NumericOptions.Format = NumericFormat.Number;
            }
        }

        /// <summary>
        /// 2D and 3D X-axis labels are different types, so each is cast on its own. Other axis
        /// types are ignored.
        /// </summary>
        private static void SetAxisLabelAngle(AxisBase x, int angle)
        {
            if (x is AxisX)
            {
                AxisLabel l = (x as AxisX).Label;
                l.Angle = angle;
            }
            else if (x is AxisX3D)
            {
                AxisLabel3D l = (x as AxisX3D).Label;
                l.Angle = angle;
            }
        }


        /// <summary>
        /// Applies the definition's colour as the primary colour. Bars and line markers also get a
        /// left-to-right gradient towards the secondary colour. A definition without a colour keeps
        /// the palette colour. The series is then bound to the left or right Y axis as the
        /// definition says, and any other axis value throws.
        /// </summary>
        private static void SetupXYDiagramSeries(Scenario scenario, SeriesDefinition sd, Series s, AxisYBase leftAxis, AxisYBase rightAxis, List<Color> actualSeriesColors)
        {
            var view2D = s.View as XYDiagramSeriesViewBase;
            if (view2D != null)
            {
                if (sd.Colour != null)
                {
                    view2D.Color = ChartPresentationHelper.GetChartSeriesPrimaryColor(sd.Colour.Value);
                }
                if (view2D is BarSeriesView)
                {
                    var barView = view2D as BarSeriesView;
                    barView.FillStyle.FillMode = FillMode.Gradient;
                    var fillOptions = barView.FillStyle.Options as RectangleGradientFillOptions;
                    fillOptions.GradientMode = RectangleGradientMode.LeftToRight;
                    if (sd.Colour != null)
                        fillOptions.Color2 = ChartPresentationHelper.GetChartSeriesSecondaryColor(sd.Colour.Value);
                }
                else if (view2D is LineSeriesView)
                {
                    var lineView = view2D as LineSeriesView;
                    lineView.MarkerVisibility = DefaultBoolean.True;
                    lineView.PointMarkerOptions.FillStyle.FillMode = FillMode.Gradient;
                    lineView.PointMarkerOptions.Size = 8;
                    lineView.PointMarkerOptions.Kind = MarkerKind.Circle;
                    var fillOptions = lineView.PointMarkerOptions.FillStyle.Options as PolygonGradientFillOptions;
                    if (fillOptions != null)
                    {
                        if (sd.Colour != null)
                            fillOptions.Color2 = ChartPresentationHelper.GetChartSeriesSecondaryColor(sd.Colour.Value);
                    }

                }
            }
            // The colour is recorded whether or not a colour was defined, keeping exactly one
            // entry per series in order.
            actualSeriesColors.Add(GetActualColor(s, view2D));

            if (sd.Axis == SeriesDefinition.ChartAxis.Left)
            {
                view2D.AxisY = leftAxis;
            }
            else if (sd.Axis == SeriesDefinition.ChartAxis.Right)
            {
                view2D.AxisY = rightAxis;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 3D charts have no left/right axis split, so only colours are applied here. Bars get a
        /// gradient, and lines get the secondary colour on their marker lines. The actual colour is
        /// recorded either way.
        /// </summary>
        private static void SetupXYDiagramSeries3D(Scenario scenario, SeriesDefinition sd, Series s, List<Color> actualSeriesColors)
        {
            var view3D = s.View as XYDiagram3DSeriesViewBase;

            if (sd.Colour != null)
            {
                view3D.Color = ChartPresentationHelper.GetChartSeriesPrimaryColor(sd.Colour.Value);
                var secColour = ChartPresentationHelper.GetChartSeriesSecondaryColor(sd.Colour.Value);
                if (view3D is Bar3DSeriesView)
                {
                    var barView = view3D as Bar3DSeriesView;
                    barView.FillStyle.FillMode = FillMode3D.Gradient;
                    var fillOptions = barView.FillStyle.Options as RectangleGradientFillOptions;
                    fillOptions.GradientMode = RectangleGradientMode.LeftToRight;
                    fillOptions.Color2 = secColour;
                }
                else if (view3D is Line3DSeriesView)
                {
                    var lineView = view3D as Line3DSeriesView;
                    lineView.MarkerLineColor = secColour;
                }
            }
            actualSeriesColors.Add(GetActualColor(s, view3D));
        }

        /// <summary>
        /// horrifying reflection as ActualColor2 is a public member but cannot be used safely before drawing
        /// </summary>
        private static Color GetActualColor(DevExpress.XtraCharts.Series series, SeriesViewBase seriesView)
        {
            // Hidden series report Color.Empty. Otherwise the property is read through reflection
            // with non-public access allowed. A view type that lacks the property also yields
            // Color.Empty.
            if (!series.Visible)
                return Color.Empty;
            var aCol2 = seriesView.GetType().GetProperty("ActualColor2", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (aCol2 != null)
                return (Color)aCol2.GetValue(seriesView, null);
            else
                return Color.Empty;
        }

	    /// <summary>
	    /// Returns the horizontal alignment: outside wins over inside, and
	    /// with neither half set the legend is centred.
	    /// </summary>
	    private LegendAlignmentHorizontal GetHorizontalAlignment(ChartDefinition.LegendPositions p)
	    {
			// This is sort of opposite to the way you'd expect. These alignment things are saying which edge of the 
			// chart should the legend be aligned to?
			if ((p & ChartDefinition.LegendPositions.Outside) != 0 && (p & ChartDefinition.LegendPositions.Left) != 0)
				return LegendAlignmentHorizontal.LeftOutside;
			if ((p & ChartDefinition.LegendPositions.Outside) != 0 && (p & ChartDefinition.LegendPositions.Right) != 0)
				return LegendAlignmentHorizontal.RightOutside;
			// Without Outside, a Left or Right bit places the legend inside that edge. Outside|Top
			// carries no side bit and falls through to Center.
			if ((p & ChartDefinition.LegendPositions.Left) != 0)
				return LegendAlignmentHorizontal.Left;
			if ((p & ChartDefinition.LegendPositions.Right) != 0)
				return LegendAlignmentHorizontal.Right;
			return LegendAlignmentHorizontal.Center; // whole width (top or bottom)
		}

		/// <summary>
		/// Returns the vertical alignment, with the same precedence as
		/// GetHorizontalAlignment.
		/// </summary>
		private LegendAlignmentVertical GetVerticalAlignment(ChartDefinition.LegendPositions p)
		{
			// For example, Outside|Left gives Center here and LeftOutside horizontally, so the
			// legend sits halfway down, outside the left edge.
			if ((p & ChartDefinition.LegendPositions.Outside) != 0 && (p & ChartDefinition.LegendPositions.Top) != 0)
				return LegendAlignmentVertical.TopOutside;
			if ((p & ChartDefinition.LegendPositions.Outside) != 0 && (p & ChartDefinition.LegendPositions.Bottom) != 0)
				return LegendAlignmentVertical.BottomOutside;
			if ((p & ChartDefinition.LegendPositions.Top) != 0)
				return LegendAlignmentVertical.Top;
			if ((p & ChartDefinition.LegendPositions.Bottom) != 0)
				return LegendAlignmentVertical.Bottom;
			return LegendAlignmentVertical.Center; // whole height (left or right)
		}

		/// <summary>
		/// Adds twelve points at periods 1 to 12 with values spread uniformly between fixed limits.
		/// The limits are chosen by the series side: one pair for the left axis and another for
		/// every other side.
		/// </summary>
		private void FillWithRandomData(SeriesDefinition sd, Series s, Random r)
        {
            double min;
            double max;
            if (sd.Axis == SeriesDefinition.ChartAxis.Left)
            {
                min = 1150000;
                max = 2900000;
            }
            else
            {
                min = 3;
                max = 9;
            }
            var points = new List<SeriesPoint>();
            for (int i = 1; i <= 12; i++)
            {
                points.Add(new SeriesPoint(i, new[] { r.NextDouble() * (max - min) + min }));
            }
            s.Points.AddRange(points.ToArray());
        }

        /// <summary>
        /// Maps each series type to its 2D or 3D view according to the chart's style. A type not
        /// listed falls back to a line.
        /// </summary>
        private static ViewType GetChartType(ChartDefinition cd, SeriesDefinition sd)
        {
            switch (sd.Type)
            {
                case SeriesDefinition.ChartType.Bar:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.Bar3D;
                    }
                    else
                    {
                        return ViewType.Bar;
                    }
                case SeriesDefinition.ChartType.Line:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.Line3D;
                    }
                    else
                    {
                        return ViewType.Line;
                    }
                case SeriesDefinition.ChartType.Area:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.Area3D;
                    }
                    else
                    {
                        return ViewType.Area;
                    }
                case SeriesDefinition.ChartType.StackedBar:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.StackedBar3D;
                    }
                    else
                    {
                        return ViewType.StackedBar;
                    }
                case SeriesDefinition.ChartType.FullStackedBar:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.FullStackedBar3D;
                    }
                    else
                    {
                        return ViewType.FullStackedBar;
                    }
                case SeriesDefinition.ChartType.Step:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.StepLine3D;
                    }
                    else
                    {
                        return ViewType.StepLine;
                    }
                case SeriesDefinition.ChartType.StackedArea:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.StackedArea3D;
                    }
                    else
                    {
                        return ViewType.StackedArea;
                    }
                case SeriesDefinition.ChartType.FullStackedArea:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.FullStackedArea3D;
                    }
                    else
                    {
                        return ViewType.FullStackedArea;
                    }
                default:
                    if (cd.Style == ChartDefinition.ChartStyle.Chart3D)
                    {
                        return ViewType.Line3D;
                    }
                    else
                    {
                        return ViewType.Line;
                    }
            }
        }

        /// <summary>
        /// Loads table column i+1 into series i, so column 0 must hold the period and the remaining
        /// columns must follow the definition's series order. Target lines are appended after all
        /// data series. Axis ranges are set last.
        /// </summary>
        private void SetData(DataTable data)
        {
            using (MSLog.Block(false,"ChartPart.SetData()"))
            {

				if (data == null)
				{
					ClearData();
				}
				else
				{
					for (int i = 0; i < ChartDef.Series.Count; i++)
					{
						Series s = chartControl.Series[i];
						using (MSLog.Block(false, "Adding data for series {0}", s.Name))
						{
							s.Points.Clear();
							s.Points.AddRange(GetPointsForSeries(data, i));
						}
					}
					// Targets are loaded into the scenario's cache whenever it is empty, whether
					// or not target lines are enabled.
					if (CurrentScenario.CachedResults.QualityTargets.Count == 0) SchedulingHelper.LoadScheduledTargets(CurrentScenario);
					if (ChartDef.EnableTargetLines)
					{
						foreach (var target in CurrentScenario.CachedResults.QualityTargets)
						{
							SetupTargetSeries(CurrentSchedule, chartControl, ChartDef, target);
						}
					}

					// The row count is passed as the period count, so a 12-row table clamps the X
					// window to periods 1..12.
					InitAxesRanges(data.Rows.Count);
				}
            }
        }

        /// <summary>
        /// Clears only the first ChartDef.Series.Count series. Target series from an earlier load
        /// are removed by the rebuild that runs before this in the Values setter.
        /// </summary>
        private void ClearData()
        {
			for (int i = 0; i < ChartDef.Series.Count; i++)
            {
                chartControl.Series[i].Points.Clear();
            }
        }

        private void SetupDiagramRanges()
        {
            if (chartControl.Diagram is XYDiagram)
            {
                SetupDiagramRanges2D((XYDiagram)chartControl.Diagram);
            }
            else if (chartControl.Diagram is XYDiagram3D)
            {
                SetupDiagramRanges3D((XYDiagram3D)chartControl.Diagram);
            }
        }

        /// <summary>
        /// Snapshots the ranges once per connected scenario, keyed by axis name, and sets Y-label
        /// precision from them. ConfigureAxis offers these as the outer bounds, and an axis with no
        /// snapshot cannot be configured.
        /// </summary>
        private void SetupDiagramRanges2D(XYDiagram diagram)
        {
            if (initialRanges.Count == 0)
            {
                initialRanges[diagram.AxisX.Name] = diagram.AxisX.Range.Clone() as AxisRange;
                SetupXYDiagramNumericPrecision(diagram.AxisY.Range, diagram.AxisY.Label);
                initialRanges[diagram.AxisY.Name] = diagram.AxisY.Range.Clone() as AxisRange;
                foreach (SecondaryAxisY axis in diagram.SecondaryAxesY)
                {
                    SetupXYDiagramNumericPrecision(axis.Range, axis.Label);
                    initialRanges[axis.Name] = axis.Range.Clone() as AxisRange;
                }
            }
        }

        /// <summary>
        /// Sets X-label precision only. This path takes no snapshot of the ranges.
        /// </summary>
        private void SetupDiagramRanges3D(XYDiagram3D diagram)
        {
            SetupXYDiagramNumericPrecision(diagram.AxisX.Range, diagram.AxisX.Label);
        }

        /// <summary>
        /// The number of decimal places comes from the span of the range, with 3 passed to the
        /// helper.
        /// </summary>
        private static void SetupXYDiagramNumericPrecision(AxisRange range, AxisLabel label)
        {
            label.NumericOptions.Format = NumericFormat.Number;
            label.NumericOptions.Precision = NumberFormatHelper.GetDecimalPlacesForValueScale(range.MaxValueInternal - range.MinValueInternal, 3);
        }

        /// <summary>
        /// Maps each axis name to the range captured on the first data load after a scenario
        /// connects. OnConnectScenario clears it.
        /// </summary>
        private Dictionary<string, AxisRange> initialRanges = new Dictionary<string, AxisRange>();
	    /// <summary>
	    /// True until InitAxesRanges has opened the X range to all periods and taken the snapshot.
	    /// Reset on every scenario connect.
	    /// </summary>
	    private bool firstAxisRangeUpdate = true;

	    /// <summary>
	    /// A target gets a line only when it is valid for the schedule and the definition has a
	    /// matching series. The line is 2D or 3D to match the chart's style.
	    /// </summary>
	    private static void SetupTargetSeries(ScheduleDefinition schedule, ChartControl chartControl, ChartDefinition chartDef, QualityTarget t)
        {
            if (t.IsValidResultQualityTarget(schedule))
            {
                var seriesDef = OutputsHelper.FindSeriesForQualityTarget(chartDef, t);
                if (seriesDef != null)
                {
                    var targetSeries = FindChartSeriesForDefinition(chartControl, seriesDef);
                    if (chartDef.Style == ChartDefinition.ChartStyle.Chart2D)
                        CreateTargetSeries(chartControl, t, targetSeries, seriesDef);
                    else
                        CreateTargetSeries3D(chartControl, t, targetSeries, seriesDef);
                }
            }
        }

        /// <summary>
        /// Returns the first chart series whose Tag equals the given definition. Data series are
        /// added before the target series that share their Tag, so the data series is the one
        /// found.
        /// </summary>
        private static Series FindChartSeriesForDefinition(ChartControl chartControl, SeriesDefinition seriesDef)
        {
            Series result = null;
            foreach (var s in chartControl.Series.OfType<Series>())
            {
                var sd = s.Tag as SeriesDefinition;
                if (sd != null && sd == seriesDef)
                {
                    result = s;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a dashed line of thickness 1, named from the target's quality, destination and
        /// material classes. It is coloured from the source series and bound to the source's Y
        /// axis, so the target is drawn on the same scale. Its Tag is the source definition, which
        /// makes it show up in type lookups; GetValueFraction filters it out.
        /// </summary>
        private static void CreateTargetSeries(ChartControl chartControl, QualityTarget target, Series source, SeriesDefinition sourceDef)
        {
            var seriesName = Localizer.Format(() => Properties.Resources.ChartSeriesTitle_Targets, target.Quality, target.Destination, string.Join(" ", target.MaterialClasses));
            var targetSeries = new Series(seriesName, ViewType.Line);
            targetSeries.Tag = sourceDef;
            targetSeries.LabelsVisibility = DefaultBoolean.False;
            targetSeries.ValueScaleType = ScaleType.Numerical;
            targetSeries.ArgumentScaleType = ScaleType.Numerical;
            var sourceView = source.View; // Will work for 2D and 3D
            var targetView = targetSeries.View as LineSeriesView;
            targetView.Color = DataPresentationHelper.GetTargetSeriesColour(sourceView.Color);
            targetView.AxisY = (source.View as XYDiagramSeriesViewBase).AxisY;
            targetView.LineStyle.Thickness = 1;
            targetView.LineStyle.DashStyle = DashStyle.Dash;
            SetTargetSeriesPoints(target, targetSeries.Points);
            chartControl.Series.Add(targetSeries);
        }

        /// <summary>
        /// Matches the 2D line except that only the colour is set on the view, with no axis
        /// binding, thickness or dash style.
        /// </summary>
        private static void CreateTargetSeries3D(ChartControl chartControl, QualityTarget target, Series source, SeriesDefinition sourceDef)
        {
            string seriesName = Localizer.Format(() => Properties.Resources.ChartSeriesTitle_Targets, target.Quality, target.Destination, string.Join(" ", target.MaterialClasses));
            var targetSeries = new Series(seriesName, ViewType.Line3D);
            targetSeries.Tag = sourceDef;
            targetSeries.LabelsVisibility = DefaultBoolean.False;
            targetSeries.ValueScaleType = ScaleType.Numerical;
            targetSeries.ArgumentScaleType = ScaleType.Numerical;
            var sourceView = source.View; // Will work for 2D and 3D
            var targetView = targetSeries.View as Line3DSeriesView;
            targetView.Color = DataPresentationHelper.GetTargetSeriesColour(sourceView.Color);
      
            SetTargetSeriesPoints(target, targetSeries.Points);
            chartControl.Series.Add(targetSeries);
        }

        /// <summary>
        /// The target value at array index i is plotted at period i+1, and a null value adds an
        /// empty point at that period. For example, [2.1, null, 2.4] gives a point at period 1, an
        /// empty point at 2 and a point at 3.
        /// </summary>
        private static void SetTargetSeriesPoints(QualityTarget target, SeriesPointCollection seriesPoints)
        {
            for (int i = 0; i < target.Values.Length; i++)
            {
                if (target.Values[i] != null)
                {
                    seriesPoints.Add(new SeriesPoint(i + 1, new object[] { target.Values[i].Value }));
                }
                else
                {
                    seriesPoints.Add(new SeriesPoint(i + 1));
                }
            }
        }

        /// <summary>
        /// Parses column 0 as an integer period and column seriesIdx+1 as a double, both with
        /// NumberStyles.Any in the current culture. An empty value gives an empty point. Any row
        /// whose period or value fails to parse, or whose column is missing, is skipped. For
        /// example, ("3", "") gives an empty point at 3, and ("Total", "10") is dropped.
        /// </summary>
        private static SeriesPoint[] GetPointsForSeries(DataTable data, int seriesIdx)
        {
            List<SeriesPoint> points = new List<SeriesPoint>();
            for (int x = 0; x < data.Rows.Count; x++)
            {
                try
                {
                    string period = data.Rows[x][0].ToString().Trim();
                    string value = data.Rows[x][seriesIdx + 1].ToString().Trim();
                    int pn = int.Parse(period, NumberStyles.Any);
                    if (string.IsNullOrEmpty(value))
                    {
                        points.Add(new SeriesPoint(pn));
                    }
                    else
                    {
                        double val = double.Parse(value, NumberStyles.Any);
                        points.Add(new SeriesPoint(pn, new[] { val }));
                    }
                }
                catch (Exception)
                {
                }
            }
            return points.ToArray();
        }

        /// <summary>
        /// Raised by Customise after the editor returns an edited definition.
        /// </summary>
        public event EventHandler SeriesDefinitionsChanged;

        private void OnSeriesDefinitionsChanged()
        {
            if (SeriesDefinitionsChanged != null)
            {
                SeriesDefinitionsChanged(this, EventArgs.Empty);
            }
        }

		/// <summary>
		/// Lazily yields, in chart order, every series whose Tag definition has the given type.
		/// This includes target series that share a data series' Tag.
		/// </summary>
		private static IEnumerable<Series> GetSeriesOfType(ChartControl chart, SeriesDefinition.ChartType type)
		{
			for (int i = 0; i < chart.Series.Count; ++i)
			{
				var sd = chart.Series[i].Tag as SeriesDefinition;
				if (sd != null && sd.Type == type)
					yield return chart.Series[i];
			}
		}

		/// <summary>
		/// Over a series point, builds a multi-line tooltip: the period, the percentage share for
		/// stacked types, the charted quality and value, then materials, locations, headings and
		/// movement where they apply. Hovering an axis shows a hint, and anything else hides the
		/// tooltip.
		/// </summary>
		private void chartControl_ObjectHotTracked(object sender, HotTrackEventArgs e)
		{
			var point = e.AdditionalObject as SeriesPoint;
			var s = e.Object as Series;
			var axis = e.Object as Axis;
			if(point != null && s != null)
			{
			    // Decimals follow the series' largest value, with 3 passed to the helper, so every
			    // point of one series shows the same precision.
			    double max = s.Points.Cast<SeriesPoint>().Select(p => p.Values[0]).Max();
			    int decimals = NumberFormatHelper.GetDecimalPlacesForValueScale(max, 3);
			    string fmt = string.Format("{{N{0}}}", decimals);
				var seriesDef = s.Tag as SeriesDefinition;
				double? valueFraction = null;
				if(seriesDef.Type == SeriesDefinition.ChartType.FullStackedBar ||
				   seriesDef.Type == SeriesDefinition.ChartType.StackedBar ||
				   seriesDef.Type == SeriesDefinition.ChartType.FullStackedArea ||
				   seriesDef.Type == SeriesDefinition.ChartType.StackedArea)
				{
					valueFraction = GetValueFraction(chartControl, point, seriesDef);
				}
			   
				var b = new StringBuilder();
				b.Append(Localizer.Format(()=>Properties.Resources.Chart_Tooltip_Period, point.Argument));
				b.AppendLine();
				// Without a fraction, an empty line is still written, which keeps the value on the
				// third line.
				if(valueFraction.HasValue)
				{
					// A fraction of 0.256 shows as 25.6 %.
					b.AppendFormat("{0:N1} %", valueFraction.Value*100);
				}
				b.AppendLine();
				// The format is built as {0} {1:N<decimals>}; for example, decimals 2 gives {0}
				// {1:N2}.
				b.AppendFormat(string.Format( "{{0}} {{1:N{0}}}", decimals), seriesDef.ChartedQuality, point.Values[0]);
			    b.AppendLine();
                // The material and movement lines are left out when the charted quality is a name.
                if (seriesDef.ChartedQuality.Type != ChartableQualityType.Name)
			    {
                    b.AppendLine(Localizer.Format(() => Properties.Resources.ChartToolTips_MaterialClasses,
                        seriesDef.Materials.ToString()));
			    }
			    var destination = seriesDef.ProductionStockpileAndFillLocations.ToString();
			    if (!string.IsNullOrEmpty(destination))
			    {
			        b.AppendLine(Localizer.Format(() => Properties.Resources.ChartToolTips_Locations, destination));
			    }
			    var headings = seriesDef.DevelopmentLocations.ToString();
			    if (!string.IsNullOrEmpty(headings))
			    {
			        b.AppendLine(Localizer.Format(() => Properties.Resources.ChartToolTips_Headings,
			            headings));
			    }
			    if (seriesDef.ChartedQuality.Type != ChartableQualityType.Name)
			    {
                    b.AppendLine(
                        Localizer.Format(() => Properties.Resources.ChartToolTips_Movement, 
                            EnumLocalizer.GetEnumDisplayValue(seriesDef.Movement, Properties.Resources.Culture, Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager)));
			    }
				toolTipController1.ShowHint(b.ToString());
			}
		    else if (axis != null)
		    {
                toolTipController1.ShowHint(Localizer.Format(()=> Properties.Resources.ChartPart_AxisTooltip));
		    }
		    else
			{
				toolTipController1.HideHint();
			}
		}

		/// <summary>
		/// Divides the hovered value by the sum of the values at the same period across all data
		/// series of the same chart type. For example, stacked bars of 30 and 90 at period 4 give
		/// 30/120 = 0.25 for the first. Returns null when no series has a point at that period.
		/// </summary>
		private static double? GetValueFraction(ChartControl chart, SeriesPoint point, SeriesDefinition seriesDef)
		{
			double sum = 0.0;
			int count = 0;
			foreach (var s in GetSeriesOfType(chart, seriesDef.Type))
			{
				// Target line series carry the source's definition in their Tag but are added after
				// it, so only the first series for each definition is summed.
				if (FindChartSeriesForDefinition(chart, s.Tag as SeriesDefinition) != s)
					continue;
				foreach(SeriesPoint p in s.Points)
				{
					// Points are matched by argument across all series of this type.
					if (p.Argument == point.Argument)
					{
						sum += p.Values[0];
						count++;
					}
				}
			}
			if (count > 0)
				return point.Values[0] / sum;
			return null;
		}

        /// <summary>
        /// Clears the snapshot and re-arms the first-load path. The next data load then reopens the
        /// X range and captures fresh initial ranges for the new scenario.
        /// </summary>
        protected override void OnConnectScenario()
	    {
			initialRanges.Clear();
			firstAxisRangeUpdate = true;
		    base.OnConnectScenario();
	    }

	    public override string PersistName
	    {
		    get
		    {
			    return "chart";
		    }
	    }

	    public override string PersistData
	    {
		    get
		    {
			    // Stores the definition's position in the scenario's chart list, formatted with
			    // the invariant culture.
			    return CurrentScenario.DashboardSettings.Charts.IndexOf(ChartDef).ToString(System.Globalization.CultureInfo.InvariantCulture);
		    }
	    }

	    /// <summary>
	    /// Puts several formats on one data object: the chart as a PNG image, the table as CSV when
	    /// data is loaded, and the chart definition itself.
	    /// </summary>
	    public override void CopyToClipboard()
	    {
            var data = new DataObject();
			using (var strm = new MemoryStream())
			{
				chartControl.ExportToImage(strm, ImageFormat.Png);
				data.SetImage(Image.FromStream(strm));
			}
			if (Values != null)
			{
				ClipboardHelper.SetCSV(data, Values);
			}
			ClipboardHelper.SetCharts(data, new[] { ChartDef });
		    Clipboard.SetDataObject(data);
	    }

        /// <summary>
        /// Captures the current 3D rotation before handing the definition to the editor. On OK, the
        /// edited definition goes straight into the field, which skips the rebuild and
        /// ChartDefinitionChanged. Only the caption is updated here, and SeriesDefinitionsChanged
        /// is raised.
        /// </summary>
        public override void Customise()
        {
            using (var EditChartForm = new EditChartForm(ScenarioReference))
            {
				CaptureChartRotationMatrix();
                EditChartForm.Chart = _ChartDef;
                if (
                    EditChartForm.ShowDialog(this) == DialogResult.OK)
                {

                    _ChartDef = EditChartForm.Chart;
                    Caption = _ChartDef.Title;
                    OnSeriesDefinitionsChanged();
                }
            }
        }

        /// <summary>
        /// Copies only the PNG image, without the CSV and definition formats that CopyToClipboard
        /// adds.
        /// </summary>
        public void CopyImageToClipboard()
        {
            var data = new DataObject();
            using (var strm = new MemoryStream())
            {
                chartControl.ExportToImage(strm, ImageFormat.Png);
                data.SetImage(Image.FromStream(strm));
            }
            Clipboard.SetDataObject(data);
        }

	    /// <summary>
	    /// The new part shares this part's definition and table instances. The rotation is captured
	    /// first so the clone's 3D view opens at the same angle. ChartDef is set before Values so
	    /// the data loads into series built from that definition.
	    /// </summary>
	    public ChartPart Clone()
	    {
		    ChartPart newChartPart = new ChartPart();
		    newChartPart.ScenarioReference = ScenarioReference;
		    newChartPart.AllowAxisCustomisation = AllowAxisCustomisation;
			CaptureChartRotationMatrix();
		    newChartPart.ChartDef = ChartDef; 
		    newChartPart.ResetFromChartDefinition();
		    newChartPart.Values = Values;
			return newChartPart;
	    }

		#region Axis Customisation Stuff

		/// <summary>
		/// Axis highlighting runs only for 2D diagrams. The hit test yields the axis under the
		/// pointer, or null.
		/// </summary>
		private void ChartControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (chartControl.Diagram is XYDiagram)
			{
				ChartHitInfo hitInfo = this.chartControl.CalcHitInfo(e.Location);
				this.SetAxisUnderMouse(hitInfo.InAxis ? (hitInfo.Axis as Axis) : null);
			}
		}

		/// <summary>
		/// Restores the highlighted axis's colours and forgets it. Mouse-down and double-click then
		/// see no axis until the pointer is over one again.
		/// </summary>
		private void ChartControl_MouseLeave(object sender, EventArgs e)
		{
			if (chartControl.Diagram is XYDiagram)
			{
				this.SetAxisFocus(axisUnderMouse, false);
				this.axisUnderMouse = null;
			}
		}

		/// <summary>
		/// A right click, or a left double click below, on the highlighted axis opens the same
		/// configuration dialog, and only when customisation is allowed.
		/// </summary>
		private void ChartControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (AllowAxisCustomisation && chartControl.Diagram is XYDiagram)
			{
				if (e.Button == MouseButtons.Right)
				{
					if (this.axisUnderMouse != null)
					{
						this.ConfigureAxis(this.axisUnderMouse);
					}
				}
			}
		}

		private void ChartControl_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (AllowAxisCustomisation && chartControl.Diagram is XYDiagram)
			{
				if (e.Button == MouseButtons.Left)
				{
					if (this.axisUnderMouse != null)
					{
						this.ConfigureAxis(this.axisUnderMouse);
					}
				}
			}
		}

		/// <summary>
		/// Repaints only when the axis changes. The previous axis returns to black, and the new one
		/// turns blue if customisation is allowed.
		/// </summary>
		private void SetAxisUnderMouse(Axis axis)
		{
			Axis previousAxis = this.axisUnderMouse;
			this.axisUnderMouse = axis;
			if (!Object.Equals(axis, previousAxis))
			{
				this.SetAxisFocus(previousAxis, false);
				this.SetAxisFocus(this.axisUnderMouse, AllowAxisCustomisation);
				this.chartControl.Invalidate();
			}
		}

		/// <summary>
		/// While an axis is highlighted, the part's context menu is turned off, so a right click
		/// there reaches the axis dialog. Removing the highlight turns the menu back on. A null
		/// axis is ignored.
		/// </summary>
		private void SetAxisFocus(Axis axis, bool focus)
		{
			if (axis != null)
			{
				Color color = focus ? Color.Blue : Color.Black;
				axis.Color = color;
				axis.Label.TextColor = color;
				AllowContextMenu = !focus;
			}
		}

		[DefaultValue(true)]
		// Summary:
		//     Gets or sets a value indicating whether chart control allows users to customise its axes.
		//
		// Returns:
		//     true if the control allows users to customise its axes; otherwise false. The
		//     default is true.
		public bool AllowAxisCustomisation
		{
			get;
			set;
		}

		/// <summary>
		/// Opens the range dialog for the X, Y or secondary Y axis, with the snapshot range as the
		/// outer bounds and the current range as the selection. Limits are read back through
		/// ToString and double.TryParse, so a value that fails to parse becomes 0. On OK, the X
		/// axis takes the locking and labelling choices plus a period range, and each Y axis takes
		/// the chosen limits.
		/// </summary>
		private void ConfigureAxis(Axis axis)
		{
			AxisRange initialAxisRange = this.initialRanges.ContainsKey(axis.Name) ? this.initialRanges[axis.Name] : null;
			if (initialAxisRange != null)
			{
				string text = string.Empty;
				if (axis == this.AxisX)
				{
					text = Localizer.Format(()=>MineSched.UI.Properties.Resources.AxisConfigForm_TitleX);
				}
				else if (axis == this.AxisY)
				{
					text = Localizer.Format(() => MineSched.UI.Properties.Resources.AxisConfigForm_TitleY);
				}
				else if (axis == this.SecondaryAxisY)
				{
					text = Localizer.Format(() => MineSched.UI.Properties.Resources.AxisConfigForm_TitleSecondaryY);
				}

				double initialMin, initialMax = 0.0;
				double currMin, currMax = 0.0;

				double.TryParse(initialAxisRange.MinValue.ToString(), out initialMin);
				double.TryParse(initialAxisRange.MaxValue.ToString(), out initialMax);
				double.TryParse(axis.Range.MinValue.ToString(), out currMin);
				double.TryParse(axis.Range.MaxValue.ToString(), out currMax);

				using (var axisConfig = new AxisConfigForm(initialMin, initialMax, currMin, currMax, axis == this.AxisX, ChartDef.LockPeriodRange, ChartDef.PeriodLabellingMethod, ChartDef.VerticalPeriodDates))
				{

					axisConfig.Text = text;

					if (axisConfig.ShowDialog() == DialogResult.OK)
					{
						if (axis == this.AxisX)
						{
							this.ChartDef.LockPeriodRange = axisConfig.IsPeriodRangeLocked;
							this.ChartDef.PeriodLabellingMethod = axisConfig.PeriodLabellingMethod;
							this.ChartDef.VerticalPeriodDates = axisConfig.VerticalPeriodDates;

							var settings = CurrentScenario.DashboardSettings;
							// Slider values are truncated to whole periods, so 2.7 to 9.9 becomes
							// 2..9. SetXAxisRange then widens that by half a period on each side.
							int x1 = this.ChartDef.LockPeriodRange ? settings.ResultsStartPeriod : (int)axisConfig.RangeTrackBarController.ValueMin;
							int x2 = this.ChartDef.LockPeriodRange ? settings.ResultsEndPeriod : (int)axisConfig.RangeTrackBarController.ValueMax;

							this.SetXAxisRange(axis.Range, x1, x2);
						}
						else if (axis == this.AxisY) 
						{
							// The chosen limits are written first. A reset then switches to
							// automatic scaling and stores the -1 markers that InitAxesRanges
							// treats as no stored range.
							SetYAxisRange(axis.Range, axisConfig.RangeTrackBarController.ValueMin, axisConfig.RangeTrackBarController.ValueMax);
							if (axisConfig.RangeTrackBarController.RangeWasReset)
							{
								// The range to reset... doesn't seem to get refreshed when you do this,
								// so we just clean up the values in the chart definition.
								axis.Range.Auto = true;
								ChartDef.YRangeMin = -1;
								ChartDef.YRangeMax = -1;
							}
						}
						else if (axis == this.SecondaryAxisY)
						{
							SetSecondaryYAxisRange(axis.Range, axisConfig.RangeTrackBarController.ValueMin, axisConfig.RangeTrackBarController.ValueMax);
							if (axisConfig.RangeTrackBarController.RangeWasReset)
							{
								// The range to reset... doesn't seem to get refreshed when you do this,
								// so we just clean up the values in the chart definition.
								axis.Range.Auto = true;
								ChartDef.SecondaryYRangeMin = -1;
								ChartDef.SecondaryYRangeMax = -1;
							}
						}
					}

				}
			}
		}

		/// <summary>
		/// Stores whole-period limits in the definition and widens the drawn range by half a period
		/// on each side, so periods 3..8 are shown as 2.5..8.5.
		/// </summary>
		private void SetXAxisRange(AxisRange range, int min, int max)
		{
			ChartDef.PeriodRangeStart = min;
			ChartDef.PeriodRangeEnd = max;
			double actualMin = ChartDef.PeriodRangeStart - 0.5; // shift by half a step as we now use libraries that centre bars on columns
			double actualMax = ChartDef.PeriodRangeEnd + 0.5;
			SetAxisRange(range, actualMin, actualMax);
		}

		/// <summary>
		/// Y limits are stored and applied exactly as given, with no widening. The secondary-axis
		/// version below works the same way.
		/// </summary>
		private void SetYAxisRange(AxisRange range, double min, double max)
		{
			this.ChartDef.YRangeMin = min;
			this.ChartDef.YRangeMax = max;
			SetAxisRange(range, min, max);
		}

		private void SetSecondaryYAxisRange(AxisRange range, double min, double max)
		{
			this.ChartDef.SecondaryYRangeMin = min;
			this.ChartDef.SecondaryYRangeMax = max;
			SetAxisRange(range, min, max);
		}

		/// <summary>
		/// Turns off automatic scaling and pins both the visible range and the scrolling range to
		/// the same limits, so the axis cannot scroll past them.
		/// </summary>
		private void SetAxisRange(AxisRange range, double min, double max)
		{
			range.Auto = false;
			range.SetInternalMinMaxValues(min, max); // both the internal and the visible values of each range need setting
			range.SetMinMaxValues(min, max);
			range.ScrollingRange.SetInternalMinMaxValues(min, max);
			range.ScrollingRange.SetMinMaxValues(min, max);
		}

		/// <summary>
		/// For X-axis labels only, rounds the axis value to a period and clamps it to
		/// 1..TotalPeriodCount. For example, 0.5 gives 1, and 12.6 with 12 periods gives 12. The
		/// label is that number unless the definition asks for start or end dates, which may also
		/// turn the labels vertical.
		/// </summary>
		private void ChartControl_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
		{
			double period;
			if (e.Item.Axis == AxisX && double.TryParse(e.Item.AxisValue.ToString(), out period))
			{
			    var n = Math.Min(CurrentSchedule.TotalPeriodCount, Math.Max(1, (int)Math.Round(period)));
				e.Item.Text = n.ToString(CultureInfo.InvariantCulture);

				bool vertical = false;

				switch (ChartDef.PeriodLabellingMethod)
				{
					case ChartDefinition.ChartPeriodLabelMethod.StartDate:
						e.Item.Text = CurrentSchedule.GetPeriodStart(n).ToShortDateString();
						vertical = ChartDef.VerticalPeriodDates;
						break;
					case ChartDefinition.ChartPeriodLabelMethod.EndDate:
						e.Item.Text = CurrentSchedule.GetPeriodEnd(n).ToShortDateString();
						vertical = ChartDef.VerticalPeriodDates;
						break;
				}

				// The angle is set on every label draw, so switching back to numbers restores
				// horizontal labels.
				SetAxisLabelAngle(AxisX, vertical ? 90 : 0);
			}
		}
		#endregion

		private void Chart_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
		{
			// Gradient fills for series are drawn by the shared chart presentation helper.
			ChartPresentationHelper.Chart_CustomDrawSeriesGradientFilled(sender, e);
		}

        /// <summary>
        /// Disposes the designer container, which owns the tooltip controller. The chart control is
        /// disposed by the base call through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 2D XY diagram in which both axes always show zero and the Y axis is interlaced,
        /// with crosshair labels and built-in tooltips turned off. It adds one designer-made bar
        /// series, which the first rebuild removes when it clears all series. It also wires up the
        /// hot-track, series custom-draw and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartPart));
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.CrosshairOptions.ShowCrosshairLabels = false;
            xyDiagram1.AxisX.Range.AlwaysShowZeroLevel = true;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Interlaced = true;
            xyDiagram1.AxisY.MinorCount = 3;
            xyDiagram1.AxisY.Range.AlwaysShowZeroLevel = true;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            this.chartControl.Diagram = xyDiagram1;
            resources.ApplyResources(this.chartControl, "chartControl");
            this.chartControl.Name = "chartControl";
            sideBySideBarSeriesLabel1.LineVisible = true;
            series1.Label = sideBySideBarSeriesLabel1;
            resources.ApplyResources(series1, "series1");
            series1.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
            sideBySideBarSeriesView1.BarWidth = 1D;
            series1.View = sideBySideBarSeriesView1;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            sideBySideBarSeriesLabel2.LineVisible = true;
            this.chartControl.SeriesTemplate.Label = sideBySideBarSeriesLabel2;
            this.chartControl.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.chartControl_ObjectHotTracked);
            this.chartControl.CustomDrawSeries += new DevExpress.XtraCharts.CustomDrawSeriesEventHandler(this.Chart_CustomDrawSeries);
            this.chartControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChartControl_MouseDoubleClick);
            this.chartControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartControl_MouseDown);
            this.chartControl.MouseLeave += new System.EventHandler(this.ChartControl_MouseLeave);
            this.chartControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChartControl_MouseMove);
            // 
            // ChartPart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartControl);
            this.Image = MineSched.UI.Properties.Resources.chart_bar;
            this.Name = "ChartPart";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
