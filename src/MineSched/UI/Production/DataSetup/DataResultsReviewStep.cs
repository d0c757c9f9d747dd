/*
 * A setup step that lists the current schedule's geological models in a grid and shows summary
 * charts for the focused model: mass, OpEx, then one per quality. When charts can't be produced, a
 * message page is shown instead. Connecting a scenario binds the grid to
 * CurrentSchedule.GeologicalModels, and ShowChartsFor then picks the visible tab and rebuilds
 * chart definitions only when the charts tab is selected. Refreshing, for one row or for all
 * models, checks the schedule setup and licence, queues one task per non-null model on TaskQueue,
 * runs them, and redraws charts for the current model. Splitter and chart view state are stored
 * under a "ValidateStep" settings element.
 */
namespace MineSched.UI.Production.DataSetup
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using MineSched.Logic;
    using MineSched.Logic.DataPresentation;
    using MineSched.Logic.GeoData;
    using MineSched.Logic.Scheduling;
    using MineSched.Logic.ScheduleDefinitionHelpers;
    using MineSched.Model;
    using MineSched.UI.DX;
    using MineSched.UI.DX.DataPresentation;
    using MineSched.UI.DX.Grids;
    using MineSched.UI.Licencing;
    using MineSched.UI.Production.DataSetup;
    using MineSched.Util;
    using MineSched.Util.Localization;
    using MineSched.Util.MineSchedTasks;
    using MineSched.Util.Shared.Licensing;
    using MineSched.UI.ErrorHandling;
    
    using CommonValueName = MineSched.Model.CommonGenericValues;

    /// <summary>
    /// This component presents a list of data sources attached to the current scenario.
    /// </summary>
    [ToolboxItem(false)]
    public partial class DataResultsReviewStep : TaskPanel
    {
        #region Fields and Constructors

        /// <summary>
        /// Constructor for the data source list component.
        /// </summary>
        public DataResultsReviewStep()
        {
            // This must run first, because every following line uses controls created by the
            // designer code.
            this.InitializeComponent();

            // The button caption is set, and the refresh column is widened to fit it; the width
            // rule is in SetRefreshButtonCaption.
            SetRefreshButtonCaption(gridDataSources, colRefreshButton, RefreshButtonEdit.Buttons[0], Localizer.Format(() => Properties.Resources.ReviewCharts_Update_Button));
            gridViewDataSources.SetDefaultColours(true, true, true);

            // This overrides the designer's MultiSelect = true, so at most one model row is
            // selected at a time.
            this.gridViewDataSources.OptionsSelection.MultiSelect = false;

            // Tab headers are hidden, so the user can't switch pages; UpdateVisibleComponents
            // chooses the page in code.
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        }

        #endregion

        #region New methods

        /// <summary>
        /// Helper method for setting the width of a grid column to be equal to the width of the button caption.
        /// </summary>
        internal static void SetRefreshButtonCaption(Control control, GridColumn col, EditorButton but, string text) {
            // The caption is stored on the button first, so the measurement below uses the same
            // text that will be drawn.
            but.Caption = text;
            using (System.Drawing.Graphics graph = control.CreateGraphics()) {
                // Text is measured with a 300-pixel wrap width on the control's own Graphics.
                SizeF size = but.Appearance.CalcTextSize(graph, but.Caption, 300);
                // The button image width plus 30 pixels of padding is added, so the button must
                // have an image. For example, 60 pixels of text and a 16-pixel image give a column
                // width of 60 + 16 + 30 = 106.
                size.Width += but.Image.Width + 30;
                col.Width = (int)size.Width;
            }
        }
        #endregion
      
        protected override void OnConnectScenarioReference()
        {
            // The same scenario reference is handed to the chart view and to both check panels.
            this.chartDefinitionView.ScenarioReference = ScenarioReference;
            this.checkParametersPanelChartsTab.ScenarioReference = ScenarioReference;
            this.checkParametersPanelLabelsTab.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // The grid now lists the live model collection of the current schedule.
            geologicalModelSourceBindingSource.DataSource = CurrentSchedule.GeologicalModels;
            // The grid is initialised against the new list before CurrentModel reads its focused
            // row.
            gridDataSources.ForceInitialize();
            this.ShowChartsFor(this.CurrentModel);
        }

        protected override void OnDisconnectScenario()
        {
            // Binding back to the type empties the grid but keeps its column schema.
            geologicalModelSourceBindingSource.DataSource = typeof(GeologicalModelSource);
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // The element names read here ("mainsplit", "chartview") must match those written by
            // OnSaveSettings.
            var ourNode = settings["ValidateStep"];
            MineSchedDXUtils.Load(this.splitContainerControl1, ourNode.Element("mainsplit"));
            this.chartDefinitionView.LoadXml(ourNode.Element("chartview"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The whole "ValidateStep" element is written at once, holding the splitter layout and
            // the chart view state.
            settings.Set(
                new XElement(
                    "ValidateStep",
                    new XElement("mainsplit", MineSchedDXUtils.Save(this.splitContainerControl1)),
                    new XElement("chartview", this.chartDefinitionView.SaveXml())));
        }

        protected override void OnWorkflowChanged() {
            // A workflow change can alter whether chart data is possible, so the tab choice and
            // the charts are worked out again.
            this.ShowChartsFor(this.CurrentModel);
        }

        private GeologicalModelSource GetModelAtRow(int sourceIndex)
        {
            // For a row handle with no row behind it, or a row that isn't a GeologicalModelSource,
            // the as-cast yields null.
            return this.gridViewDataSources.GetRow(sourceIndex) as GeologicalModelSource;
        }
        
        private GeologicalModelSource CurrentModel
        {
            get
            {
                // With no focused model, the first model in the schedule is used; with no models
                // at all, the result is null.
                var val = this.GetModelAtRow(gridViewDataSources.FocusedRowHandle);
                if (val == null && CurrentSchedule.GeologicalModels.Count > 0) {
                    val = CurrentSchedule.GeologicalModels[0];
                }
                return val;
            }
        }

        private void gridViewDataSources_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.ShowChartsFor(this.CurrentModel);
        }

        /// <summary>
        /// A null model gives a null provider. The visible tab is chosen first, and chart
        /// definitions are then rebuilt only when the charts tab is selected.
        /// </summary>
        private void ShowChartsFor(GeologicalModelSource model)
        {
            // A null model gives a null provider, which later produces an empty chart list.
            var dataProvider = model == null 
                ? null 
                : GeologicalSourceHelper.GetChartDataProvider(model);

            this.UpdateVisibleComponents(dataProvider, GeologicalSourceHelper.CanChartDataRefresh(model));
            // On the labels page no chart data is computed at all.
            if (this.xtraTabControl1.SelectedTabPage == this.xtraTabPageCharts)
            {
                this.RebuildChartDefinitions(dataProvider);
            }
        }

        private void RebuildChartDefinitions(SummaryDataProvider provider)
        {
            var chartDefs = this.GetChartDefinitions(provider);
            this.chartDefinitionView.RefreshCharts(chartDefs);
        }

        private IEnumerable<ChartDefinition> GetChartDefinitions(SummaryDataProvider provider)
        {
            if (provider != null) {
                // Create the charts in a fixed order (to allow saving and restoring the view state).
                // Charts are: Mass (M), OpEx (E), then one per quality (q).
                var materialClasses = CurrentSchedule.MaterialClasses;
                // The order is fixed so that saved view state maps to the same charts: Mass first,
                // then OpEx, then the qualities.
                var result = new List<ChartDefinition>();
                var measureStr = EnumLocalizer.GetEnumDisplayValue(ValueWeighting.Mass, Properties.Resources.Culture, Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
                var weightStr = EnumLocalizer.GetEnumDisplayValue(ValueWeighting.OpEx, Properties.Resources.Culture, Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);

                // Both fixed charts are Mandatory, use 3 decimal places, and take values for every
                // material class from the provider.
                result.Add(new ChartDefinition(Localizer.Format(() => Properties.Resources.Format_ChartAttrByMaterial, measureStr),
                    Localizer.Format(() => Properties.Resources.MaterialCode), measureStr, ChartDefinition.ChartType.Mandatory, 3, GeologicalSourceHelper.GetDataForAllMaterialClasses(provider, CommonValueName.Mass, materialClasses)));
                result.Add(new ChartDefinition(Localizer.Format(() => Properties.Resources.Format_ChartAttrByMaterial, weightStr),
                    Localizer.Format(() => Properties.Resources.MaterialCode), weightStr, ChartDefinition.ChartType.Mandatory, 3, GeologicalSourceHelper.GetDataForAllMaterialClasses(provider, CommonValueName.OPEX, materialClasses)));

                // Quality charts are filtered by CurrentModel, not by the provider argument.
                CreateChartDefinitionsFromQualities(provider, result, CurrentModel);
                return result;
            }
            // A null provider returns an empty array, so the chart view is cleared rather than
            // left stale.
            return new ChartDefinition[0];
        }

        private void CreateChartDefinitionsFromQualities(SummaryDataProvider provider, List<ChartDefinition> defs, GeologicalModelSource modelSource)
        {
            if (modelSource != null) {
                var materialClasses = this.CurrentSchedule.MaterialClasses;
                // Qualities with an empty Name are skipped.
                foreach (var q in this.CurrentSchedule.MaterialQualityDefinitions.Where(q => !string.IsNullOrEmpty(q.Name))) {
                    // A quality also needs a non-empty Code and an attribute mapped to this model.
                    // For example, a quality coded "Fe" that is mapped only to another model adds
                    // no chart for this one.
                    if (q.ModelAttributes.ContainsKey(modelSource) && !string.IsNullOrEmpty(q.Code)) {
                        // The title and value label use the quality Code, and the precision comes
                        // from the quality's own DecimalPlaces.
                        ChartDefinition def = new ChartDefinition(
                            Localizer.Format(() => Properties.Resources.Format_ChartAttrByMaterial, q.Code),
                            Localizer.Format(() => Properties.Resources.MaterialCode),
                            q.Code,
                            ChartDefinition.ChartType.Quality,
                            q.DecimalPlaces,
                            GeologicalSourceHelper.UpdateChartDataMaterialClassesWithGrades(provider, q, materialClasses));
                        defs.Add(def);
                    }
                }
            }
        }

        private void RefreshButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Nothing is refreshed unless the schedule setup check passes.
            if (LogicHelpers.CheckScheduleSetup(CurrentSchedule))
            {
                // Only the focused model (or the fallback first model) is refreshed.
                RefreshModels(new [] {CurrentModel});
            }
        }

        private void butRefreshAllCharts_Click(object sender, EventArgs e)
        {
            if (LogicHelpers.CheckScheduleSetup(CurrentSchedule)) {
                RefreshModels(CurrentSchedule.GeologicalModels);
            }
        }

        private void DoRefreshModel(GeologicalModelSource model, IScriptedTaskHost host)
        {
            try {
                // Parameters are prepared on the UI thread through the host before the data
                // refresh runs.
                host.RunOnUI(() => SchedulingHelper.PrepareParameters(CurrentScenario));
                GeologicalSourceHelper.GetChartDataProvider(model).RefreshData(host);
            } catch (InvalidModelAttributeException ex) {
                // An invalid quality attribute is reported in a dialog on the UI thread, naming
                // the quality, the attribute and the model.
                host.RunOnUI(() => VistaDialog.ShowFromXML(() => Properties.DialogResources.ExtractMaterialClasses_InvalidQualityAttribute, ex.QualityName, ex.AttributeName, ex.ModelName));
                // The task is then cancelled through the host.
                host.Cancel();
            }
        }

        private void RefreshModels(IEnumerable<GeologicalModelSource> models)
        {
            // If the licence prompt fails, no task is queued and the charts are not redrawn.
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;
            string taskName = Localizer.Format(() => Logic.Properties.Resources.ScriptProgressTitle_UpdateChartData);
            foreach (var m in models.Where(m => m != null)) {                
                // A per-iteration copy is taken so that each queued lambda refreshes its own
                // model.
                var model = m;  // do not refer to the foreach variable in a closure!
                this.TaskQueue.Add(taskName, host => DoRefreshModel(model, host));
            }
            // All tasks queued under this name are processed. The charts are redrawn afterwards,
            // so they reflect the refreshed data.
            this.TaskQueue.ProcessAll(taskName);
            this.ShowChartsFor(this.CurrentModel);
        }

        private void UpdateVisibleComponents(SummaryDataProvider provider, bool providerCanRefresh)
        {
            // While the step is hidden, the active page is left unchanged.
            if (this.Visible) {
                // Chart data counts as possible only when a provider exists and it can refresh.
                var chartDataPossible = provider != null && providerCanRefresh;
                this.xtraTabControl1.ChooseActivePage(xtraTabPageCharts, xtraTabPageLabels, chartDataPossible);
            }
        }

        private void xtraTabPageLabels_VisibleChanged(object sender, EventArgs e)
        {
            // This handler works only when the labels page has just become visible.
            if (!xtraTabPageLabels.Visible)
                return;
            // Messages are checked in order: no models, then no material classes, then no chart
            // data. When charts are possible, the existing message text is left as it is.
            bool haveModels = CurrentSchedule.GeologicalModels.Count > 0;
            if(haveModels) {
                bool haveMaterialClasses = CurrentSchedule.MaterialClasses.Count > 0;
                if (!haveMaterialClasses) {
                    messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.ValidateSection_NoMaterialClasses);
                } else {
                    var chartDataProvider = GeologicalSourceHelper.GetChartDataProvider(this.CurrentModel);
                    var chartDataPossible = chartDataProvider != null && GeologicalSourceHelper.CanChartDataRefresh(this.CurrentModel);
                    if (!chartDataPossible) {
                        messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.ValidateSection_GenericError);
                    }
                }
            } else {
                messagePanel1.MessageText = Localizer.Format(() => Properties.Resources.ValidateSection_NoModels);
            }
        }
    }
}
