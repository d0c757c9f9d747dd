/*
 * Shows charts and a report for the headings selected on the canvas, in a development panel that
 * switches between three hidden-header tab pages: charts and reports, a refresh prompt, and an
 * unnamed-headings warning. Canvas selection changes are buffered, then RefreshDataForSelection
 * builds a HeadingsDataProvider for the selection and redraws only when no selected heading with a
 * model still needs prepare model. Otherwise the user presses the update button, which queues
 * validation and prepare model on a task queue and then redraws from the task. Redrawing is
 * marshalled to the UI thread, where the provider is read in Summary format for charts and then
 * Detail format for the report. Dock layout, chart view state and report grid layout are saved to
 * and loaded from the application settings under one element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.DataPresentation.Location;
using MineSched.Logic.Development;
using MineSched.Logic.PrepareModel;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Scheduling;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Validation;
using MineSched.UI.Core;
using MineSched.UI.DX;
using MineSched.UI.DX.DataPresentation;
using MineSched.UI.Licencing;
using MineSched.UI.Production.ScheduleDashboard;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Licensing;
using MineSched.WinForms;

namespace MineSched.UI.Development
{
    [ToolboxItem(true)]
    public partial class EvaluateChartsPane : DevelopmentPanel
    {
        /// <summary>
        /// Both views are built here, before any settings load, because restoring the dock layout
        /// places these same two instances into the dock contents.
        /// </summary>
        public EvaluateChartsPane()
        {
            InitializeComponent();
            // Tab headers are hidden, so the pages are chosen only by DoUpdateVisibleComponents
            // through SetActivePage.
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

            messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.EvaluateHeading_UnnamedHeadings);

            WeifenLuoDockingHelper.SetMineSchedLookAndFeel(dockPanelChartsAndReports);
            CreateChartsView();
            CreateReportView();
            // Canvas selection changes reach OnBufferedSelectedChanged through this buffer, not
            // directly.
            bufferedSelection.Fire += OnBufferedSelectedChanged;
        }

        /// <summary>
        /// Each view is created once and reused; CreateDockContentFromPersistString moves it into
        /// its dock content.
        /// </summary>
        ChartDefinitionView chartDefinitionView;
        ReportDefinitionView reportDefinitionView;
        
        /// <summary>
        /// Null until the first rebuild; RebuildReportDefinition saves the grid layout only once a
        /// report exists.
        /// </summary>
        HeadingsDetailReportDefinition reportDefinition;
        /// <summary>
        /// Report grid layout carried across report rebuilds and settings save/load, so a new
        /// report definition reuses the last layout.
        /// </summary>
        private XElement lastReportGridLayout;

        protected override void OnConnectScenarioReference()
        {
            chartDefinitionView.ScenarioReference = ScenarioReference;
            reportDefinitionView.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // Binds the partials check box and precision edit to the current development setup.
            developmentSetupBindingSource.DataSource = CurrentDevelopment;
            UpdateVisibleComponents();
        }

        protected override void OnDisconnectScenario()
        {
            // Resets the binding source to the type alone, so the bound editors keep their schema
            // with no object behind them.
            developmentSetupBindingSource.DataSource = typeof(DevelopmentSetup);
        }

        protected override void OnCanvasSelectionChanged()
        {
            // Selection changes are buffered; the refresh runs from OnBufferedSelectedChanged when
            // the buffer fires.
            bufferedSelection.Buffer(this, EventArgs.Empty);
        }

        /// <summary>
        /// Buffer constructed with 50; its Fire event is wired in the constructor.
        /// </summary>
        TimedEventBuffer<EventArgs> bufferedSelection = new TimedEventBuffer<EventArgs>(50);

        private void OnBufferedSelectedChanged(object sender, EventArgs args)
        {
            // The buffered event can fire after the scenario is disconnected, so there is nothing
            // to refresh without one.
            if (CurrentScenario != null)
            {
                RefreshDataForSelection();
            }
        }

        /// <summary>
        /// Redraws only when the data can be read without prepare model. With a selection of two
        /// headings, one current and one with a stale model, nothing is redrawn here;
        /// UpdateVisibleComponents then finds the stale heading and shows the refresh page with the
        /// update button. With no selection only the visible pages are updated.
        /// </summary>
        private void RefreshDataForSelection()
        {
            Heading[] selectedHeadings = SelectedHeadings.ToArray();
            if (selectedHeadings.Any())
            {
                HeadingsDataProvider provider = GetHeadingsDataProvider(selectedHeadings);
                if (provider.NeedsPrepareModel)
                {
                    // Updates IsPrepareModelCurrent before the check below reads it.
                    RefreshHeadingsPrepareModelStatus();
                    if (selectedHeadings.All(h => h.IsPrepareModelCurrent || h.InitialParameters.Model == null))
                    {
                        provider.RefreshData();//skip prepare model
                        RefreshChartsAndReports(provider);
                    }
                }
                else
                {//!provider.NeedsPrepareModel
                    provider.RefreshData();
                    RefreshChartsAndReports(provider);
                }
            }
            UpdateVisibleComponents();
        }

        private void RefreshHeadingsPrepareModelStatus()
        {
            // Checks status across every heading in the design, not only the selection; the
            // confirmation handler can ask the user before timestamps are written.
            var pmm = new PrepareModelManager(CurrentScenario);
            pmm.PrepareModelConfirmation += ConfirmPrepareModelHandler;
            pmm.RefreshHeadingsPrepareModelStatus(CurrentDevelopment.Design.Headings);
        }

        private void RunPrepareModelForHeadings(IEnumerable<Heading> headings)
        {
            // Parameters are prepared on the UI thread before the tasks are queued.
            SchedulingHelper.PrepareParameters(CurrentScenario);

            // A deferred query, so IsPrepareModelCurrent is read when the prepare-model task
            // enumerates it, after validation has run.
            var invalidHeadings = headings.Where(h => !h.IsPrepareModelCurrent);
            var pmm = new PrepareModelManager(CurrentScenario);
            pmm.PrepareModelConfirmation += ConfirmPrepareModelHandler;

            // Validation is queued first; if it fails it cancels the host, and
            // RefreshChartsAndReportsScripted checks that cancellation before refreshing.
            TaskQueue.Add(Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_PrepareModelDevelopment), DoPrepareModelValidation);
            TaskQueue.Add(Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_PrepareModelDevelopment), host => DoRunPrepareModelForHeadings(invalidHeadings, pmm, host));
            TaskQueue.ProcessAll(Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_UpdateHeadingsData));
        }


        private void DoPrepareModelValidation(IScriptedTaskHost host)
        {
            // Validates only the elements listed for prepare model.
            if (!ScheduleValidator.ValidateScenario(CurrentScenario, ValidationClasses.PrepareModelValidationElements))
            {
                host.Cancel();
            }
        }

        private void DoRunPrepareModelForHeadings(IEnumerable<Heading> headings, PrepareModelManager pmm, IScriptedTaskHost host)
        {
            try
            {
                // Prepares exactly the given headings, whether or not their stored status says
                // they are current.
                pmm.PrepareModelDevelopment(headings, DevelopmentPrepareModelBehaviour.AlwaysPrepareHeadings, DevelopmentPrepareModelFiltering.UseOnlyGivenHeadings, host);
                // Refreshes the current selection, which may differ from the headings just
                // prepared.
                RefreshChartsAndReportsScripted(SelectedHeadings, host);
            }
            catch (GeometryReaderException ex)
            {
                // The error dialog is shown through the host on the UI thread; charts and reports
                // are not refreshed in this case.
                host.RunOnUI(() => VistaDialog.ShowError(Properties.Resources.Geometry_LoadFailedError_Title, String.Format(Properties.Resources.Geometry_LoadFailedError_Body, ex.Filename)));
            }
        }

        /// <summary>
        /// Runs inside the task queue, so the provider refresh gets the host for progress and
        /// cancellation.
        /// </summary>
        private void RefreshChartsAndReportsScripted(IEnumerable<Heading> headings, IScriptedTaskHost host)
        {
            if (!host.Progress.Cancelling)
            {
                HeadingsDataProvider headingsDataProvider = GetHeadingsDataProvider(headings);
                if (headingsDataProvider.RefreshData(host))
                {
                    RefreshChartsAndReports(headingsDataProvider);
                }
                else
                {
                    // A failed refresh marks the headings as not current, so the refresh page and
                    // update button appear again for those with a model.
                    foreach (Heading h in headings)
                    {
                        h.IsPrepareModelCurrent = false;
                    }
                    VistaDialog.ShowFromXML(new VistaDialogResource(() => Properties.DialogResources.Evaluate_CouldntRefreshData));
                }
            }
        }

        /// <summary>
        /// Requires CurrentScenario to be initialised correctly with MaterialQualityTool and Geometry set
        /// </summary>
        private void RefreshChartsAndReports(HeadingsDataProvider provider)
        {
            // Called both from the UI thread and from the task queue, so the work is marshalled
            // with a blocking Invoke.
            Invoke(new MethodInvoker(() =>
            {
                // Charts are built from Summary-format data. The format must be set before
                // RebuildChartDefinitions reads the provider.
                provider.DataFormat = SummaryDataFormat.Summary;
                RebuildChartDefinitions(provider);
                // The same provider is switched to Detail afterwards. Reordering these two steps
                // would give the charts Detail data.
                provider.DataFormat = SummaryDataFormat.Detail; //Reports can only use Length
                RebuildReportDefinition(provider);
                UpdateVisibleComponents();
            }));

        }

        /// <summary>
        /// Fills the prepare model confirmation arguments, either from a remembered choice or from
        /// a dialog.
        /// </summary>
        private void ConfirmPrepareModelHandler(object source, PrepareModelManager.PrepareModelConfirmationEventArgs e)
        {
            // If the user has set an option to remember their choice in a previous step, retrieve that and set the confirmation args accordingly
            if (ScheduleStep.RememberPrepareModelChoice)
            {
                // A remembered choice always writes the timestamp; only DoPrepareModel follows the
                // stored choice.
                e.WriteTimeStamp = true;
                e.DoPrepareModel = ScheduleStep.LastPrepareModelChoice;
            }
            else
            {
                // The lock is re-entrant on one thread, and ShowDialog keeps pumping messages, so
                // the flag is what stops a second dialog; a call arriving while the dialog is open
                // leaves e unchanged.
                lock (confirmLock)
                {
                    if (!confirmPrepareModel)
                    {
                        confirmPrepareModel = true;

                        using (var form = new PrepareModelConfirmationForm())
                        {
                            var result = form.ShowDialog();
                            // Cancelling the dialog declines both prepare model and the timestamp,
                            // and stores no choice.
                            if (result != DialogResult.OK)
                            {
                                e.DoPrepareModel = false;
                                e.WriteTimeStamp = false;
                            }
                            else
                            {
                                e.DoPrepareModel = form.DoPrepareModel;
                                e.WriteTimeStamp = form.WriteTimeStamp;
                                // The choice and the remember option are kept on ScheduleStep, so
                                // later calls skip the dialog when remembering is on.
                                ScheduleStep.LastPrepareModelChoice = form.DoPrepareModel;
                                ScheduleStep.RememberPrepareModelChoice = form.RememberChoice;
                            }
                        }

                        confirmPrepareModel = false;
                    }
                }
            }
        }

        /// <summary>
        /// True only while the confirmation dialog is open.
        /// </summary>
        bool confirmPrepareModel = false;
        object confirmLock = new object();

        #region DisplayEvaluateSections

        /// <summary>
        /// The null guard makes repeated calls do nothing, so only one chart view exists.
        /// </summary>
        void CreateChartsView()
        {
            if (chartDefinitionView == null)
            {
                chartDefinitionView = new ChartDefinitionView();
                chartDefinitionView.Location = new Point(0, 0);
                chartDefinitionView.Margin = new System.Windows.Forms.Padding(0);
                chartDefinitionView.Name = "chartDefinitionCacheView";
                chartDefinitionView.NoChartDataLabelText = Localizer.Format(() => Properties.Resources.EvaluateSection_UpdateChartsView);
                chartDefinitionView.Size = new Size(371, 125);
                chartDefinitionView.TabIndex = 0;
                chartDefinitionView.Dock = DockStyle.Fill;
                // Parented to the pane for now; adding it to a dock content's controls moves it
                // there.
                chartDefinitionView.Parent = this;
            }
        }

        void CreateReportView()
        {
            if (reportDefinitionView == null)
            {
                reportDefinitionView = new ReportDefinitionView();
                reportDefinitionView.Location = new Point(0, 0);
                reportDefinitionView.Margin = new System.Windows.Forms.Padding(0);
                reportDefinitionView.Name = "reportDefinitionCacheView";
                reportDefinitionView.NoReportDataLabelText = Localizer.Format(() => Properties.Resources.EvaluateSection_UpdateReportView);
                reportDefinitionView.Size = new Size(371, 125);
                reportDefinitionView.TabIndex = 0;
                reportDefinitionView.Dock = DockStyle.Fill;
                // The report view gets the context menu whose item copies the report data.
                reportDefinitionView.ContextMenuStrip = reportsContextMenu;
                
            }
        }

        #endregion

        protected override void OnWorkflowChanging(Logic.WorkflowStateChangingArgs e)
        {
            // Saves this step's settings before the workflow state changes.
            OnSaveSettings(CurrentScenario.ApplicationSettings);
        }

        #region Serialisation

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The grid layout is saved first so GetCurrentReportDefinitionLayout returns the
            // current state.
            reportDefinitionView.SaveCurrentReportDefinitionLayout();
            lastReportGridLayout = reportDefinitionView.GetCurrentReportDefinitionLayout();
            
            // Replaces the whole EvaluateDevelopmentStep element with docking layout, chart view
            // state and report grid layout.
            settings.Set(new XElement("EvaluateDevelopmentStep",
                new XElement("dockinglayout", WeifenLuoDockingHelper.GetDockingPersistInfo(dockPanelChartsAndReports)),
                new XElement("chartview", chartDefinitionView.SaveXml()),
                new XElement("reportview", lastReportGridLayout)));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            XElement st = settings["EvaluateDevelopmentStep"];
            LoadDockPanelLayout(st.Element("dockinglayout"));
            chartDefinitionView.LoadXml(st.Element("chartview"));
            XElement reportSettings = st.Element("reportview");
            // Loading reads the gridsettings child of reportview; with no reportview element the
            // next report starts with a null layout.
            lastReportGridLayout = reportSettings != null ? reportSettings.Element("gridsettings") : null;//history - used to be report|gridsettings, now it's just gridsetting
            
            // Redraws for the current selection once the layouts are in place.
            RefreshDataForSelection();
        }

        #endregion

        #region DockPanels

        private void LoadDockPanelLayout(XElement layout)
        {
            // CreateDockContentFromPersistString is called for each persisted content to rebuild
            // the charts and report tabs.
            bool createdState = WeifenLuoDockingHelper.CreateDockContentFromPersistInfo(dockPanelChartsAndReports, layout, CreateDockContentFromPersistString);

            // When no layout could be restored, both contents are created in the default order and
            // the charts tab is activated.
            if (!createdState)
            {
                dockPanelChartsAndReports.SuspendLayout();
                IDockContent chartContent = CreateDockContentFromPersistString("ChartDockContent");
                CreateDockContentFromPersistString("ReportDockContent");

                chartContent.DockHandler.Activate();
            }

            UpdateVisibleComponents();
            dockPanelChartsAndReports.ResumeLayout(true);
        }

        /// <summary>
        /// Maps each persist string to its dock content and moves the matching view into it. The
        /// strings must match GetPersistString of the two nested classes, or restoring a layout
        /// throws ArgumentException.
        /// </summary>
        private IDockContent CreateDockContentFromPersistString(string persistString)
        {
            DockContent dockContent = null;

            if (persistString == "ChartDockContent")
            {
                dockContent = new ChartDockContent();
                dockContent.Text = Localizer.Format(() => Properties.Resources.EvaluateSection_ChartsTabLabel);
                dockContent.Controls.Add(chartDefinitionView);
                // The window icon is built from the bitmap's icon handle.
                dockContent.Icon = Icon.FromHandle(Properties.Resources.chart_bar.GetHicon());
            }
            else if (persistString == "ReportDockContent")
            {
                dockContent = new ReportDockContent();
                dockContent.Text = Localizer.Format(() => Properties.Resources.EvaluateSection_ReportTabLabel);
                dockContent.Controls.Add(reportDefinitionView);
                dockContent.Icon = Icon.FromHandle(Properties.Resources.report.GetHicon());
            }
            else
            {
                throw new ArgumentException("Cannot create content from invalid persist string " + persistString);
            }

            // Neither tab can be closed, and both are kept to the document area.
            dockContent.CloseButton = false;
            dockContent.DockAreas = DockAreas.Document;

            dockContent.BringToFront();
            dockContent.Show(dockPanelChartsAndReports);

            return dockContent;
        }
        
        /// <summary>
        /// Dock content whose persist string lets the charts tab be found again when a saved layout
        /// is restored.
        /// </summary>
        private class ChartDockContent : DockContent
        {
            protected override string GetPersistString()
            {
                return "ChartDockContent";
            }

            /// <summary>
            /// Lays out again on each resize so the filled chart view follows the new size.
            /// </summary>
            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                PerformLayout();
            }
        }

        /// <summary>
        /// Report counterpart of ChartDockContent; its persist string must match the one
        /// CreateDockContentFromPersistString checks.
        /// </summary>
        private class ReportDockContent : DockContent
        {
            protected override string GetPersistString()
            {
                return "ReportDockContent";
            }

            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                PerformLayout();
            }
        }
        #endregion DockPanels

        /// <summary>
        /// Empty without a scenario; otherwise a lazy filter over the canvas selection, read afresh
        /// each time it is enumerated, which is why callers that use it several times take a
        /// snapshot with ToArray.
        /// </summary>
        IEnumerable<Heading> SelectedHeadings
        {
            get
            {
                if (CurrentScenario == null)
                {
                    return new Heading[0];
                }
                return Canvas.Selection.SelectedObjects.OfType<Heading>();
            }
        }
        private HeadingsDataProvider GetHeadingsDataProvider(IEnumerable<Heading> headings)
        {
            // The as cast gives null when the helper returns another provider type.
            return DataPresentationHelper.GetHeadingsDataProvider(CurrentScenario, headings) as HeadingsDataProvider;
        }

        void RebuildChartDefinitions(SummaryDataProvider provider)
        {
            // The definitions are produced lazily, so they are built while the chart view
            // enumerates them.
            chartDefinitionView.RefreshCharts(GetChartDefinitions(provider));
        }

        void RebuildReportDefinition(SummaryDataProvider provider)
        {
            if (reportDefinition != null)
            {
                //try to save layout of current report
                reportDefinitionView.SaveCurrentReportDefinitionLayout();
                //now save the current layout for use when the report definition is switched
                lastReportGridLayout = reportDefinitionView.GetCurrentReportDefinitionLayout();
            }

            //create an aggregating report definition from the selected headings, not the individual selected subtypes
            reportDefinition = new HeadingsDetailReportDefinition(SelectedHeadings)
            {
                Layout = lastReportGridLayout
            };

            // The provider arrives already switched to Detail format by RefreshChartsAndReports.
            reportDefinitionView.RefreshView(provider, reportDefinition);
        }

        #region Derive chart or report definitions

        /// <summary>
        /// Yields mass, volume and length charts over the material classes present in the data,
        /// then one chart per named and coded quality. With qualities Fe and SiO2 both named and
        /// coded this gives five charts, in that order; a null provider gives none.
        /// </summary>
        IEnumerable<ChartDefinition> GetChartDefinitions(SummaryDataProvider provider)
        {
            //restrict material classes to those that are present
            if (provider != null)
            {
                IDictionary<string, SummaryData> dataValues = provider.DataValues;

                string massString = EnumLocalizer.GetEnumDisplayValue(ValueWeighting.Mass, Properties.Resources.Culture, Properties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager);
                string volumeString = EnumLocalizer.GetEnumDisplayValue(ValueWeighting.Volume, Properties.Resources.Culture, Properties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager);
                // Mass and volume labels are localised from ValueWeighting; the length label is a
                // fixed string.
                string unitsString = "Length";
                
                // Limits the chart materials to classes that appear in the provider's data values.
                IEnumerable<MaterialClassDefinition> allClasses = DataPresentationHelper.GetChartingMaterials(CurrentSchedule, dataValues);

                //mass, volume and length charts each take their own quantity from the same data
                ChartDefinition massDefinition = new ChartDefinition(massString, Localizer.Format(() => Properties.Resources.MaterialCode), massString, ChartDefinition.ChartType.Mandatory, 3, LocationHelper.GetDataForAllMaterialClasses(dataValues, CommonGenericValues.Mass, allClasses));
                yield return massDefinition;

                ChartDefinition volumeDefinition = new ChartDefinition(volumeString, Localizer.Format(() => Properties.Resources.MaterialCode), volumeString, ChartDefinition.ChartType.Mandatory, 3, LocationHelper.GetDataForAllMaterialClasses(dataValues, CommonGenericValues.Volume, allClasses));
                yield return volumeDefinition;

                ChartDefinition unitsDefinition = new ChartDefinition(unitsString, Localizer.Format(() => Properties.Resources.MaterialCode), unitsString, ChartDefinition.ChartType.Mandatory, 3, LocationHelper.GetDataForAllMaterialClasses(dataValues, CommonGenericValues.Length, allClasses));
                yield return unitsDefinition;

                //by chart definition by quality

                foreach (ChartDefinition qpc in CreateChartDefinitionsFromQualities(provider))
                {
                    yield return qpc;
                }

            }
        }

        /// <summary>
        /// One chart per quality that has a name and a code, over the material classes that
        /// calculate grades, in the order of the schedule's quality definitions.
        /// </summary>
        private IEnumerable<ChartDefinition> CreateChartDefinitionsFromQualities(SummaryDataProvider provider)
        {
            var materialClasses = CurrentSchedule.MaterialClasses;
            // A quality with an empty name or an empty code is skipped, so one coded Fe but
            // unnamed produces no chart.
            foreach (var q in CurrentSchedule.MaterialQualityDefinitions.Where(q => !string.IsNullOrEmpty(q.Name) && !string.IsNullOrEmpty(q.Code)))
            {
                yield return new ChartDefinition(q.Code, Localizer.Format(() => Properties.Resources.MaterialCode), q.Code, ChartDefinition.ChartType.Quality,
                    q.DecimalPlaces, GeologicalSourceHelper.UpdateChartDataMaterialClassesWithGrades(provider, q, materialClasses));
            }
        }

        #endregion

        /// <summary>
        /// Safe to call from the task queue: off the UI thread the update is posted with
        /// BeginInvoke, which does not wait, so the caller goes on before the pages change.
        /// </summary>
        void UpdateVisibleComponents()
        {
            //make sure this is only called on the UI thread
            Action _updateVisible = DoUpdateVisibleComponents;
            if (InvokeRequired)
            {
                BeginInvoke(_updateVisible);
                return;
            }
            _updateVisible();
        }

        /// <summary>
        /// Chooses the page in priority order: any selected heading without a name shows the
        /// warning page; else a heading with a model that is not current, when the provider needs
        /// prepare model, shows the refresh page with the update button; else the charts and
        /// reports page. With no selection the refresh page shows only the no-selection label.
        /// </summary>
        void DoUpdateVisibleComponents()
        {
            // BeginUpdate and EndUpdate wrap the page switch so the tab control redraws once.
            xtraTabControl1.BeginUpdate();
            
            Heading[] selectedHeadings = SelectedHeadings.ToArray();
            if (selectedHeadings.Any())
            {
                HeadingsDataProvider provider = GetHeadingsDataProvider(selectedHeadings);
                if (selectedHeadings.Any(h => String.IsNullOrEmpty(h.Name)))
                {
                    xtraTabControl1.SetActivePage(xtraTabPageErrors);
                }
                else if (provider.NeedsPrepareModel && selectedHeadings.Any(h => !h.IsPrepareModelCurrent && h.InitialParameters.Model != null))
                {
                    butUpdate.Visible = true;
                    labelClickUpdate.Visible = true;
                    labelNoSelection.Visible = false;
                    xtraTabControl1.SetActivePage(xtraTabPageRefresh);
                }
                else
                {
                    xtraTabControl1.SetActivePage(xtraTabPageChartsAndReports);
                }
            }
            else
            {
                butUpdate.Visible = false;
                labelClickUpdate.Visible = false;
                labelNoSelection.Visible = true;
                xtraTabControl1.SetActivePage(xtraTabPageRefresh);
            }

            xtraTabControl1.EndUpdate();

            //hide partials options if there's no selection, or the 'errors' tab is selected
            layoutControl1.Visible = selectedHeadings.Any() && xtraTabControl1.SelectedTabPage != xtraTabPageErrors;

            //Grey or ungrey if partial option is checked
            groupPartialsPrecision.Visibility = checkEditUsePartials.Visible && checkEditUsePartials.Checked ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Copies the data of the report currently shown in the report view.
        /// </summary>
        private void ItemCopyReportData_Click(object sender, EventArgs e)
        {
            reportDefinitionView.CopyCurrentReportData();
        }

        private void ButUpdate_Click(object sender, EventArgs e)
        {
            // Stops here when the licence prompt does not succeed.
            if (!LicencingManagerExtensions.PromptLicencedForCore(LicensingManager.Instance)) return;

            // Queues validation, prepare model and the redraw; the pages are then updated for the
            // state so far.
            RunPrepareModelForHeadings(SelectedHeadings);
            UpdateVisibleComponents();
        }

        private void checkEditUsePartials_CheckedChanged(object sender, EventArgs e)
        {
            //commit the settings to the Heading strategies
            Validate();
            // Shows or hides the precision group to match the new check state.
            UpdateVisibleComponents();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components when disposing, then defers to the base class.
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
        /// Designer setup: builds the three tab pages, the refresh page's labels and update button,
        /// the report context menu, and the partials check box and precision editor bound through
        /// developmentSetupBindingSource.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluateChartsPane));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageChartsAndReports = new DevExpress.XtraTab.XtraTabPage();
            this.dockPanelChartsAndReports = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.xtraTabPageRefresh = new DevExpress.XtraTab.XtraTabPage();
            this.panelRefreshTab = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.labelNoSelection = new System.Windows.Forms.Label();
            this.labelClickUpdate = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.butUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPageErrors = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.messagePanel1 = new MineSched.UI.Core.MessagePanel();
            this.reportsContextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.itemCopyReportData = new System.Windows.Forms.ToolStripMenuItem();
            this.textEditPartialsPrecision = new DevExpress.XtraEditors.TextEdit();
            this.developmentSetupBindingSource = new System.Windows.Forms.BindingSource();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditUsePartials = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupPartialsPrecision = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageChartsAndReports.SuspendLayout();
            this.xtraTabPageRefresh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRefreshTab)).BeginInit();
            this.panelRefreshTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.xtraTabPageErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.reportsContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPartialsPrecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.developmentSetupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePartials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPartialsPrecision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageChartsAndReports;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageChartsAndReports,
            this.xtraTabPageRefresh,
            this.xtraTabPageErrors});
            // 
            // xtraTabPageChartsAndReports
            // 
            this.xtraTabPageChartsAndReports.Controls.Add(this.dockPanelChartsAndReports);
            this.xtraTabPageChartsAndReports.Name = "xtraTabPageChartsAndReports";
            resources.ApplyResources(this.xtraTabPageChartsAndReports, "xtraTabPageChartsAndReports");
            // 
            // dockPanelChartsAndReports
            // 
            this.dockPanelChartsAndReports.ActiveAutoHideContent = null;
            resources.ApplyResources(this.dockPanelChartsAndReports, "dockPanelChartsAndReports");
            this.dockPanelChartsAndReports.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanelChartsAndReports.Name = "dockPanelChartsAndReports";
            this.helpProviderComponent.SetShowHelp(this.dockPanelChartsAndReports, ((bool)(resources.GetObject("dockPanelChartsAndReports.ShowHelp"))));
            // 
            // xtraTabPageRefresh
            // 
            this.xtraTabPageRefresh.Controls.Add(this.panelRefreshTab);
            this.xtraTabPageRefresh.Name = "xtraTabPageRefresh";
            resources.ApplyResources(this.xtraTabPageRefresh, "xtraTabPageRefresh");
            // 
            // panelRefreshTab
            // 
            this.panelRefreshTab.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.panelRefreshTab.Controls.Add(this.panel1);
            resources.ApplyResources(this.panelRefreshTab, "panelRefreshTab");
            this.panelRefreshTab.Name = "panelRefreshTab";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.labelNoSelection);
            this.panel1.Controls.Add(this.labelClickUpdate);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            this.helpProviderComponent.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // labelNoSelection
            // 
            this.labelNoSelection.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelNoSelection, "labelNoSelection");
            this.labelNoSelection.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoSelection.Name = "labelNoSelection";
            this.helpProviderComponent.SetShowHelp(this.labelNoSelection, ((bool)(resources.GetObject("labelNoSelection.ShowHelp"))));
            // 
            // labelClickUpdate
            // 
            this.labelClickUpdate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelClickUpdate, "labelClickUpdate");
            this.labelClickUpdate.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelClickUpdate.Name = "labelClickUpdate";
            this.helpProviderComponent.SetShowHelp(this.labelClickUpdate, ((bool)(resources.GetObject("labelClickUpdate.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.butUpdate, 1, 0);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(0, 66);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // butUpdate
            // 
            resources.ApplyResources(this.butUpdate, "butUpdate");
            this.butUpdate.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("butUpdate.Appearance.Font")));
            this.butUpdate.Appearance.Options.UseFont = true;
            this.butUpdate.Image = global::MineSched.UI.Properties.Resources._26task_evaluate32;
            this.butUpdate.MaximumSize = new System.Drawing.Size(180, 60);
            this.butUpdate.MinimumSize = new System.Drawing.Size(180, 60);
            this.butUpdate.Name = "butUpdate";
            this.butUpdate.Click += new System.EventHandler(this.ButUpdate_Click);
            // 
            // xtraTabPageErrors
            // 
            this.xtraTabPageErrors.Controls.Add(this.panelControl1);
            this.xtraTabPageErrors.Name = "xtraTabPageErrors";
            resources.ApplyResources(this.xtraTabPageErrors, "xtraTabPageErrors");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.panelControl1.Controls.Add(this.messagePanel1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // messagePanel1
            // 
            resources.ApplyResources(this.messagePanel1, "messagePanel1");
            this.messagePanel1.MessageType = MineSched.UI.Core.MessagePanel.MessageTypes.Warning;
            this.messagePanel1.MinLabelSize = new System.Drawing.Size(0, 0);
            this.messagePanel1.Name = "messagePanel1";
            this.messagePanel1.PreferredLabelSize = new System.Drawing.Size(0, 0);
            this.helpProviderComponent.SetShowHelp(this.messagePanel1, ((bool)(resources.GetObject("messagePanel1.ShowHelp"))));
            // 
            // reportsContextMenu
            // 
            this.reportsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemCopyReportData});
            this.reportsContextMenu.Name = "contextMenuStrip1";
            this.helpProviderComponent.SetShowHelp(this.reportsContextMenu, ((bool)(resources.GetObject("reportsContextMenu.ShowHelp"))));
            resources.ApplyResources(this.reportsContextMenu, "reportsContextMenu");
            // 
            // itemCopyReportData
            // 
            this.itemCopyReportData.Image = global::MineSched.UI.Properties.Resources.page_copy;
            this.itemCopyReportData.Name = "itemCopyReportData";
            resources.ApplyResources(this.itemCopyReportData, "itemCopyReportData");
            this.itemCopyReportData.Click += new System.EventHandler(this.ItemCopyReportData_Click);
            // 
            // textEditPartialsPrecision
            // 
            this.textEditPartialsPrecision.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.developmentSetupBindingSource, "PartialPercentagesPrecision", true));
            resources.ApplyResources(this.textEditPartialsPrecision, "textEditPartialsPrecision");
            this.textEditPartialsPrecision.Name = "textEditPartialsPrecision";
            this.textEditPartialsPrecision.Properties.Mask.EditMask = resources.GetString("textEditPartialsPrecision.Properties.Mask.EditMask");
            this.textEditPartialsPrecision.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditPartialsPrecision.Properties.Mask.MaskType")));
            this.textEditPartialsPrecision.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
            toolTipItem2.LeftIndent = 6;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.textEditPartialsPrecision.SuperTip = superToolTip2;
            // 
            // developmentSetupBindingSource
            // 
            this.developmentSetupBindingSource.DataSource = typeof(MineSched.Model.DevelopmentSetup);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.checkEditUsePartials);
            this.layoutControl1.Controls.Add(this.textEditPartialsPrecision);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // checkEditUsePartials
            // 
            this.checkEditUsePartials.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.developmentSetupBindingSource, "UsePartialPercentages", true));
            resources.ApplyResources(this.checkEditUsePartials, "checkEditUsePartials");
            this.checkEditUsePartials.Name = "checkEditUsePartials";
            this.checkEditUsePartials.Properties.Caption = resources.GetString("checkEditUsePartials.Properties.Caption");
            this.checkEditUsePartials.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.LeftIndent = 6;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.checkEditUsePartials.SuperTip = superToolTip1;
            this.checkEditUsePartials.CheckedChanged += new System.EventHandler(this.checkEditUsePartials_CheckedChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.groupPartialsPrecision});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(781, 28);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditUsePartials;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(211, 23);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(211, 23);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(211, 24);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // groupPartialsPrecision
            // 
            resources.ApplyResources(this.groupPartialsPrecision, "groupPartialsPrecision");
            this.groupPartialsPrecision.GroupBordersVisible = false;
            this.groupPartialsPrecision.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.emptySpaceItem2});
            this.groupPartialsPrecision.Location = new System.Drawing.Point(211, 0);
            this.groupPartialsPrecision.Name = "groupPartialsPrecision";
            this.groupPartialsPrecision.Size = new System.Drawing.Size(566, 24);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.textEditPartialsPrecision;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(101, 24);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(101, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(101, 24);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(42, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(101, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(465, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EvaluateChartsPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.layoutControl1);
            this.Name = "EvaluateChartsPane";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageChartsAndReports.ResumeLayout(false);
            this.xtraTabPageRefresh.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelRefreshTab)).EndInit();
            this.panelRefreshTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.xtraTabPageErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.reportsContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditPartialsPrecision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.developmentSetupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePartials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPartialsPrecision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageChartsAndReports;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageRefresh;
        private System.Windows.Forms.Label labelClickUpdate;
        private DevExpress.XtraEditors.SimpleButton butUpdate;
        private DevExpress.XtraEditors.PanelControl panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanelChartsAndReports;
        private System.Windows.Forms.ContextMenuStrip reportsContextMenu;
        private System.Windows.Forms.ToolStripMenuItem itemCopyReportData;
        private System.Windows.Forms.Label labelNoSelection;
        private DevExpress.XtraEditors.TextEdit textEditPartialsPrecision;
        private DevExpress.XtraEditors.CheckEdit checkEditUsePartials;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup groupPartialsPrecision;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private System.Windows.Forms.BindingSource developmentSetupBindingSource;
        private DevExpress.XtraEditors.PanelControl panelRefreshTab;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageErrors;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private MineSched.UI.Core.MessagePanel messagePanel1;

        #endregion
    }
}
