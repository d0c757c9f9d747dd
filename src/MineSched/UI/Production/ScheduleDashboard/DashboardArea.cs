/*
 * Hosts the scenario's dashboard, a docking panel of chart, report, Gantt and visualisation parts,
 * and keeps it in step with the current scenario. Connecting rebuilds the dock panel from the
 * layout XML in the scenario's DashboardSettings, and GetContentFromPersistString turns each saved
 * persist string back into a part. SaveLayout writes the dock arrangement, the chart and custom
 * report definitions and the print settings back into those settings on workflow changes, scenario
 * saves and edits. Parts with series definitions get their data through UpdateDashboardParts,
 * which computes only the columns missing from the scenario's cached reported values and then
 * pushes the cached values into the parts. The shared context menu records the part it opened over
 * in PartForContextMenu, and its click handlers act on that part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using DevExpress.XtraBars;
using MineSched.GanttChartConverter.ResultsImpl;
using MineSched.Logic;
using MineSched.Logic.Haulage;
using MineSched.Logic.Outputs;
using MineSched.Logic.Outputs.SeriesCollectors;
using MineSched.Logic.Scheduling;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.Model.IO;
using MineSched.Model.Results;
using MineSched.UI.ErrorHandling;
using MineSched.UI.ImportExport;
using MineSched.UI.Printing;
using MineSched.UI.Production.ScheduleDashboard.Parts;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.WinForms;
using WeifenLuo.WinFormsUI.Docking;
using MineSched.UI.DX;
using MineSched.Reflection;
using MineSched.UI.Core;
using MineSched.WinForms.TimeSlider;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI.Production.ScheduleDashboard
{
    public partial class DashboardArea : ScenarioAwareControl
    {
        /// <summary>
        /// Chooses whether a newly created part computes its missing series values at once (Update)
        /// or waits for a later batch update or for values already held in the cache (DontUpdate).
        /// </summary>
        private enum DataUpdateOptions
        {
            Update,
            DontUpdate
        }

        /// <summary>
        /// A report definition made from a chart definition. It keeps that chart so that converting
        /// back can restore the chart's own settings.
        /// </summary>
        private class ConvertedReport : DashboardReport
        {
            public ConvertedReport( ChartDefinition chart )
            {
                SourceChart = chart;

                // A chart that was itself converted from a report still holds that report. Its
                // settings are copied back, and its series are cleared so the chart's series
                // replace them rather than being added twice.
                var convertedChart = SourceChart as ConvertedChart;

                var oldReport = convertedChart != null ? convertedChart.SourceReport : null;
                if ( oldReport != null )
                {
                    AssignFrom( oldReport );
                    Series.Clear();
                }

                // Title and series always come from the chart, so edits made while the part was a
                // chart survive the round trip report, then chart, then report.
                Title = SourceChart.Title;
                Series.AddRange( SourceChart.Series );
            }

            /// <summary>
            /// Read by ConvertedChart when this report is converted back into a chart.
            /// </summary>
            public ChartDefinition SourceChart { get; private set; }
        }


        /// <summary>
        /// The mirror of ConvertedReport: a chart definition made from a dashboard report that
        /// remembers that report.
        /// </summary>
        private class ConvertedChart : ChartDefinition
        {
            public ConvertedChart( DashboardReport report )
            {
                SourceReport = report;

                var convertedReport = SourceReport as ConvertedReport;

                // If the report came from a chart, that chart's settings are restored first and
                // its series cleared, so the report's current series are the only ones kept.
                var oldChart = convertedReport != null ? convertedReport.SourceChart : null;
                if ( oldChart != null )
                {
                    AssignFrom( oldChart );
                    Series.Clear();
                }

                Title = SourceReport.Title;
                Series.AddRange( SourceReport.Series );
            }

            /// <summary>
            /// Read by ConvertedReport when this chart is converted back into a report.
            /// </summary>
            public DashboardReport SourceReport { get; private set; }
        }

        /// <summary>
        /// One settings object is shared by every print action. It is restored from and saved into
        /// the dashboard settings alongside the layout.
        /// </summary>
        MineSched.UI.Printing.PrintingSettings printerSettings;
        /// <summary>
        /// Reset on every connect, so ConfirmPrinterSettings shows its dialog the first time
        /// printing is used for each scenario.
        /// </summary>
        private bool haveShownPrinterSettings;
        /// <summary>
        /// Exists only while a scenario is connected. It is created in OnConnectScenario and
        /// disposed and nulled in OnDisconnectScenario, and resultsPeriodRange_ResultsRangeChanged
        /// checks it for null.
        /// </summary>
        private TimedEventBuffer<EventArgs> resultsPeriodRangeEventsBuffer;
        /// <summary>
        /// True only while LoadLayout deserializes parts. UpdateDashboardParts returns at once
        /// while it is set, so parts created during the load do not each trigger a data update.
        /// </summary>
        private bool _LoadingLayout;
        /// <summary>
        /// Set in partContextMenu_Opening and cleared when the menu is cancelled. The menu's click
        /// handlers act on this part.
        /// </summary>
        private DashboardPart PartForContextMenu;

        public DashboardArea()
        {
            InitializeComponent();

            // layoutControl1 holds the label shown when the dashboard is empty. UpdateView toggles
            // it against the dock panel.
            layoutControl1.Dock = DockStyle.Fill;

            // The calling assembly's version string is carried into the print settings.
            ProductInfo info = ProductInfo.FromCallingAssembly();

            printerSettings = new PrintingSettings();
            printerSettings.ProductVersionString = info.VersionString;

            // The handler supplies this control's customisation component only for context menus
            // opened over this dashboard's own parts.
            RuntimeResourceComponent.OnFindCustomisationComponent += RunTimeCustomisationComponent_OnFindCustomisationComponent;
        }

        private IDashboardResultsPeriodRange resultsPeriodRange;

        [ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
        public IDashboardResultsPeriodRange ResultsPeriodRange {
            get { return resultsPeriodRange; }
            set
            {
                if ( resultsPeriodRange != null )
                {
                    resultsPeriodRange.ResultsRangeChanged -= resultsPeriodRange_ResultsRangeChanged;
                }
                resultsPeriodRange = value;
                if ( resultsPeriodRange != null )
                {
                    resultsPeriodRange.ResultsRangeChanged += resultsPeriodRange_ResultsRangeChanged;
                }
            }
        }

		/// <summary>
		/// Order matters here: the layout is loaded and the view refreshed before the range buffer
		/// exists. Range changes raised before then are dropped, because the handler ignores them
		/// while the buffer is null.
		/// </summary>
		protected override void OnConnectScenario()
		{
			LoadLayout(CurrentScenario.DashboardSettings);
			haveShownPrinterSettings = false;
			UpdateView();
			// Range-change events pass through this buffer. Only its Fire event writes the range
			// into the dashboard settings.
			resultsPeriodRangeEventsBuffer = new TimedEventBuffer<EventArgs>(200);
			resultsPeriodRangeEventsBuffer.Fire += ResultsPeriodRangeEventsBuffer_Fire;
		}

		/// <summary>
		/// Visualisation work is stopped first, and the buffer is torn down so no range write
		/// reaches the scenario that is leaving. An empty layout then replaces the dock panel,
		/// which drops the old parts and brings back the empty-dashboard label.
		/// </summary>
		protected override void OnDisconnectScenario()
		{
			StopVisualiation();
			resultsPeriodRangeEventsBuffer.Fire -= ResultsPeriodRangeEventsBuffer_Fire;
			resultsPeriodRangeEventsBuffer.Dispose();
			resultsPeriodRangeEventsBuffer = null;

			// Load an empty layout
			LoadLayout(new DashboardSettings());
			UpdateView();
		}

        /// <summary>
        /// Asks every visualisation part on the dashboard to stop creating results. It is called
        /// before the scenario is disconnected.
        /// </summary>
        internal void StopVisualiation()
        {
            foreach ( var visPart in GetPartsOfType<VisualisationPart>() )
            {
                visPart.StopResultsCreation();
            }
        }

        /// <summary>
        /// Answers only when the sender is a ContextMenuStrip whose SourceControl is one of this
        /// dashboard's parts. Otherwise e is left untouched.
        /// </summary>
        private void RunTimeCustomisationComponent_OnFindCustomisationComponent( object sender, RuntimeResourceComponent.FindCustomisationComponentEventArgs e )
        {
            if ( sender is ContextMenuStrip )
            {
                var part = ( ( sender as ContextMenuStrip ).SourceControl as DashboardPart );
                if ( part != null && GetPartsOfType<DashboardPart>().Contains( part ) )
                {
                    e.RuntimeComponent = runTimeCustomisationComponent1;
                }
            }
        }

        protected override void OnWorkflowChanging(WorkflowStateChangingArgs e)
        {
            base.OnWorkflowChanging(e);
        }

        /// <summary>
        /// The layout is saved on every workflow change. Colours and values are refreshed only when
        /// the new section is CreateSchedule.
        /// </summary>
        protected override void OnWorkflowChanged()
        {
            SaveLayout(CurrentScenario.DashboardSettings);

            // Load series colours in case they've changed
            if (this.CurrentSection == WorkflowSections.CreateSchedule)
            {
                // chartParts is a lazy query, so it is run twice, for the colour refresh and for
                // the cache update, and each run reads the current dock contents.
                var chartParts =
                    from item in dockPanel1.Contents.OfType<DockableContent>()
                    where item.Content is ChartPart 
                    select item.Content as ChartPart;

                foreach (var part in chartParts)
                {
                    part.RefreshSeriesColours();
                }

                OutputsHelper.UpdateSeriesDefinitionsFromScenarioCache(CurrentScenario, chartParts.Cast<IHasSeriesDefinitions>());
            }
        }

        /// <summary>
        /// The dock panel is replaced rather than cleared: the old panel is disposed, and a fresh
        /// one gets the look and feel, the content handlers, fill docking and a place at the front
        /// of the z-order above layoutControl1.
        /// </summary>
        private void LoadLayout(DashboardSettings dash)
        {
            dockPanel1.Dispose();
            dockPanel1 = new DockPanel();
            WeifenLuoDockingHelper.SetMineSchedLookAndFeel(dockPanel1);
            dockPanel1.ContentAdded += dockPanel1_ContentAdded;
            dockPanel1.ContentRemoved += dockPanel1_ContentRemoved;
            dockPanel1.DocumentStyle = DocumentStyle.DockingWindow;
            dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(dockPanel1);
            dockPanel1.BringToFront();

            // The flag holds back per-part updates while the persist-string callback creates
            // parts. A single UpdateAllChartData runs after it is cleared.
            _LoadingLayout = true;
            DeserializeDockContent deserializeContentCallback = null;
	        // SaveLayout stores the XML without its declaration line. Here a UTF-16 declaration
	        // with a byte-order mark is prefixed again, and the text is encoded as UTF-16 bytes
	        // for LoadFromXml. A null or empty layout leaves the new panel empty.
	        if (!string.IsNullOrEmpty(dash.DashboardLayoutXML))
	        {
		        var e = new UnicodeEncoding();
		        string xmlheader = "\uFEFF<?xml version=\"1.0\" encoding=\"utf-16\"?>";
		        string complexstring = xmlheader + Environment.NewLine + dash.DashboardLayoutXML;
		        using (var m = new MemoryStream(e.GetBytes(complexstring)))
		        {
			        // Each persist string is resolved against this same DashboardSettings, so an
			        // index such as the 3 in "chart,3" refers to dash.Charts[3].
			        dockPanel1.LoadFromXml(m, deserializeContentCallback ?? (deserializeContentCallback = str => GetContentFromPersistString(str, dash)));
		        }
	        }

	        // Print settings are restored only when present. Otherwise the current printerSettings
	        // are kept.
	        if (dash.DashboardPrintSettingsXML != null)
            {
                printerSettings.AssignFromPersistInfoXML(dash.DashboardPrintSettingsXML);
            }
            // The flag is cleared before UpdateAllChartData, so that call gathers the uncached
            // columns of every loaded part into a single update.
            _LoadingLayout = false;

            UpdateAllChartData();
            UpdateView();
        }

        /// <summary>
        /// Rebuilds the settings from the live dock contents. The chart and report lists are
        /// cleared and refilled in dock-content order, and GetContentFromPersistString later looks
        /// charts and custom reports up by their index in these lists.
        /// </summary>
        private void SaveLayout( DashboardSettings dash )
        {
            dash.Charts.Clear();
            dash.Reports.Clear();

            foreach ( var dockable in dockPanel1.Contents.OfType<DockableContent>() )
            {
                // A chart's whole definition is stored in the settings.
                if ( dockable.Content is ChartPart )
                {
                    var part = (ChartPart)dockable.Content;
                    dash.Charts.Add( part.ChartDef );
                }
                else if ( dockable.Content is MovementReportPart ||
                        dockable.Content is ProductionDetailedResourcesReportPart ||
                        dockable.Content is ProductionSummaryResourcesReportPart ||
                        dockable.Content is DevelopmentSummaryReportPart ||
                        dockable.Content is DevelopmentDetailedReportPart )
                {
                    // only part of 'known' report types
                }

                else if ( dockable.Content is CustomReportPart )
                {
                    var part = (CustomReportPart)dockable.Content;
                    dash.Reports.Add( part.Report );
                }
                else if ( dockable.Content is GanttPart ||
                    dockable.Content is VisualisationPart )
                {
                    // These parts do not need saving
                }
                else
                {
                    // Any part type not listed here throws. A new part type therefore also needs
                    // handling here, in GetContentFromPersistString and in ClonePart.
                    throw new Exception( "Unknown dashboard part" );
                }
            }

            using ( var m = new MemoryStream() )
            {
                if ( CurrentScenario.Version == ScenarioVersion.V60 )
                {
                    // The layout is written as UTF-16 into memory and decoded below with the same
                    // encoding.
                    dockPanel1.SaveAsXml( m, Encoding.Unicode );
                }
                else
                {
                    dockPanel1.SaveAsXml( m, Encoding.Unicode );
                }

                var e = new UnicodeEncoding();
                var strippedXml = new StringReader( e.GetString( m.ToArray() ) );

                // We don't need the first line, otherwise adding it again results in a string like "<?xml version=\"1.0\" encoding=\"utf-16\"?><?xml version=\"1.0\" encoding=\"utf-16\"?><DockPanel>..."
                strippedXml.ReadLine();

                // Assign the string to our scenario
                dash.DashboardLayoutXML = strippedXml.ReadToEnd();
            }

            // Wrapped in a PrinterSettings element. LoadLayout passes it back to
            // AssignFromPersistInfoXML.
            dash.DashboardPrintSettingsXML = new XElement( "PrinterSettings", printerSettings.GetPersistInfoXML() );
        }

        /// <summary>
        /// Turns one saved persist string into a dock content. The string is split at the first
        /// comma only, so the text after it may itself contain commas. For example, "chart,2"
        /// creates a part for dash.Charts[2] without a data update, and "gantt" on its own creates
        /// an empty GanttPart. An unknown key, an out-of-range index or a parse error such as
        /// "chart,x" leaves part null, and the method returns null for that item.
        /// </summary>
        private IDockContent GetContentFromPersistString( string persistString, DashboardSettings dash )
        {
            DashboardPart part = null;
            // Persisted settings are applied through this delegate only after
            // CreateDockableContent has set the part's ScenarioReference and context menu.
            Action activate = delegate { };
            try
            {
                var elems = persistString.Split( new char[] { ',' }, 2 );
		        if (elems.Length >= 1)
		        {
		            // Chart and custom report entries need an index. Without one, part stays null.
		            if (elems[0] == "chart" && elems.Length == 2)
		            {
		                // A non-numeric index throws here and is caught below, so the item is
		                // skipped.
		                var i = int.Parse(elems[1]);
		                if (i >= 0 && i < dash.Charts.Count)
		                {
		                    // Don't update data now, we should get it from the cache
		                    part = CreateChartPart(dash.Charts[i], DataUpdateOptions.DontUpdate);
		                }
		            }
		            else if (elems[0] == "customreport" && elems.Length == 2)
		            {
		                var i = int.Parse(elems[1]);
		                if (i >= 0 && i < dash.Reports.Count)
		                {
		                    // Don't update data now, we should get it from the cache
		                    part = CreateCustomReportPart(dash.Reports[i], DataUpdateOptions.DontUpdate);
		                }
		            }
		            else if (elems[0] == "gantt")
		            {
		                var chart = new GanttPart();
		                part = chart;

		                if (elems.Length == 2)
		                {
		                    activate = delegate { chart.SetFromPersistData(elems[1]); };
		                }
		            }
		            else if (elems[0] == "material_movement")
		            {
		                var report = new MovementReportPart();
		                if (elems.Length == 2)
		                {
		                    activate = delegate { report.GridSettingsString = (elems[1]); };
		                }
		                part = report;
		            }
		            else if (elems[0] == "production_detailed" || elems[0] == "block_sequence")
		            {
		                var report = new ProductionDetailedResourcesReportPart();
		                if (elems.Length == 2)
		                {
		                    activate = delegate { report.GridSettingsString = (elems[1]); };
		                }
		                part = report;
		            }
		            else if (elems[0] == "production_summary" || elems[0] == "block_sequence_summary")
		            {
		                var report = new ProductionSummaryResourcesReportPart();
		                if (elems.Length == 2)
		                {
		                    activate = delegate { report.GridSettingsString = (elems[1]); };
		                }
		                part = report;
		            }
		            else if (elems[0] == "development_summary" || elems[0] == "development_summary_resources")
		            {
		                var report = new DevelopmentSummaryReportPart();
		                if (elems.Length == 2)
		                {
		                    activate = delegate { report.GridSettingsString = (elems[1]); };
		                }
		                part = report;
		            }
		            else if (elems[0] == "development_detailed")
		            {
		                var report = new DevelopmentDetailedReportPart();
		                if (elems.Length == 2)
		                {
		                    activate = delegate { report.GridSettingsString = (elems[1]); };
		                }
		                part = report;
		            }
		            else if (elems[0] == "animation_canvas")
		            {
		                // A visualisation part has no persisted state to restore.
		                part = new VisualisationPart();
		                activate = delegate { };
		            }
		        }
	        }
	        catch (Exception)
	        {
	            // Some part of the layout is bad; ignore this control
	        }
	        // Only a recognised part is wrapped, and then its settings are applied.
	        if (part != null)
	        {
		        var content = CreateDockableContent (part);
		        activate ();
		        return content;
	        }
	        return null;
        }

        private void butCustomise_ItemClick( object sender, ItemClickEventArgs e )
        {
            UpdateView();
        }

        /// <summary>
        /// Recomputes everything that depends on what the dock panel holds. It runs after every
        /// add, remove, load and placement.
        /// </summary>
        private void UpdateView()
        {
            // End-user docking is switched off when Win32Helper reports running on Mono.
            dockPanel1.AllowEndUserDocking = !Win32Helper.IsRunningOnMono;

            // Controls are present if there are some contained in the dock panel, else we view our friendly label
            this.layoutControl1.Visible = dockPanel1.Contents.Count == 0;
            this.dockPanel1.Visible = dockPanel1.Contents.Count > 0;

            // can only run ReportBuilder if we have something to report
            this.barButtonItemPrintPreview.Enabled = dockPanel1.Contents.Count != 0;

            // Offer saving the animation only when there is one, and showing it only when there is none
            bool enableAnimations = this.GetPartsOfType<VisualisationPart>().Any();
            barButtonSaveAnimation.Visibility = enableAnimations ? BarItemVisibility.Always : BarItemVisibility.Never;
            butShowAnimations.Visibility = enableAnimations ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        /// <summary>
        /// A null control yields null. CreateAndShowDockableContent checks for this, so a chart the
        /// user declined in CreateChartButCheckWithUser is simply not added.
        /// </summary>
        private DockableContent CreateDockableContent( DashboardPart control, Func<string> getPersistString )
        {
            if (control == null)
                return null;

            control.ScenarioReference = ScenarioReference;
            // Every part shares the one context menu. Its Opening handler works out which part it
            // is for.
            control.ContextMenuStrip = partContextMenu;

            var content = new DockableContent(control, getPersistString);
            // The close button is hidden, so parts are removed only through the context menu's
            // confirmed Remove.
            content.CloseButton = false;

            return content;
        }

        /// <summary>
        /// A lazy iterator: it yields clipboard charts, then dashboard reports, then older custom
        /// reports converted into dashboard reports. The clipboard is read only when a caller
        /// enumerates it.
        /// </summary>
        private IEnumerable<DashboardPart> CreatePartsFromData(IDataObject data, DataUpdateOptions updateOptions)
        {
            var charts = ClipboardHelper.GetCharts(data, CurrentSchedule);
            foreach (var item in charts)
            {
                yield return CreateChartPart(item, updateOptions);
            }

            var reports = ClipboardHelper.GetDashboardReports(data, CurrentSchedule);
            foreach (var item in reports)
            {
                yield return CreateCustomReportPart(item, updateOptions);
            }


            // old custom reports are converted into dashboard reports
            var customReports = ClipboardHelper.GetCustomReportsAsDashboardReports(data, CurrentSchedule);
            foreach (var item in customReports)
            {
                yield return CreateCustomReportPart(item, updateOptions);
            }

            yield break;
        }

        /// <summary>
        /// Subscribing to SeriesDefinitionsChanged means later edits to the series trigger
        /// part_UpdateChart. With Update, missing values are fetched at once, except during a
        /// layout load, when UpdateDashboardParts returns early.
        /// </summary>
        private ChartPart CreateChartPart(ChartDefinition chartDef, DataUpdateOptions update)
        {
            var chart = new ChartPart();

            chart.ScenarioReference = ScenarioReference;
            chart.ChartDef = chartDef;
            chart.SeriesDefinitionsChanged += part_UpdateChart;

            if (update == DataUpdateOptions.Update)
                UpdateDashboardParts(chart);
            return chart;
        }

        /// <summary>
        /// Same pattern as CreateChartPart, for custom reports. Series edits route to
        /// part_UpdateReport.
        /// </summary>
        private CustomReportPart CreateCustomReportPart(DashboardReport report, DataUpdateOptions update)
        {
            var reportPart = new CustomReportPart();

            reportPart.ScenarioReference = ScenarioReference;
            reportPart.Report = report;
            reportPart.SeriesDefinitionsChanged += part_UpdateReport;

			if (update == DataUpdateOptions.Update)
                UpdateDashboardParts(reportPart);
            return reportPart;
        }

        private void devCanvas_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void part_UpdateChart(object sender, EventArgs e)
        {
            UpdateDashboardParts( (ChartPart)sender );
        }

        /// <summary>
        /// Holding Ctrl and Alt forces recomputation of every column of these parts, not just the
        /// uncached ones.
        /// </summary>
        private void UpdateDashboardParts(params IHasSeriesDefinitions[] parts)
        {
            UpdateDashboardParts(parts.AsEnumerable(), ShouldForceUpdate);
        }

        /// <summary>
        /// Flattens the series of all given parts in order. Parts that share a series contribute it
        /// more than once.
        /// </summary>
        private IEnumerable<SeriesDefinition> GetColumns(IEnumerable<IHasSeriesDefinitions> chartParts)
        {
            return chartParts.SelectMany(p => p.SeriesDefinitions, (p, s) => s);
        }

        /// <summary>
        /// Gets list of columns that are not already cached
        /// </summary>
        public SeriesDefinition[] GetUncachedColumns(IEnumerable<IHasSeriesDefinitions> chartParts)
        {
            return GetUncachedColumns(GetColumns(chartParts));
        }

        /// <summary>
        /// A column counts as uncached when the scenario's reported-values cache returns an empty
        /// array for its CachedReportingColumn key.
        /// </summary>
        public SeriesDefinition[] GetUncachedColumns(IEnumerable<SeriesDefinition> allColumns)
        {
            CachedResultValues reportedValues = CurrentScenario.CachedResults.ReportedValues;

            var unknownColumns = (from c in allColumns
                                  let cachedColumn = new CachedReportingColumn(c)
                                  where reportedValues[cachedColumn].Length == 0
                                  select c).ToArray();
            return unknownColumns.ToArray();
        }

	    /// <summary>
	    /// Recomputes every series of every part over the period range from minPeriod to maxPeriod
	    /// through a ResultsAggregator, and replaces the cache with SetReportedValues. It does not
	    /// push values into the parts; ForceRefreshLocal does that.
	    /// </summary>
	    public void ForceCacheRefreshLocal(int minPeriod, int maxPeriod)
	    {
		    IEnumerable<IHasSeriesDefinitions> chartParts = GetPartsOfType<IHasSeriesDefinitions>();

		    // Entries that are not SeriesDefinition instances are dropped by the as-cast and null
		    // filter.
		    var seriesDefs = from p in GetColumns(chartParts)
						let s = p as SeriesDefinition
		                where s != null select s;

		    var allColumns = seriesDefs.ToArray();

            var collector = new DotNetSeriesValuesCollector(CurrentScenario, allColumns, new ResultsAggregator(CurrentScenario, minPeriod, maxPeriod ));

            var seriesValues = new Dictionary<CachedReportingColumn, string[]>();
            collector.GetValues(seriesValues);

            CurrentScenario.CachedResults.SetReportedValues(seriesValues);
        }

	    /// <summary>
	    /// Computes nothing. It only copies values already in the cache into every part that has
	    /// series definitions.
	    /// </summary>
	    public void ForceRefreshLocal()
	    {
		    IEnumerable<IHasSeriesDefinitions> chartParts = GetPartsOfType<IHasSeriesDefinitions>();

			OutputsHelper.UpdateSeriesDefinitionsFromScenarioCache(CurrentScenario, chartParts);
	    }

        /// <summary>
        /// Returns early during a layout load or when there are no parts. It computes the needed
        /// columns in a queued task, then always copies cached values into the parts, even when
        /// nothing had to be computed.
        /// </summary>
        private void UpdateDashboardParts( IEnumerable<IHasSeriesDefinitions> parts, bool forceUpdate )
        {
            // Don't do updates during the layout load (population)
            if ( _LoadingLayout )
                return;
            if ( !parts.Any() )
                return;
            try
            {
                // Forcing takes every column, duplicates included. Otherwise only columns whose
                // cache entry is empty are taken.
                var unknownColumns = forceUpdate ? GetColumns(parts).ToArray() : GetUncachedColumns( parts );

                if ( unknownColumns.Any() )
                {
                    // The work runs through the TaskQueue, and ProcessAll runs it before the parts
                    // are refreshed below, so the refresh sees the new values.
                    TaskQueue.Add(
                        Localizer.Format( () => Properties.Resources.Dashboard_Updating_Chart ), delegate( ITaskHost host ) { UpdateSeriesValues( unknownColumns ); } );
                    TaskQueue.ProcessAll( Localizer.Format( () => Properties.Resources.Dashboard_Updating ) );
                }
                OutputsHelper.UpdateSeriesDefinitionsFromScenarioCache( CurrentScenario, parts );
            }
            catch ( Exception ex )
            {
                // Walks the InnerException chain looking for an IOException. If one is wrapped two
                // levels deep, for example, its message is the one shown.
                Exception fileEx = ex;
                while ( !( fileEx is IOException ) && fileEx.InnerException != null )
                {
                    fileEx = fileEx.InnerException;
                }
                // File problems get a plain dialog. Any other failure goes to the error handler
                // with a log built for the current scenario.
                if ( fileEx is IOException )
                {
                    VistaDialog.ShowFromXML( () => Properties.DialogResources.TaskProcessing_Error, "Updating dashboard", fileEx.Message );
                }
                else
                {
                    using ( ErrorLogBuilder builder = new ErrorLogBuilder( CurrentScenario, ex ) )
                    {
                        ErrorHandler.HandleException( builder, ex );
                    }
                }
            }
        }

        /// <summary>
        /// Computes the given columns from period 1 to the last scheduled period. The results are
        /// added to the cache rather than replacing it, so other cached columns stay.
        /// </summary>
        private void UpdateSeriesValues(SeriesDefinition[] unknownColumns)
        {
            var collector = new AutomaticSeriesValuesCollector(CurrentScenario,  unknownColumns, 1, ReschedulingHelper.GetLastScheduledPeriod(CurrentScenario));

            var seriesValues = new Dictionary<CachedReportingColumn, string[]>();
            collector.GetValues( seriesValues );

            CurrentScenario.CachedResults.AddReportedValues(seriesValues);
        }

        private void part_UpdateReport(object sender, EventArgs e)
        {
            UpdateDashboardParts( (CustomReportPart)sender );
        }

        /// <summary>
        /// UpdateDashboardAfterScheduling only fills the cache. This method moves the cached values
        /// into the parts and refreshes the Gantt and visualisation parts.
        /// </summary>
        public void FinishUpdateDashboard()
        {
            OutputsHelper.UpdateSeriesDefinitionsFromScenarioCache( CurrentScenario, GetPartsOfType<IHasSeriesDefinitions>() );
            foreach ( var gantt in this.GetPartsOfType<GanttPart>() )
            {
                gantt.RefreshData();
            }
            UpdateVisualisationIfNeeded();
        }

        public void UpdateDashboardAfterScheduling()
        {
            // Creates the haulage report, if needed, before any columns are computed.
            HaulageHelper.CreateHaulageReportIfNeeded( CurrentScenario, HaulageHelper.ReportTypes.DetailedCsv );

            var allColumns = GetColumns( GetPartsOfType<IHasSeriesDefinitions>() ).ToArray();
            // Uncached columns are computed directly rather than through the TaskQueue, and
            // exceptions go to the caller.
            if ( allColumns.Any() )
            {
                var unknownColumns = GetUncachedColumns( allColumns );

                if ( unknownColumns.Length > 0 )
                {
                    UpdateSeriesValues( unknownColumns );
                }
            }
        }

        private void UpdateVisualisationIfNeeded()
        {
            foreach ( var visPart in GetPartsOfType<VisualisationPart>() )
            {
                visPart.UpdateResultsIfNeeded();
            }
        }

        /// <summary>
        /// True only while both Control and Alt are held. Control alone gives false.
        /// </summary>
        private static bool ShouldForceUpdate
        {
            get { return ( ModifierKeys & ( Keys.Control | Keys.Alt ) ) == ( Keys.Control | Keys.Alt ); }
        }

        /// <summary>
        /// Charts with more than five series first go through ChooseChartSeriesForm: five series
        /// skip the dialog, six show it. Cancelling returns null, and nothing is added.
        /// </summary>
        private ChartPart CreateChartButCheckWithUser(ChartDefinition chartDef)
        {
            bool createChart = true;

            if (chartDef.Series.Count > 5)
            {
                using (var form = new ChooseChartSeriesForm(CurrentScenario, chartDef))
                {
                    createChart = form.ShowDialog() == DialogResult.OK;
                }
            }

            return createChart ? CreateChartPart(chartDef, DataUpdateOptions.Update) : null;
        }

        /// <summary>
        /// Every single add through CreateAndShowDockableContent saves the layout at once.
        /// </summary>
        private void ShowPanelAndSaveLayout(DockContent dockContent, DockPane pane, DockContent previousContent)
        {
            ShowPanel(dockContent, pane, previousContent);
            SaveLayout(CurrentScenario.DashboardSettings);
        }

        /// <summary>
        /// Placement has three cases. With previousContent, the new content goes ahead of it in
        /// previousContent's pane. With only a pane, it is shown in that pane. With neither, the
        /// dock panel places it.
        /// </summary>
        private void ShowPanel(DockContent dockContent, DockPane pane, DockContent previousContent)
        {
            if (previousContent != null)
                dockContent.Show(previousContent.Pane, previousContent);
            else if (pane != null)
                dockContent.Show(pane, null);
            else
                dockContent.Show(dockPanel1);
            dockPanel1.Focus();
            UpdateView();
        }

        private void butUpdateCharts_ItemClick(object sender, ItemClickEventArgs e)
        {
            UpdateAllChartData();
        }

        /// <summary>
        /// Lazy, so the result reflects the dock contents at the moment it is enumerated.
        /// </summary>
        internal IEnumerable<T> GetPartsOfType<T>() where T : class
        {
            foreach (var content in dockPanel1.Contents.OfType<DockableContent>())
            {
                if (content.Content is T)
                {
                    yield return content.Content as T;
                }
            }
        }

        private void UpdateAllChartData()
        {
            using (MSLog.Block("DashboardArea.UpdateAllChartData()"))
            {
                UpdateDashboardParts(this.GetPartsOfType<IHasSeriesDefinitions>(), ShouldForceUpdate);
            }
        }

        /// <summary>
        /// Matches by reference. It returns null for a null content or one that is not in the
        /// panel.
        /// </summary>
        internal DockContent FindDockableContent(object content)
        {
            if (content != null)
            {
                foreach (var dockable in dockPanel1.Contents.OfType<DockableContent>())
                {
                    if (object.ReferenceEquals(dockable.Content, content))
                    {
                        return dockable;
                    }
                }
            }
            return null;
        }

        private DockPane FindDockingPane( object content )
        {
            var dockable = FindDockableContent( content );
            if ( dockable != null )
                return dockable.Pane;
            return null;
        }

        /// <summary>
        /// Returns the content following the given one in its own pane, or null when it is last.
        /// For a pane [A,B,C], B gives C; a copy of B shown ahead of C lands between B and C, while
        /// for C the result is null and ShowPanel falls back to the pane alone.
        /// </summary>
        internal DockContent FindDockableContentAfter(object content)
        {
            if (content != null)
            {
                foreach (var dockable in dockPanel1.Contents.OfType<DockableContent>())
                {
                    if (object.ReferenceEquals(dockable.Content, content))
                    {
                        // We found the previous content; now get the next content
                        var index = dockable.Pane.Contents.IndexOf(dockable);
                        if (index + 1 < dockable.Pane.Contents.Count)
                        {
                            return dockable.Pane.Contents[index + 1] as DockContent;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A chart made in EditChartForm is added directly, without the series-count check.
        /// </summary>
        private void itemAddChartCustom_ItemClick(object sender, ItemClickEventArgs e)
        {
            using ( var form = new EditChartForm( ScenarioReference ) )
            {
                if ( form.ShowDialog( this ) == DialogResult.OK )
                {
                    this.CreateAndShowDockableContent( CreateChartPart( form.Chart, DataUpdateOptions.Update ) );
                }
            }
        }

        private void itemAddChartStockpileBalancesAllQualities_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Preset charts go through the series-count check, so a cancelled choice passes null
            // on and nothing is added.
            this.CreateAndShowDockableContent( CreateChartButCheckWithUser( OutputsHelper.CreateStockpileBalancesChart( CurrentSchedule ) ) );
        }

        private void itemAddChartAddedToProcessesByQuality_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( CreateChartButCheckWithUser( OutputsHelper.CreateAddedToProcessesChart( CurrentSchedule ) ) );
        }

        /// <summary>
        /// Puts the current dock arrangement and part definitions into the scenario before it is
        /// saved.
        /// </summary>
        protected override void OnScenarioSaving()
        {
            base.OnScenarioSaving();

            SaveLayout(CurrentScenario.DashboardSettings);
        }

        private void itemAddChartQualityTargets_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( CreateChartButCheckWithUser( OutputsHelper.CreateQualityTargetsChart( CurrentSchedule ) ) );
        }

        private void itemMaterialMovement_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Report parts of this kind start with no grid settings.
            this.CreateAndShowDockableContent( new MovementReportPart() );
        }

        /// <summary>
        /// Returns the shown content, or null when part was null.
        /// </summary>
        private DockContent CreateAndShowDockableContent( DashboardPart part, DockPane pane, DockContent previousContent )
        {
            var dockable = CreateDockableContent( part );
            if(dockable != null)
            {
                ShowPanelAndSaveLayout( dockable, pane, previousContent );
                return dockable;
            }
            return null;
        }

        private DockContent CreateAndShowDockableContent( DashboardPart part )
        {
            return CreateAndShowDockableContent( part, null, null );
        }

        private void itemProductionDetailed_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( new ProductionDetailedResourcesReportPart() );
        }

        private void itemProductionSummary_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( new ProductionSummaryResourcesReportPart() );
        }

        /// <summary>
        /// The persist string is read through a delegate, so it reflects the part's state at the
        /// time the layout is saved.
        /// </summary>
        private DockableContent CreateDockableContent( DashboardPart part )
        {
            return CreateDockableContent( part, () => part.PersistString );
        }

        private void itemAddChartRemovedFromMining_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( CreateChartButCheckWithUser( OutputsHelper.CreateRemovedFromMiningChart( CurrentSchedule ) ) );
        }

        /// <summary>
        /// Both content events refresh the empty label, the print button and the animation buttons.
        /// </summary>
        private void dockPanel1_ContentAdded( object sender, DockContentEventArgs e )
        {
            UpdateView();
        }

        private void dockPanel1_ContentRemoved( object sender, DockContentEventArgs e )
        {
            UpdateView();
        }

        private void copyDashboardLayoutItem_ItemClick( object sender, ItemClickEventArgs e )
        {
            // The layout is saved first, so the clipboard gets the current arrangement rather than
            // the last saved one.
            SaveLayout(CurrentScenario.DashboardSettings);
            ClipboardHelper.SetDashboard(CurrentScenario.DashboardSettings);
        }

        /// <summary>
        /// Needs a current schedule and a dashboard on the clipboard that ClipboardHelper can read
        /// for that schedule.
        /// </summary>
        private bool CanPasteDashboard()
        {
            return CurrentSchedule != null
                   && ClipboardHelper.GetDashboard( Clipboard.GetDataObject(), CurrentSchedule ) != null;
        }

        private void pasteDashboardLayoutItem_ItemClick( object sender, ItemClickEventArgs e )
        {
            var newDashboard = ClipboardHelper.GetDashboard( Clipboard.GetDataObject(), CurrentSchedule );
            if ( newDashboard != null )
            {
                // The scenario's settings object is replaced, and LoadLayout rebuilds the dock
                // panel from it.
                CurrentScenario.DashboardSettings = newDashboard;

                LoadLayout( CurrentScenario.DashboardSettings );
                UpdateView();
            }
        }

        private void barSubItem1_GetItemData( object sender, EventArgs e )
        {
            // Recomputed whenever the submenu asks for its items, so it reflects the clipboard at
            // that moment.
            pasteDashboardLayoutItem.Enabled = CanPasteDashboard();
        }

        private void itemReportMiningLocations_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Preset reports are created with Update, so their values are computed before they are
            // shown.
            var report = OutputsHelper.CreateRemovedFromMiningReport( CurrentSchedule );

            this.CreateAndShowDockableContent( CreateCustomReportPart( report, DataUpdateOptions.Update ) );
        }

        private void itemReportStockpileBalances_ItemClick( object sender, ItemClickEventArgs e )
        {
            var report = OutputsHelper.CreateStockpileBalancesReport( CurrentSchedule );

            this.CreateAndShowDockableContent( CreateCustomReportPart( report, DataUpdateOptions.Update ) );
        }

        private void itemReportAddedToProcesses_ItemClick( object sender, ItemClickEventArgs e )
        {
            var report = OutputsHelper.CreateAddedToProcessesReport( CurrentSchedule );

            this.CreateAndShowDockableContent( CreateCustomReportPart( report, DataUpdateOptions.Update ) );
        }

        private void itemReportQualityTargets_ItemClick( object sender, ItemClickEventArgs e )
        {
            var report = OutputsHelper.CreateQualityTargetsReport( CurrentSchedule );

            this.CreateAndShowDockableContent( CreateCustomReportPart( report, DataUpdateOptions.Update ) );
        }

        private void itemReportCustom_ItemClick( object sender, ItemClickEventArgs e )
        {
            using ( var form = new EditReportForm( ScenarioReference ) )
            {
                if ( form.ShowDialog( this ) == DialogResult.OK )
                {
                    this.CreateAndShowDockableContent( CreateCustomReportPart( form.Report, DataUpdateOptions.Update ) );
                }
            }
        }

        /// <summary>
        /// Cancels the menu unless it opened over a dashboard part that allows a menu at the mouse
        /// position. Otherwise it records the part and sets each item's availability from the
        /// part's type and abilities.
        /// </summary>
        private void partContextMenu_Opening( object sender, System.ComponentModel.CancelEventArgs e )
        {
            Point mousePos = Control.MousePosition;
            var part = ( ( sender as ContextMenuStrip ).SourceControl as DashboardPart );

            if ( part != null && part.AllowContextMenu && part.AllowContextMenuAtPosition( part.PointToClient( mousePos ) ) )
            {
                PartForContextMenu = part;

                itemConvertToChart.Available = part is CustomReportPart;
                itemConvertToReport.Available = part is ChartPart;
                itemPrint.Available = part is IPrintableUIElementProvider;

                itemPastePlaceholder.Available = !( part is VisualisationPart );
                // Paste is enabled when the clipboard holds any chart, custom report or dashboard
                // report readable for the current schedule.
                itemPastePlaceholder.Enabled =
                    ClipboardHelper.GetCharts( Clipboard.GetDataObject(), CurrentSchedule ).Any()
                    || ClipboardHelper.GetCustomReports( Clipboard.GetDataObject(), CurrentSchedule ).Any()
                    || ClipboardHelper.GetDashboardReports( Clipboard.GetDataObject(), CurrentSchedule ).Any();

                itemCopyImage.Available = part is IScreenshotSource;
                itemCopyImage.Enabled = part.CanCopy;

                itemCreateACopy.Available = !( part is VisualisationPart ) && part.CanDuplicate;

                itemCopyData.Available = !( part is VisualisationPart );
                itemCopyData.Enabled = part.CanCopy;

                itemCustomise.Available = part.CanCustomise;

                ToolStripItem previousItem = null;

                // Hides separators with nothing visible before them or with another separator
                // before them. For example, if Print is hidden, toolStripSeparator3 follows
                // toolStripSeparator2 and is hidden, leaving one separator before Remove.
                foreach ( var currentItem in partContextMenu.Items.OfType<ToolStripItem>() )
                {
                    if ( currentItem is ToolStripSeparator )
                    {
                        currentItem.Available = previousItem != null && !( previousItem is ToolStripSeparator );
                    }

                    if ( currentItem.Available )
                        previousItem = currentItem;
                }

            }
            else
            {
                PartForContextMenu = null;
                e.Cancel = true;
            }
        }

        private void itemCustomise_Click( object sender, EventArgs e )
        {
	        if (PartForContextMenu != null)
	        {
		        PartForContextMenu.Customise();
	        }
        }

        private void itemCreateACopy_Click( object sender, EventArgs e )
        {
            var part = PartForContextMenu;
            if ( part != null )
            {
                ClonePart( part );
            }
        }

        /// <summary>
        /// Puts a copy of the part right after the original in its pane. Charts and custom reports
        /// are cloned and take the original's Values, so no recomputation is needed. Report parts
        /// of the grid type copy their grid settings, and a Gantt part clones itself. Any other
        /// part type yields no copy.
        /// </summary>
        private void ClonePart( DashboardPart part )
        {
	        DashboardPart newpart = null;

            if ( part is ChartPart )
            {
                var chart = ( ChartPart )part;
                // The current rotation is captured into the definition first, so the clone keeps
                // the view as it is on screen.
                chart.CaptureChartRotationMatrix();

                var clonedChart = chart.ChartDef.Clone();

	            var chartCopy = CreateChartPart(clonedChart, DataUpdateOptions.DontUpdate);

                chartCopy.Values = chart.Values;
	            newpart = chartCopy;
            }
            else if ( part is CustomReportPart )
            {
                var report = ( CustomReportPart )part;
                var clonedReport = report.Report.Clone();
	            var reportCopy = CreateCustomReportPart(clonedReport, DataUpdateOptions.DontUpdate);
	            reportCopy.Values = report.Values;
	            newpart = reportCopy;
            }
            else if ( part is MovementReportPart )
            {
                newpart = new MovementReportPart() { GridSettingsString = ( ( CSVReportBasePart )part ).GridSettingsString };
            }
            else if ( part is ProductionDetailedResourcesReportPart )
            {
                newpart = new ProductionDetailedResourcesReportPart() { GridSettingsString = ( ( CSVReportBasePart )part ).GridSettingsString };
            }
            else if ( part is ProductionSummaryResourcesReportPart )
            {
                newpart = new ProductionSummaryResourcesReportPart() { GridSettingsString = ( ( CSVReportBasePart )part ).GridSettingsString };
            }
            else if ( part is DevelopmentSummaryReportPart )
            {
                newpart = new DevelopmentSummaryReportPart() { GridSettingsString = ( ( CSVReportBasePart )part ).GridSettingsString };
            }
            else if ( part is DevelopmentDetailedReportPart )
            {
                newpart = new DevelopmentDetailedReportPart() { GridSettingsString = ( ( CSVReportBasePart )part ).GridSettingsString };
            }
            else if ( part is GanttPart )
            {
                var gantt = ( (GanttPart)part );
                var clone = gantt.Clone();
	            newpart = clone;
            }

	        if (newpart != null)
	        {
		        // The pane and following content are looked up from the original, so the copy sits
		        // next to it. Showing it also saves the layout.
		        CreateAndShowDockableContent(newpart, FindDockingPane(part), FindDockableContentAfter(part));
	        }
        }

        private void itemCopyData_Click( object sender, EventArgs e )
        {
            var part = PartForContextMenu;
            if ( part != null )
            {
                part.CopyToClipboard();
            }
        }

        private void itemCopyImage_Click( object sender, EventArgs e )
        {
            var shotSource = PartForContextMenu as IScreenshotSource;
            if ( shotSource != null )
            {
                shotSource.CopyImageToClipboard();
            }
        }

        /// <summary>
        /// Pasted parts are created without data updates and placed one by one, each positioned
        /// relative to the wrapper shown just before it. The layout is then saved once and missing
        /// values computed in a single pass.
        /// </summary>
        private void itemPastePlaceholder_Click( object sender, EventArgs e )
        {
            var part = PartForContextMenu;
            if ( part != null )
            {
                var parts = CreatePartsFromData( Clipboard.GetDataObject(), DataUpdateOptions.DontUpdate ).ToArray();

                var pane = FindDockingPane( part );
                var previousContent = FindDockableContentAfter( part );
                foreach ( var item in parts )
                {
                    var wrapper = CreateDockableContent( item );
                    ShowPanel( wrapper, pane, previousContent );
                    previousContent = wrapper;
                }

                SaveLayout( CurrentScenario.DashboardSettings );
                UpdateAllChartData();
                UpdateView();
            }
        }

        /// <summary>
        /// Removal needs confirmation. Closing the content raises ContentRemoved, which refreshes
        /// the view.
        /// </summary>
        private void itemRemove_Click( object sender, EventArgs e )
        {
            var dockable = FindDockableContent( PartForContextMenu );
            if ( dockable != null )
            {
                DialogResult result = VistaDialog.ShowFromXML( () => Properties.DialogResources.Dashboard_ConfirmRemoveItem, this.Text );
                if ( result == DialogResult.Yes )
                    dockable.Close();
            }
        }

        /// <summary>
        /// The chart wraps the report in a ConvertedChart, so converting back restores the report's
        /// settings, and it reuses the report's values instead of recomputing them.
        /// </summary>
        private void itemConvertToChart_Click( object sender, EventArgs e )
        {
            var report = PartForContextMenu as CustomReportPart;
            if ( report != null )
            {
                var chartDef = new ConvertedChart( report.Report );

                var reportDef = CreateChartPart( chartDef, DataUpdateOptions.DontUpdate );
                reportDef.Values = report.Values;

                ReplacePart( report, reportDef );
            }
        }

        /// <summary>
        /// Mirror of itemConvertToChart_Click: the chart is wrapped in a ConvertedReport, and the
        /// values move over.
        /// </summary>
        private void itemConvertToReport_Click( object sender, EventArgs e )
        {
            var chart = PartForContextMenu as ChartPart;
            if ( chart != null )
            {
                var reportDef = new ConvertedReport( chart.ChartDef );
                var report = CreateCustomReportPart( reportDef, DataUpdateOptions.DontUpdate );
                report.Values = chart.Values;

                ReplacePart( chart, report );
            }
        }

        /// <summary>
        /// The pane and following content are found before anything changes. The new part is shown
        /// in the old part's place before the old one is closed, then the layout is saved.
        /// </summary>
        private void ReplacePart( DashboardPart oldPart, DashboardPart newPart )
        {
            var pane = FindDockingPane( oldPart );
            var previousContent = FindDockableContentAfter( oldPart );
            var dockable = FindDockableContent( oldPart );

            ShowPanel( CreateDockableContent( newPart ), pane, previousContent );
            dockable.Close();

            SaveLayout( CurrentScenario.DashboardSettings );
            UpdateView();
        }

        private void itemAddGanttChart_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( new GanttPart() );
        }

        /// <summary>
        /// Prints only the part under the context menu, after the settings are confirmed. The
        /// printer is disposed even if the preview fails.
        /// </summary>
        private void itemPrint_Click( object sender, EventArgs e )
        {
            var part = PartForContextMenu;
            if ( part != null )
            {
                if ( ConfirmPrinterSettings( false ) )
                {
                    // The document title is built from the scenario name.
                    printerSettings.Title = String.Format( Localizer.Format( () => Properties.Resources.Dashboard_Print_Preview_Document_Title_Format, CurrentScenario.Name ) );

                    var printer = new DashboardPrinter( printerSettings );
                    try
                    {
                        printer.Add( part );
                        printer.ShowPrintPreview( TaskQueue, Localizer.Format( () => Properties.Resources.Dashboard_Print_Preview_One_Item_Format, part.Caption ) );
                    }
                    finally
                    {
                        if ( printer != null )
                            printer.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Adds every part in dock-content order to one preview. UpdateView enables this button
        /// only when the panel has contents.
        /// </summary>
        private void barButtonItemPrintPreview_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ConfirmPrinterSettings( false ) )
            {
                printerSettings.Title = String.Format( Localizer.Format( () => Properties.Resources.Dashboard_Print_Preview_Document_Title_Format, CurrentScenario.Name ) );

                var printer = new DashboardPrinter( printerSettings );
                try
                {
                    foreach ( var dockable in dockPanel1.Contents.OfType<DockableContent>() )
                    {
                        var part = dockable.Content;
                        if ( part != null )
                        {
                            printer.Add( part );
                        }
                    }

                    printer.ShowPrintPreview( TaskQueue, Localizer.Format( () => Properties.Resources.Dashboard_Create_Print_Preview ) );
                }
                finally
                {
                    if ( printer != null )
                        printer.Dispose();
                }
            }
        }

        private void barButtonItemPrintSettings_ItemClick( object sender, ItemClickEventArgs e )
        {
            ConfirmPrinterSettings( true );
        }

        /// <summary>
        /// Shows the settings dialog when forced, when the settings ask for it every time, or on
        /// first use since connecting. OK copies the dialog's settings in; cancel returns false and
        /// leaves them unchanged, so the caller skips printing.
        /// </summary>
        private bool ConfirmPrinterSettings( bool force )
        {
            bool printerSettingsConfirmed = true;
            if ( force || printerSettings.AlwaysShowPrintSettings || !haveShownPrinterSettings )
            {
                using ( DashboardPrintSettingsForm confirmSettings = new DashboardPrintSettingsForm( printerSettings ) )
                {
                    if ( confirmSettings.ShowDialog() == DialogResult.OK )
                    {
                        printerSettings.AssignFrom( confirmSettings.Settings );
                        haveShownPrinterSettings = true;
                    }
                    else
                    {
                        printerSettingsConfirmed = false;
                    }
                }
            }

            return printerSettingsConfirmed;
        }

        private void itemDevelopmentSummary_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( new DevelopmentSummaryReportPart() );
        }

        private void itemDevelopmentDetailed_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( new DevelopmentDetailedReportPart() );
        }

        private void butShowAnimations_ItemClick( object sender, ItemClickEventArgs e )
        {
            // We can only have one of these, 
            // if we've already created one bring it into focus, else create a new instance
            var visualisation = this.GetPartsOfType<VisualisationPart>().FirstOrDefault();
            if ( visualisation != null )
            {
                var dock = FindDockableContent( visualisation );
                if ( dock != null )
                {
                    // The existing visualisation is brought forward and shown rather than a second
                    // one being created.
                    dock.BringToFront();
                    dock.Show();
                }
            }
            else
            {
                this.CreateAndShowDockableContent( new VisualisationPart() );
            }
        }

        private void itemAddChartRemovedFromHeading_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.CreateAndShowDockableContent( CreateChartButCheckWithUser( OutputsHelper.CreateRemovedFromHeadingsChart( CurrentSchedule ) ) );
        }

        private void itemReportDevelopmentHeadings_ItemClick( object sender, ItemClickEventArgs e )
        {
            var report = OutputsHelper.CreateRemovedFromHeadingsReport( CurrentSchedule ) ;

            this.CreateAndShowDockableContent( CreateCustomReportPart( report, DataUpdateOptions.Update ) );
        }

        /// <summary>
        /// Events are passed to the buffer, and they are dropped while no scenario is connected and
        /// the buffer is null.
        /// </summary>
        private void resultsPeriodRange_ResultsRangeChanged( object sender, EventArgs e )
        {
            if ( resultsPeriodRangeEventsBuffer != null )
                resultsPeriodRangeEventsBuffer.Buffer( sender, e );
        }

        /// <summary>
        /// Reads the range source when the buffer fires, so the latest start and end periods are
        /// stored, not those of any single buffered event.
        /// </summary>
        private void ResultsPeriodRangeEventsBuffer_Fire(object sender, EventArgs e)
        {
	        CurrentScenario.DashboardSettings.SetResultsPeriodRange(resultsPeriodRange.ResultsStartPeriod, resultsPeriodRange.ResultsEndPeriod);
        }


        /// <summary>
        /// Acts on the first visualisation part only. UpdateView shows this button only while one
        /// exists.
        /// </summary>
        private void barButtonSaveAnimation_ItemClick( object sender, ItemClickEventArgs e )
        {
            var visualisation = this.GetPartsOfType<VisualisationPart>().FirstOrDefault();
            if ( visualisation != null )
            {
                visualisation.SaveAnimationCanvas();
            }
        }
    }
}
