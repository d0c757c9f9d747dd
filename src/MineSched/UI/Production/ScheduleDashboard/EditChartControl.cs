/*
 * Edits a ChartDefinition with bound title and style editors, a series list and a ChartPart
 * preview stacked in a split container. The Chart setter does all the rewiring. It drops the old
 * chart's ListChanged handler and points the binding source, preview and series list at the new
 * chart. It then subscribes again, so adding, removing or changing a series rebuilds the preview.
 * UpdatePreview needs a current scenario. It first collects values into the scenario's cached
 * results for series that have none, then rebuilds the preview from the definition and fills it
 * from that cache. Connecting a scenario reference creates an empty chart when none was set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Logic.Outputs;
using MineSched.Logic.Outputs.SeriesCollectors;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.UI.Production.ScheduleDashboard.Parts;

namespace MineSched.UI.Production.ScheduleDashboard
{
    /// <summary>
    /// Edits a dashboard chart: its title and style, and its series in the series list, with a
    /// preview of the chart that follows the edits.
    /// </summary>
    public class EditChartControl : ScenarioAwareControl
    {
        /// <summary>
        /// Written only by the Chart setter, so the ListChanged subscription always belongs to the
        /// chart held here.
        /// </summary>
        private ChartDefinition chart;

        private System.ComponentModel.IContainer components = null;
        private BindingSource bindingSourceChart;
        private PanelControl panelChart;
        private LabelControl labelTitle;
        private TextEdit textEditTitle;
        private RadioGroup radioGroupStyle;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private EditSeriesListControl editSeriesListControl;
        private ChartPart chartPreviewPart;

        public EditChartControl()
        {
            InitializeComponent();
            radioGroupStyle.Properties.Items.Add(new RadioGroupItem(ChartDefinition.ChartStyle.Chart2D, "2D"));
            radioGroupStyle.Properties.Items.Add(new RadioGroupItem(ChartDefinition.ChartStyle.Chart3D, "3D"));
        }

        /// <summary>
        /// The chart being edited; its series are edited in place.
        /// </summary>
        public ChartDefinition Chart
        {
            get { return chart; }
            set
            {
                // Without this unsubscribe, the old chart's series changes would go on rebuilding
                // this preview after a swap, and setting the same chart twice would subscribe
                // twice.
                if (chart != null)
                    chart.Series.ListChanged -= Series_ListChanged;
                chart = value;
                // With no chart the binding source gets the type, so the bound title and style
                // editors keep their property list but show no values.
                bindingSourceChart.DataSource = chart != null ? (object)chart : typeof(ChartDefinition);
                chartPreviewPart.ChartDef = chart;
                editSeriesListControl.SeriesList = chart != null ? chart.Series : null;
                // The series list gets the preview part only together with a chart, and null when
                // there is none.
                editSeriesListControl.ChartPreviewPart = chart != null ? chartPreviewPart : null;
                if (chart != null)
                    chart.Series.ListChanged += Series_ListChanged;
                // Returns at once while there is no scenario; OnConnectScenarioReference later
                // sets Chart again, which calls it once more.
                UpdatePreview();
            }
        }

        private void Series_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Gives the preview its values as the dashboard gives its charts theirs: series not yet in
        /// the scenario's cached results are collected into it, then the values are read from it.
        /// </summary>
        private void UpdatePreview()
        {
            if (chart == null || CurrentScenario == null)
                return;
            editSeriesListControl.OnPreviewUpdating();
            var reportedValues = CurrentScenario.CachedResults.ReportedValues;
            // A series counts as unknown when the cache gives an empty array for its column. For
            // example, with series A cached and series B new, only B is collected.
            var unknownColumns = chart.Series.Where(s => reportedValues[new CachedReportingColumn(s)].Length == 0).ToArray();
            if (unknownColumns.Any())
            {
                var seriesValues = new Dictionary<CachedReportingColumn, string[]>();
                // Only the unknown series are collected, and the results are added to the cache,
                // so the next preview finds them there and skips collecting.
                new AutomaticSeriesValuesCollector(CurrentScenario, unknownColumns, 1, ReschedulingHelper.GetLastScheduledPeriod(CurrentScenario)).GetValues(seriesValues);
                CurrentScenario.CachedResults.AddReportedValues(seriesValues);
            }
            // The cache update leaves a chart with no series alone, so the preview is rebuilt first.
            chartPreviewPart.ResetFromChartDefinition();
            OutputsHelper.UpdateSeriesDefinitionsFromScenarioCache(CurrentScenario, new[] { chartPreviewPart });
            // OnPreviewUpdating and OnPreviewUpdated bracket the whole rebuild, including any
            // collecting.
            editSeriesListControl.OnPreviewUpdated();
        }

        /// <summary>
        /// Keeps the 3D rotation the user gave the preview.
        /// </summary>
        public void CaptureChartRotationMatrix()
        {
            chartPreviewPart.CaptureChartRotationMatrix();
        }

        protected override void OnConnectScenarioReference()
        {
            // Both children get the reference before a default chart is made, so they have it when
            // the Chart setter hands them the series and preview.
            editSeriesListControl.ScenarioReference = ScenarioReference;
            chartPreviewPart.ScenarioReference = ScenarioReference;
            // A new chart (Add chart > custom) is edited here until a caller hands one in.
            if (chart == null)
                Chart = new ChartDefinition();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceChart = new BindingSource(this.components);
            this.panelChart = new PanelControl();
            this.labelTitle = new LabelControl();
            this.textEditTitle = new TextEdit();
            this.radioGroupStyle = new RadioGroup();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.editSeriesListControl = new EditSeriesListControl();
            this.chartPreviewPart = new ChartPart();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceChart)).BeginInit();
            this.panelChart.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSourceChart
            // 
            this.bindingSourceChart.DataSource = typeof(ChartDefinition);
            // 
            // panelChart
            // 
            this.panelChart.Controls.Add(this.labelTitle);
            this.panelChart.Controls.Add(this.textEditTitle);
            this.panelChart.Controls.Add(this.radioGroupStyle);
            this.panelChart.Dock = DockStyle.Top;
            this.panelChart.Name = "panelChart";
            this.panelChart.Size = new System.Drawing.Size(700, 40);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(8, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Title:";
            // 
            // textEditTitle
            // 
            this.textEditTitle.DataBindings.Add(new Binding("EditValue", this.bindingSourceChart, "Title", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditTitle.Location = new System.Drawing.Point(50, 9);
            this.textEditTitle.Name = "textEditTitle";
            this.textEditTitle.Size = new System.Drawing.Size(300, 20);
            // 
            // radioGroupStyle
            // 
            this.radioGroupStyle.DataBindings.Add(new Binding("EditValue", this.bindingSourceChart, "Style", true, DataSourceUpdateMode.OnPropertyChanged));
            this.radioGroupStyle.Location = new System.Drawing.Point(370, 6);
            this.radioGroupStyle.Name = "radioGroupStyle";
            this.radioGroupStyle.Size = new System.Drawing.Size(140, 26);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.editSeriesListControl);
            this.splitContainer.Panel2.Controls.Add(this.chartPreviewPart);
            this.splitContainer.SplitterPosition = 220;
            // 
            // editSeriesListControl
            // 
            this.editSeriesListControl.Dock = DockStyle.Fill;
            this.editSeriesListControl.Name = "editSeriesListControl";
            // 
            // chartPreviewPart
            // 
            this.chartPreviewPart.Dock = DockStyle.Fill;
            this.chartPreviewPart.Name = "chartPreviewPart";
            // 
            // EditChartControl
            // 
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelChart);
            this.Name = "EditChartControl";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceChart)).EndInit();
            this.panelChart.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
