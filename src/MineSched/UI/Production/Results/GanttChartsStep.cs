/*
 * Exports the current scenario's schedule results to MS Project as a Gantt chart, and edits the
 * export settings through a binding source. Connecting a scenario binds its MSProjectSettings
 * object as the Datasource, and the enabled state of the options is refreshed whenever the bound
 * item or a radio group changes. Clicking the export button checks the licence, logs usage and
 * queues RunExport. RunExport builds a converter schedule with per-location quantity units, fills
 * converter options from the settings, and then either updates a matching open chart or creates a
 * new one. It then resets that chart's view. Several helpers read
 * CurrentScenario.MSProjectSettings directly, so they assume a scenario is connected and bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.Results;
using MineSched.Results;
using MineSched.Results.Helpers;
using MineSched.Results.Tables;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.UI.DX;
using MineSched.UI.Licencing;
using MineSched.Util;
using Exceptions=MineSched.Exceptions;
using MineSched.Util.Shared.Licensing;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.UsageLogging;
using MineSched.GanttChartConverter;
using MineSched.GanttChartConverter.MicrosoftProjectImpl;
using MineSched.GanttChartConverter.MicrosoftProjectImpl.Exceptions;
using MineSched.GanttChartConverter.GanttChart;
using MineSched.GanttChartConverter.GanttChartConverterImpl;
using MineSched.GanttChartConverter.Schedule;
using ActivityType = MineSched.Results.Types.ActivityTypes.ActivityType;
namespace MineSched.UI.Production.Results {
    [ToolboxItem(false)]
    public partial class GanttChartsStep : TaskPanel {
        /// <summary>
        /// Each radio item's value is set to an enum member here, so the item indexes must stay in
        /// step with the designer's item order. Otherwise the LOD and InteractionMode bindings
        /// would read or write the wrong choice. The project-name list is filled once at
        /// construction and again whenever its drop-down opens.
        /// </summary>
        public GanttChartsStep() {
            InitializeComponent();

            MineSchedDXUtils.SetValue(radioGroupProjectInteraction.Properties.Items[0], MSProjectOutputSettings.MSProjectInteractionMode.Open, MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            MineSchedDXUtils.SetValue(radioGroupProjectInteraction.Properties.Items[1], MSProjectOutputSettings.MSProjectInteractionMode.Connect, MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);

            MineSchedDXUtils.SetValue(radioGroupLOD.Properties.Items[0], MSProjectOutputSettings.LevelOfDetail.MiningLocations, MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            MineSchedDXUtils.SetValue(radioGroupLOD.Properties.Items[1], MSProjectOutputSettings.LevelOfDetail.BenchPolygonSolids, MineSched.Model.Properties.Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);

            RefreshOpenMSProjectsComboBox();
        }

        /// <summary>
        /// Passes the same scenario reference to all four summary panels shown on the tab pages.
        /// </summary>
        protected override void OnConnectScenarioReference() {
            polygonDescriptionsSummary1.ScenarioReference = ScenarioReference;
            qualityOutputSummary1.ScenarioReference = ScenarioReference;
            ancilliaryActivitiesOutputSummary1.ScenarioReference = ScenarioReference;
            miningLocationQuantityUnitsSummary1.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// Binding must happen before UpdateVisibleComponents, because that method reads the
        /// scenario's settings. The mouse-wheel handlers are removed again in OnDisconnectScenario,
        /// so repeated connects do not stack them.
        /// </summary>
        protected override void OnConnectScenario() {
            Datasource = CurrentScenario.MSProjectSettings;
            UpdateVisibleComponents();
            radioGroupLOD.MouseWheel += IgnoreMouseWheel;
            radioGroupProjectInteraction.MouseWheel += IgnoreMouseWheel;
        }

        protected override void OnDisconnectScenario() {
            Datasource = null;
            radioGroupLOD.MouseWheel -= IgnoreMouseWheel;
            radioGroupProjectInteraction.MouseWheel -= IgnoreMouseWheel;
        }

        /// <summary>
        /// The getter returns null while the binding source holds only the type, because the "as"
        /// cast fails on a Type. EndEdit runs first so that a pending edit is committed to the old
        /// object before the source is swapped. A null value resets the source to the type, which
        /// leaves the bound controls with a schema but no item.
        /// </summary>
        public MSProjectOutputSettings Datasource {
            get { return msProjectOutputSettingsbindingSource.DataSource as MSProjectOutputSettings; }
            set {
                msProjectOutputSettingsbindingSource.EndEdit();
                if (value != null) {
                    MSProjectOutputSettings o = value;
                    msProjectOutputSettingsbindingSource.DataSource = o;
                }
                else {
                    msProjectOutputSettingsbindingSource.DataSource = typeof(MSProjectOutputSettings);
                }
            }
        }

        /// <summary>
        /// CurrentItemChanged is also raised when a property of the bound item changes, so edits
        /// made through the bound editors refresh the enabled state here.
        /// </summary>
        private void msProjectOutputSettingsbindingSource_CurrentItemChanged(object sender, System.EventArgs e) {
            UpdateVisibleComponents();
        }

        /// <summary>
        /// The calendar option applies only when connecting to an existing project. The
        /// summary-task option applies only to the bench/polygon level of detail. The project-name
        /// field is hidden when a new project is opened.
        /// </summary>
        private void UpdateVisibleComponents() {
            checkEditUpdateProjectCalendar.Enabled = !OpenNewProject;
            checkEditShowSummaryTasks.Enabled = !this.UseMiningLocationsLevelOfDetail;
            layoutControlItemProjectName.Visibility = OpenNewProject ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        /// <summary>
        /// Reads CurrentScenario.MSProjectSettings rather than Datasource. After OnConnectScenario
        /// these are the same object, but this throws if no scenario is connected.
        /// </summary>
        private bool OpenNewProject {
            get {
                return CurrentScenario.MSProjectSettings.InteractionMode == MSProjectOutputSettings.MSProjectInteractionMode.Open;
            }
        }

        private bool UseMiningLocationsLevelOfDetail {
            get { return CurrentScenario.MSProjectSettings.LOD == MSProjectOutputSettings.LevelOfDetail.MiningLocations; }
        }

        /// <summary>
        /// If the licence prompt fails, nothing is logged or queued. The two usage properties
        /// reduce the settings to fixed labels: Connect gives "Existing" and any other mode gives
        /// "New". BenchPolygonSolids gives "Benches" and any other LOD gives "Locations".
        /// </summary>
        private void butCreateProjectOutput_Click(object sender, EventArgs e) {
            if (!LicencingManagerExtensions.PromptLicencedForCore(LicensingManager.Instance)) {
                return;
            }
            MSProjectOutputSettings settings = this.Datasource;
            Dictionary<string, string> properties = new Dictionary<string, string>();
            string connectMode = "New";
            if (settings.InteractionMode == MSProjectOutputSettings.MSProjectInteractionMode.Connect) {
                connectMode = "Existing";
            }
            properties.Add("ConnectMode", connectMode);
            string lod = "Locations";
            if (settings.LOD == MSProjectOutputSettings.LevelOfDetail.BenchPolygonSolids) {
                lod = "Benches";
            }
            properties.Add("LOD", lod);

            UsageLogging.WriteFunctionStart("Export to Project", properties);
            // RunExport is queued with a progress caption and then run through ProcessAll, which
            // supplies the ITaskHost used for progress and cancellation.
            this.TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_ExportMSProject, RunExport);
            this.TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgressTitle_ExportMineSchedData);
            UsageLogging.WriteFunctionEnd("Export to Project");
        }

        /// <summary>
        /// Fills the passed options in place and returns, in newColumnNames, the field names that a
        /// newly created chart shows as extra columns. Only active output elements and active
        /// polygon descriptions contribute. An unparsable field name throws a user-handleable error
        /// and stops the export.
        /// </summary>
        private void GetGanttChartConverterOptions(ISchedule schedule, BaseGanttChartOptions options,
            out List<string> newColumnNames
            ) {
            newColumnNames = new List<string>();
            var setting = this.Datasource;
            var scheduleResultsReader = this.CurrentScenario.ResultsReader;
            foreach (var outputElement in (from MSProjectOutputElement s in setting.MSProjectOutputElements where s.Active select s)) {
                NumericOrTextField fieldId;
                if (!TaskFieldHelpers.TryParse(outputElement.ProjectOptionalField, out fieldId)) {
                    throw new Exceptions.UserHandleableException(() => MineSched.UI.Properties.Resources.GanttChartStep_InvalidTaskField, outputElement.ProjectOptionalField);
                }
                Dictionary<string, bool> allowedMaterialClassNames = MineSched.Logic.ScheduleDefinitionHelpers.GeologicalSourceHelper.GetAllowedMaterialClasses(this.CurrentSchedule, outputElement.MaterialClassesWildcard);
                var materialClassesToIncludeNames = allowedMaterialClassNames.Keys;
                // The wildcard is resolved against the schedule definition, and the resulting
                // names then select matching material classes from the converter schedule.
                IMaterialClass[] materialClassesToInclude = schedule.MaterialClasses.Where(m => materialClassesToIncludeNames.Contains(m.Name)).ToArray();

                IMaterialMeasure measure = schedule.Measures.FirstOrDefault(m => m.Name == outputElement.Quality);
                // A numeric mapping needs both a measure named like the element's Quality and at
                // least one included material class. If either is missing, this step adds nothing.
                if (measure != null && materialClassesToInclude.Any()) {
                    options.MiningMeasureToFields.Add(new MiningMeasureToField() {
                        FieldId = fieldId,
                        FieldName = outputElement.UserProjectOptionalField,
                        MaterialClasses = materialClassesToInclude,
                        Measure = measure
                    });
                    newColumnNames.Add(outputElement.UserProjectOptionalField);
                }
                // The same Quality name is also looked up among text user parameters. An element
                // can therefore add both a numeric and a label mapping, and its field name then
                // appears twice in newColumnNames.
                TextUserParameter quality = scheduleResultsReader.MaterialTable.TextUserParameters.FirstOrDefault(t => t.Name == outputElement.Quality);
                if (quality != null) {
                    // Text parameters can only be written to a text field, so a numeric field here
                    // is a user error.
                    if (!fieldId.IsText) {
                        throw new Exceptions.UserHandleableException(() => MineSched.UI.Properties.Resources.GanttChartStep_NumericTaskFieldNotCompatibleWithTextUserParameters, outputElement.ProjectOptionalField);
                    }
                    options.LabelToFields.Add(new LabelToField() {
                        FieldId = fieldId.TextField,
                        FieldName = outputElement.UserProjectOptionalField,
                        LabelName = quality.Name
                    });
                    newColumnNames.Add(outputElement.UserProjectOptionalField);
                }
            }

            // When this is set, sub-location names are replaced with the text data named by
            // NameDField.
            if (this.CurrentScenario.MSProjectSettings.UsePolyDescriptionsInName) {
                options.OverrideSubLocationNamesWithTextFieldData = true;
                options.SubLocationNameOverrideTextFieldName = setting.NameDField;
            }
            foreach (var polygonDescription in (from MSProjectOutputPolygonDescription s in setting.MSProjectOutputPolygonDescriptions where s.Active select s)) {
                TextFieldId fieldId;
                if (!TaskFieldHelpers.TryParse(polygonDescription.MSProjectField, out fieldId)) {
                    throw new Exceptions.UserHandleableException(() => MineSched.UI.Properties.Resources.GanttChartStep_InvalidTextTaskField, polygonDescription.MSProjectField);
                }
                // Column names are prefixed with "POLY_": a DField of "ZONE" becomes "POLY_ZONE".
                string fieldName = string.Format("POLY_{0}", polygonDescription.DField);
                options.SubLocationDataToFields.Add(new SubLocationDataToField() {
                    DataName = polygonDescription.DField,
                    FieldId = fieldId,
                    FieldName = fieldName
                });
                newColumnNames.Add(fieldName);
            }

            // Prefixes and suffixes are matched to ancillary activity types by name. Unmatched
            // names and empty strings are skipped.
            foreach (MSProjectOutputActivity outputActivity in setting.MSProjectOutputActivities) {
                IActivityType ancillaryActivityType = schedule.AncillaryActivityTypes.FirstOrDefault(a => a.Name == outputActivity.Name);
                if (ancillaryActivityType != null) {
                    if (!string.IsNullOrEmpty(outputActivity.Prefix)) {
                        options.ActivityPrefixes.Add(ancillaryActivityType, outputActivity.Prefix);
                    }
                    if (!string.IsNullOrEmpty(outputActivity.Suffix)) {
                        options.ActivitySuffixes.Add(ancillaryActivityType, outputActivity.Suffix);
                    }
                }
            }
            // The mining activity type takes its prefix and suffix from the top-level settings
            // instead of from the activity list.
            if (!string.IsNullOrEmpty(setting.MiningActivityPrefix)) {
                options.ActivityPrefixes.Add(schedule.MiningActivityType, setting.MiningActivityPrefix);
            }
            if (!string.IsNullOrEmpty(setting.MiningActivitySuffix)) {
                options.ActivitySuffixes.Add(schedule.MiningActivityType, setting.MiningActivitySuffix);
            }
        }

        /// <summary>
        /// Builds the converter's view of the results together with a table of quantity unit names,
        /// in two passes. First, each location-unit setting's wildcard is tested against every
        /// mining location name in the results, and the matching locations get that unit for mining
        /// activity. Second, for every active location and every active activity that are both
        /// defined and found in the results by name, the per-activity unit from the location's
        /// ActivityProperties is applied. Pairs without an entry there are skipped.
        /// </summary>
        private GanttChartConverter.ResultsImpl.Schedule GetGanttChartSchedule() {
            var currentMSProjectOutputSettings = this.Datasource;
            var reader = this.CurrentScenario.ResultsReader;

            GanttChartConverter.ResultsImpl.ActivityUnitNames unitNames = new GanttChartConverter.ResultsImpl.ActivityUnitNames();
            foreach (MSProjectLocationQuantiyUnit setting in currentMSProjectOutputSettings.MSProjectLocationQuantiyUnitSettings) {
                MSProjectLocationQuantiyUnit tempSetting = setting; //the compiler gives a warning for the use of the foreach variable within the closure

                foreach (MiningLocation location in (from l in reader.LocationTable.MiningLocations where tempSetting.Location.AcceptItem(l.Name) select l)) {
                    unitNames.SetMiningActivityUnits(location, setting.QuantityUnit);
                }
            }

            foreach (var locationDef in (from l in CurrentScenario.ScheduleDefinition.MiningLocations where l.Active select l)) {
                ProductionLocation location = reader.LocationTable.ProductionLocations.FirstOrDefault(l => l.Name == locationDef.Name);
                if (location != null) {
                    foreach (var activityDef in (from a in CurrentScenario.ScheduleDefinition.ActivitySetup.Activities where a.Active select a)) {
                        ActivityType activity = reader.ActivityTable.ActivityTypes.FirstOrDefault(a => a.Name == activityDef.Name);
                        if (activity != null) {
                            if (locationDef.ActivityProperties.ContainsKey(activityDef)) {
                                ActivityLocationProperties properties = locationDef.ActivityProperties[activityDef];
                                unitNames.SetActivityUnits((MiningLocation)location, activity, properties.MSProjectQuantityUnits);
                            }
                        }
                    }
                }
            }
            return new GanttChartConverter.ResultsImpl.Schedule(reader, unitNames);
        }

        /// <summary>
        /// The UI disables the summary-task option for MiningLocations, which matches
        /// ShowSummaryTasks only mattering in the BenchPolygonSolids branch.
        /// </summary>
        private GanttChartConverter.GanttChartConverterImpl.LevelOfDetail GetGanttChartConverterLevelOfDetail() {
            MSProjectOutputSettings currentMSProjectOutputSettings = this.Datasource;
            // Locations only is the default for any LOD value not handled below.
            GanttChartConverter.GanttChartConverterImpl.LevelOfDetail lod = GanttChartConverter.GanttChartConverterImpl.LevelOfDetail.LocationsOnly;
            if (currentMSProjectOutputSettings.LOD == MSProjectOutputSettings.LevelOfDetail.MiningLocations) {
                lod = GanttChartConverter.GanttChartConverterImpl.LevelOfDetail.LocationsOnly;
            }
            else if (currentMSProjectOutputSettings.LOD == MSProjectOutputSettings.LevelOfDetail.BenchPolygonSolids) {
                lod = currentMSProjectOutputSettings.ShowSummaryTasks ?
                    GanttChartConverter.GanttChartConverterImpl.LevelOfDetail.SubLocationsWithSummaries : GanttChartConverter.GanttChartConverterImpl.LevelOfDetail.SubLocationsOnly;
            }
            return lod;
        }

        /// <summary>
        /// Stops with a user-handleable error when the results reader holds no schedule. The
        /// schedule is built outside the try block, so MS Project error translation does not apply
        /// to it.
        /// </summary>
        private void RunExport(ITaskHost host) {
            var currentMSProjectOutputSettings = this.Datasource;
            // In Connect mode an open chart is looked for first. If no chart matches the name, the
            // code falls through to creating a new chart.
            bool useOpenProject = currentMSProjectOutputSettings.InteractionMode == MSProjectOutputSettings.MSProjectInteractionMode.Connect;
            if (!CurrentScenario.ResultsReader.IsPopulated()) {
                throw new Exceptions.UserHandleableException(() => MineSched.UI.Properties.Resources.GanttChartStep_NoScheduleCreated);
            }
            MineSched.GanttChartConverter.ResultsImpl.Schedule gcSchedule = GetGanttChartSchedule();
            try {
                MSProjectGanttChartFactory factory = new MSProjectGanttChartFactory(true);
                GanttChartConverterProgressFeedback progressFeedback = new GanttChartConverterProgressFeedback(this.CurrentScenario, host.Progress);
                GanttChartConverter.GanttChartConverterImpl.GanttChartConverter converter = new GanttChartConverter.GanttChartConverterImpl.GanttChartConverter(currentMSProjectOutputSettings.ShowResources,  GetGanttChartConverterLevelOfDetail());
                IGanttChart openChart = null;

                if (useOpenProject) {
                    // Reads the text directly from the combo box instead of the bound ProjectName.
                    // The name matches with or without the extension: "Plan" also matches
                    // "Plan.mpp", and "Plan.mpp" also matches "Plan".
                    string userInputFileName = this.comboBoxEditProjectName.Text;
                    string possibleOtherFileName = userInputFileName.EndsWith(".mpp")
                        ? userInputFileName.Remove(userInputFileName.Length - ".mpp".Length)
                        : userInputFileName + ".mpp";
                    openChart = factory.Application.OpenGanttCharts.FirstOrDefault(p => p.Name == userInputFileName || p.Name == possibleOtherFileName);
                }
                
                List<string> newColumnNames;
                string defaultCalendarName;
                // The update path takes UpdateCalendars from the check box. The chart is made
                // active before Update runs.
                if (useOpenProject && openChart!=null) {   
                    var updateOptions = new UpdateGanttChartOptions
                    {
                        UpdateCalendars = this.checkEditUpdateProjectCalendar.Checked,
                    };
                    GetGanttChartConverterOptions(gcSchedule, updateOptions, out newColumnNames);
                    defaultCalendarName = updateOptions.DefaultCalendarName;
                    
                    factory.Application.ActiveGanttChart = openChart;
                    converter.Update(gcSchedule,
                        openChart,
                        updateOptions,
                        progressFeedback
                        );
                    // The fourth argument tells ResetViewInMSProject that this is an update, so
                    // the existing chart keeps its task table.
                    ResetViewInMSProject(openChart, factory, defaultCalendarName, true, newColumnNames);
                }
                else {
                    var createOptions = new CreateGanttChartOptions();
                    GetGanttChartConverterOptions(gcSchedule, createOptions, out newColumnNames);
                    defaultCalendarName = createOptions.DefaultCalendarName;                   

                    openChart = converter.Create(gcSchedule, factory, createOptions,
                        progressFeedback
                        );
                    ResetViewInMSProject(openChart, factory, defaultCalendarName, false, newColumnNames);
                }
            }
            catch (MSProjectNotRespondingException ex) {
                // Failures to reach or talk to MS Project are rethrown as user-handleable errors,
                // with the original exception attached.
                throw new Exceptions.UserHandleableException(ex, () => MineSched.UI.Properties.Resources.GanttChartStep_MicrosoftProjectNotResponding);
            }
            catch (MSProjectNotFoundException ex) {
                throw new Exceptions.UserHandleableException(ex, () =>MineSched.UI.Properties.Resources.GanttChartStep_MicrosoftProjectNotFound);
            }
            catch (System.Runtime.InteropServices.COMException ex) {
                throw new Exceptions.UserHandleableException(ex, () => MineSched.UI.Properties.Resources.GanttChartStep_MicrosoftProjectConnectionFailedDuringExport);
            }
        }

        /// <summary>
        /// Does nothing unless a chart exists and the application is open and responding. The
        /// timescale's non-working time comes from the default calendar named by the options. Only
        /// a newly created chart gets the "MineSched_Parameters" task table built from the
        /// collected column names.
        /// </summary>
        private void ResetViewInMSProject(IGanttChart ganttChart, MSProjectGanttChartFactory factory, string defaultCalendarName, bool isUpdateGanttChart, List<string> newColumnNames) {
            if (ganttChart != null && factory.Application.IsOpenAndResponding) {
                factory.Application.ActiveGanttChart = ganttChart;
                factory.Application.SetTimescaleNonWorkingFromCalendar(defaultCalendarName);
                factory.Application.ZoomTimescaleToEntireProject();
                if (!isUpdateGanttChart) {
                    factory.Application.CreateAndApplyTaskTable("MineSched_Parameters", newColumnNames);
                }
            }
        }

        private void radioGroupLOD_EditValueChanged(object sender, System.EventArgs e) {           
            UpdateVisibleComponents();
        }

        private void radioGroupCreateNewProject_EditValueChanged(object sender, System.EventArgs e) {
            UpdateVisibleComponents();
        }

        /// <summary>
        /// Refreshing on every drop-down keeps the list matched to the projects open at that
        /// moment.
        /// </summary>
        private void comboBoxEditProjectName_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
            RefreshOpenMSProjectsComboBox();
        }

        /// <summary>
        /// The list is cleared first. It stays empty when no running instance is found, or when any
        /// exception occurs while reading it, because such exceptions are swallowed.
        /// </summary>
        private void RefreshOpenMSProjectsComboBox() {
            this.comboBoxEditProjectName.Properties.Items.Clear();
            try {
                MSProjectApplicationReference projectApp = MSProjectApplicationReference.GetRunningInstance();
                if (projectApp != null) {
                    object[] items = (from g in projectApp.OpenGanttCharts select g.Name).ToArray();
                    this.comboBoxEditProjectName.Properties.Items.AddRange(items);
                }
            }
            catch (Exception) {
            }

        }


        /// <summary>
        /// Adapts the converter's progress callbacks to the task host's feedback and to scenario
        /// logging.
        /// </summary>
        private class GanttChartConverterProgressFeedback : IGanttChartConverterProgressFeedback {
            private readonly Scenario scenario;
            private readonly IProgressFeedback progressFeedback;
            public GanttChartConverterProgressFeedback(Scenario scenario, IProgressFeedback progressFeedback)
            {
                this.scenario = scenario;
                this.progressFeedback = progressFeedback;
            }

            public void Start() {
                // The range is fixed at 0–100 to match the scaling in Update.
                progressFeedback.SetProgressRange(0, 100);
            }

            public void Update(double percentComplete) {
                // The fraction is scaled and truncated: 0.375 gives 37, and 0.999 gives 99.
                progressFeedback.Progress = (int)(percentComplete * 100);
            }

            public void End() {
            }

            public void Message(string key, params string[] args) {               
                // Messages and warnings are logged with the same call, so the log does not tell
                // them apart.
                this.scenario.Log(0, null, key, args);
            }

            public void Warning(string key, params string[] args) {              
                this.scenario.Log(0, null, key, args);
            }

            public void Error(string key, params string[] args) {
                // A converter error aborts the export. The key becomes the error's message text,
                // and its arguments are passed on as objects.
                throw new Exceptions.UserHandleableException(() => key, args.Select(a => (object)a).ToArray());
            }

            /// <summary>
            /// Cancellation is polled by the converter from the host's Cancelling flag.
            /// </summary>
            public bool CancelRequested {
                get { return this.progressFeedback.Cancelling; }
            }
        }
    }
}
