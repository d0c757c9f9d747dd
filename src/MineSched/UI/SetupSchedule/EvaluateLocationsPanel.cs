/*
 * Holds the locations being evaluated, reads their material data from the models in a queued task,
 * and draws the data as three charts and a detail report. Setting the locations discards the data
 * provider, so the views stay empty until RefreshDataForCurrentLocation or
 * RefreshDataFromLocations reads new data. A successful read stores the provider through the task
 * host's UI call and redraws. RefreshCurrentCharts can redraw from the stored provider at any
 * time. When FilterBySequencedObjects is on, it narrows the data to entries tied to the sequenced
 * objects without reading the models again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraTab;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.DataPresentation.Location;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.UI.DX.DataPresentation;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.UI.SetupSchedule
{
    /// <summary>
    /// Evaluates the material in locations: charts of the material classes and a detail report of
    /// the selected locations, read from their geological models. The sequenced objects can limit
    /// the data to the polygons or solids that have been sequenced.
    /// </summary>
    public class EvaluateLocationsPanel : ScenarioAwareControl
    {
        /// <summary>
        /// Both arrays are never null, because both setters replace null with an empty array, so
        /// Any and Select need no null checks.
        /// </summary>
        private LocationDefinition[] selectedLocations = new LocationDefinition[0];
        private SequencedObject[] sequencedObjects = new SequencedObject[0];
        /// <summary>
        /// The data read last for the current locations. Null means nothing has been read yet, or
        /// the locations have changed since the last read.
        /// </summary>
        private LocationDataProvider provider;

        private System.ComponentModel.IContainer components = null;
        private XtraTabControl xtraTabControl;
        private XtraTabPage xtraTabPageCharts;
        private XtraTabPage xtraTabPageReport;
        private ChartDefinitionView chartDefinitionView;
        private ReportDefinitionView reportDefinitionView;

        public EvaluateLocationsPanel()
        {
            InitializeComponent();
            xtraTabPageCharts.Text = Localizer.Format(() => Properties.Resources.EvaluateSection_ChartsTabLabel);
            xtraTabPageReport.Text = Localizer.Format(() => Properties.Resources.EvaluateSection_ReportTabLabel);
            chartDefinitionView.NoChartDataLabelText = Localizer.Format(() => Properties.Resources.EvaluateSection_UpdateChartsView);
            reportDefinitionView.NoReportDataLabelText = Localizer.Format(() => Properties.Resources.EvaluateSection_UpdateReportView);
        }

        /// <summary>
        /// The locations evaluated; setting them drops the data of the locations before.
        /// </summary>
        public LocationDefinition[] SelectedLocations
        {
            get { return selectedLocations; }
            set
            {
                selectedLocations = value ?? new LocationDefinition[0];
                // The old provider's data belongs to the previous locations, so it is dropped
                // here. The views are not redrawn until RefreshCurrentCharts is called.
                provider = null;
            }
        }

        /// <summary>
        /// When set, only the data of the sequenced objects is charted and reported.
        /// </summary>
        public bool FilterBySequencedObjects { get; set; }

        public SequencedObject[] SequencedObjects
        {
            get { return sequencedObjects; }
            set
            {
                sequencedObjects = value ?? new SequencedObject[0];
                // Redraws at once from the stored data, since only the filter input changed and
                // the models need not be read again. FilterBySequencedObjects has no such setter,
                // so a change to it only shows on the next redraw.
                RefreshCurrentCharts();
            }
        }

        public bool CanRefreshCharts
        {
            // The provider check comes first because FilteredDataValues reads provider.DataValues.
            // A filter that keeps no entries also counts as nothing to show, which hides the tab.
            get { return provider != null && FilteredDataValues.Any(); }
        }

        public bool CanRefreshReports
        {
            get { return provider != null && FilteredDataValues.Any(); }
        }

        protected override void OnConnectScenarioReference()
        {
            chartDefinitionView.ScenarioReference = ScenarioReference;
            reportDefinitionView.ScenarioReference = ScenarioReference;
        }

        protected override void OnDisconnectScenario()
        {
            // Clears the locations and drops the data of the scenario being left.
            SelectedLocations = null;
        }

        public void RefreshDataFromLocations(params LocationDefinition[] locations)
        {
            SelectedLocations = locations;
            RefreshDataForCurrentLocation();
        }

        /// <summary>
        /// Reads the data of the selected locations from their models in a task, then shows it.
        /// Locations without a model, or a schedule without named material classes, give no data.
        /// </summary>
        public void RefreshDataForCurrentLocation()
        {
            var locations = selectedLocations;
            // With no scenario, no locations, or locations whose models cannot serve detail data,
            // the old data is dropped and the views are emptied instead of queueing a read.
            if (CurrentScenario == null || !locations.Any() || !locations.CanDetailDataProviderRefresh(CurrentScenario))
            {
                provider = null;
                RefreshCurrentCharts();
                return;
            }

            // The report script reads the locations from the prepared parameters, as Evaluate of the headings does.
            Logic.Scheduling.SchedulingHelper.PrepareParameters(CurrentScenario);
            var newProvider = new LocationDataProvider(CurrentScenario, locations);
            // The read runs as a queued task. If RefreshData returns false, the stored provider is
            // left as it was and the views keep showing the previous data.
            TaskQueue.Add(Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_UpdateHeadingsData), host =>
            {
                if (newProvider.RefreshData(host))
                {
                    // The provider is swapped and the views are redrawn through host.RunOnUI
                    // rather than directly inside the task body.
                    host.RunOnUI(() =>
                    {
                        provider = newProvider;
                        RefreshCurrentCharts();
                    });
                }
            });
            TaskQueue.ProcessAll(Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_UpdateHeadingsData));
        }

        /// <summary>
        /// Rebuilds the charts and the report from the data read last, filtered by the sequenced
        /// objects when asked.
        /// </summary>
        public void RefreshCurrentCharts()
        {
            if (provider != null)
            {
                var allValues = provider.DataValues;
                // The filtered values are swapped in only for the drawing below, and the full set
                // is put back afterwards. A later filter change can therefore still select from
                // everything that was read.
                provider.DataValues = FilteredDataValues;
                // The charts use the summary format and the report uses the detail format of the
                // same provider, so the format is switched between the two calls.
                provider.DataFormat = SummaryDataFormat.Summary;
                chartDefinitionView.RefreshCharts(GetChartDefinitions(provider));
                provider.DataFormat = SummaryDataFormat.Detail;
                reportDefinitionView.RefreshView(provider, new LocationDetailReportDefinition(selectedLocations));
                provider.DataValues = allValues;
            }
            else
            {
                // An empty chart list and a null report clear both views.
                chartDefinitionView.RefreshCharts(new ChartDefinition[0]);
                reportDefinitionView.RefreshView(null, null);
            }
            UpdateDockPanelTabVisibility();
        }

        /// <summary>
        /// The data read last; with the filter on, only the entries whose key names a sequenced
        /// object of the selected locations.
        /// </summary>
        private IDictionary<string, SummaryData> FilteredDataValues
        {
            get
            {
                var values = provider.DataValues;
                if (!FilterBySequencedObjects)
                {
                    return values;
                }
                // Names are compared case-insensitively, so a sequenced object named Pit1 keeps an
                // entry whose key splits into a part PIT1. An entry is kept when any one of its
                // key parts matches.
                var names = new HashSet<string>(sequencedObjects.Select(o => o.Name), StringComparer.OrdinalIgnoreCase);
                // ToDictionary builds a new dictionary, so the filter leaves the provider's own
                // values untouched.
                return values.Where(kv => SummaryDataProvider.SplitGroupingKey(kv.Key).Any(names.Contains))
                             .ToDictionary(kv => kv.Key, kv => kv.Value);
            }
        }

        private IEnumerable<ChartDefinition> GetChartDefinitions(SummaryDataProvider dataProvider)
        {
            IDictionary<string, SummaryData> dataValues = dataProvider.DataValues;
            var allClasses = DataPresentationHelper.GetChartingMaterials(CurrentSchedule, dataValues);
            // Yields one chart each for length, mass and volume, titled by the quantity's name and
            // built over all charting material classes. The method is an iterator, so nothing is
            // computed until the result is enumerated.
            foreach (var value in new[] { CommonGenericValues.Length, CommonGenericValues.Mass, CommonGenericValues.Volume })
            {
                string title = value.ToString();
                yield return new ChartDefinition(title, Localizer.Format(() => Properties.Resources.MaterialCode), title, ChartDefinition.ChartType.Mandatory, 3,
                    LocationHelper.GetDataForAllMaterialClasses(dataValues, value, allClasses));
            }
        }

        /// <summary>
        /// Shows the charts and report tabs only when they have data.
        /// </summary>
        public void UpdateDockPanelTabVisibility()
        {
            xtraTabPageCharts.PageVisible = CanRefreshCharts;
            xtraTabPageReport.PageVisible = CanRefreshReports;
        }

        public object[] SaveXml()
        {
            // These two elements become the content of the dockinglayout element that the evaluate
            // step writes, and LoadXml reads the same names back.
            return new object[]
            {
                new XElement("charts", chartDefinitionView.SaveXml()),
                new XElement("selectedtab", xtraTabControl.SelectedTabPageIndex)
            };
        }

        public void LoadXml(XElement x)
        {
            // When no layout is stored, the defaults stay in place.
            if (x == null)
            {
                return;
            }
            if (x.Element("charts") != null)
            {
                chartDefinitionView.LoadXml(x.Element("charts"));
            }
            int index;
            // A missing, non-numeric or too large tab index is ignored and the current tab stays
            // selected.
            if (x.Element("selectedtab") != null && int.TryParse(x.Element("selectedtab").Value, out index) && index < xtraTabControl.TabPages.Count)
            {
                xtraTabControl.SelectedTabPageIndex = index;
            }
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
            this.xtraTabControl = new XtraTabControl();
            this.xtraTabPageCharts = new XtraTabPage();
            this.xtraTabPageReport = new XtraTabPage();
            this.chartDefinitionView = new ChartDefinitionView();
            this.reportDefinitionView = new ReportDefinitionView();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = DockStyle.Fill;
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.TabPages.AddRange(new XtraTabPage[] { this.xtraTabPageCharts, this.xtraTabPageReport });
            // 
            // xtraTabPageCharts
            // 
            this.xtraTabPageCharts.Controls.Add(this.chartDefinitionView);
            this.xtraTabPageCharts.Name = "xtraTabPageCharts";
            // 
            // xtraTabPageReport
            // 
            this.xtraTabPageReport.Controls.Add(this.reportDefinitionView);
            this.xtraTabPageReport.Name = "xtraTabPageReport";
            // 
            // chartDefinitionView
            // 
            this.chartDefinitionView.Dock = DockStyle.Fill;
            this.chartDefinitionView.Name = "chartDefinitionView";
            // 
            // reportDefinitionView
            // 
            this.reportDefinitionView.Dock = DockStyle.Fill;
            this.reportDefinitionView.Name = "reportDefinitionView";
            // 
            // EvaluateLocationsPanel
            // 
            this.Controls.Add(this.xtraTabControl);
            this.Name = "EvaluateLocationsPanel";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
