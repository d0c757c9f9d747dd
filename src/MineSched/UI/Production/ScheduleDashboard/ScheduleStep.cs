/*
 * Holds the production dashboard step that checks, prepares and runs a schedule when the run
 * button is clicked. The click handler works through licence, period, constraint,
 * working-directory, rescheduling and missing-model checks, then queues tasks for
 * TaskQueue.ProcessAll in a fixed order: prepare-model validation, development and production
 * preparation, schedule validation, the run, and loading results. The instance field runSchedule
 * is the shared gate: the click handler, CheckRescheduling and the prepare-model confirmation
 * handler can all clear it, and DoRunSchedule cancels its task when it is false. Run progress
 * comes back through each run's observable sequence, which swaps the button image between pause
 * and create-schedule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Logic.PrepareModel;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Haulage;
using MineSched.Model.Validation;
using MineSched.UI.Dialogs;
using MineSched.UI.DX;
using MineSched.UI.ErrorHandling;
using MineSched.UI.Licencing;
using MineSched.UI.Production.ScheduleDashboard.Parts;
using MineSched.UI.Properties;
using MineSched.UI.Utils;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.UsageLogging;
using MineSched.Util.Shared.Licensing;
using DialogResources = MineSched.UI.Properties.DialogResources;
using ModelResource = MineSched.Model.Properties.Resources;
using LogicResources = MineSched.Logic.Properties.Resources;

namespace MineSched.UI.Production.ScheduleDashboard
{
    /// <summary>
    /// Hidden from the designer toolbox; the step is built in code and wired to a scenario through
    /// OnConnectScenarioReference.
    /// </summary>
    [ToolboxItem(false)]
    public class ScheduleStep : TaskPanel
    {
        /// <summary>
        /// Static, so a remembered prepare-model answer is shared by every ScheduleStep instance in
        /// the process, not kept per step.
        /// </summary>
        public static bool RememberPrepareModelChoice;
        /// <summary>
        /// Reused as DoPrepareModel whenever the confirmation dialog is skipped, either because
        /// RememberPrepareModelChoice is set or because the dialog was already answered during the
        /// current run.
        /// </summary>
        public static bool LastPrepareModelChoice;

        /// <summary>
        /// Reset to false before each run, so the confirmation dialog is shown at most once per
        /// run; later confirmation events in the same run reuse LastPrepareModelChoice.
        /// </summary>
        private bool confirmPrepareModelHandlerAlreadyRun = false;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton butRunSchedule;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
        private MineSched.UI.Production.ScheduleDashboard.Parts.PeriodDefinitionsControl periodDefinitionsPart1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DashboardArea dashboardArea1;
        /// <summary>
        /// Cleared by a declined rescheduling prompt, the missing-models prompt or a cancelled
        /// prepare-model confirmation; DoRunSchedule reads it inside the task queue, after the
        /// earlier tasks have run.
        /// </summary>
        private bool runSchedule = true;
        /// <summary>
        /// Each entry gets the step's ScenarioReference on connect and null on disconnect.
        /// </summary>
        private List<ScenarioAwareControl> _ScenarioControls = new List<ScenarioAwareControl>();

        public ScheduleStep()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because both controls must exist before the
            // dashboard can take the period control's results range.
            dashboardArea1.ResultsPeriodRange = periodDefinitionsPart1.DashboardResultsPeriodRange;
        }

        /// <summary>
        /// Passes the reference to the child controls and subscribes to NewScheduleRun, so runs
        /// started from anywhere on this reference update the button.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            foreach (ScenarioAwareControl control in _ScenarioControls)
                control.ScenarioReference = ScenarioReference;

            periodDefinitionsPart1.ScenarioReference = ScenarioReference;

            dashboardArea1.ScenarioReference = ScenarioReference;

            ScenarioReference.NewScheduleRun += ScenarioReference_NewScheduleRun;
        }

        protected override void OnDisconnectScenarioReference()
        {
            periodDefinitionsPart1.ScenarioReference = null;
            foreach (ScenarioAwareControl control in _ScenarioControls)
                control.ScenarioReference = null;
            // Removes the handler added on connect, so a detached step stops reacting to new runs.
            ScenarioReference.NewScheduleRun -= ScenarioReference_NewScheduleRun;
        }

        /// <summary>
        /// Returns true only when the constraint dialog over the schedule's locations is closed
        /// with OK; any other result stops the click handler.
        /// </summary>
        private bool CheckLocationConstraints()
        {
            using (ConstraintValidationDialog conDialog = new ConstraintValidationDialog(CurrentSchedule.Locations))
                return DialogResult.OK == conDialog.ShowDialog(this);
        }

        void ScenarioReference_NewScheduleRun(object sender, NewScheduleRunEventArgs args)
        {
            // Each run carries its own observable Sequence, and every event on it is forwarded to
            // OnScheduleRunEvent.
            args.Sequence.Subscribe(e => OnScheduleRunEvent(e));
        }

        /// <summary>
        /// Events can be raised from the queued task code rather than the UI thread, so the image
        /// change is marshalled with Invoke when InvokeRequired is true. Started shows the pause
        /// image, Stopped restores the create-schedule image, and other event types change nothing.
        /// </summary>
        void OnScheduleRunEvent(SchedulingRunningEventArgs args)
        {
            Action action = () =>
            {
                switch (args.Type)
                {
                    case SchedulingRunningEventType.Started:
                        butRunSchedule.Image = Resources._56Pause64;
                        break;
                    case SchedulingRunningEventType.Stopped:
                        butRunSchedule.Image = Resources._17_create_schedule64;
                        break;
                }
            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        private void butRunSchedule_Click(object sender, EventArgs e)
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            // With no period definitions there is nothing to schedule, so the click does nothing.
            if (CurrentSchedule.PeriodDefinitions.Count == 0)
                return;

            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;
          
            using (new WaitCursor())
            {
                if (!CheckLocationConstraints())
                    return;
            }

            // If no working directory exists, the user is asked to save, and the folder of the
            // chosen file becomes the working directory. If they decline or cancel,
            // WorkingDirectoryExists stays false and the check below skips the run without a
            // message.
            if (!CurrentScenario.WorkingDirectoryExists
                && DialogResult.Yes == VistaDialog.ShowFromXML(() => DialogResources.Dashboard_ConfirmScenarioSave))
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = Localizer.Format(() => Resources.MineSchedScenarioFile_Filter);
                    if (DialogResult.OK == dlg.ShowDialog())
                        CurrentScenario.WorkingDirectory = Path.GetDirectoryName(dlg.FileName);
                }
            }

            int dataAvailableToPeriod = ReschedulingHelper.GetReschedulingDataAvailability(CurrentScenario);

            // The reschedule start may not be later than the earliest changed period or the last
            // period with data. Example: the earliest change falls in period 7 and data exists up
            // to period 5, so allowedStart is 5.
            int allowedStart = Math.Min(GetAllowedRescheduleStartPeriod(), dataAvailableToPeriod);

            // These are copied to the scenario before CheckRescheduling, which reads
            // CurrentScenario.RescheduleStart.
            CurrentScenario.RescheduleEnabled = periodDefinitionsPart1.ReschedulingAvailable;
            CurrentScenario.RescheduleStart = periodDefinitionsPart1.RescheduleStart;
            CurrentScenario.RescheduleEnd = periodDefinitionsPart1.RescheduleEnd;
            // When rescheduling is not available, no rescheduling prompt is shown and the run goes
            // ahead.
            runSchedule = !periodDefinitionsPart1.ReschedulingAvailable || CheckRescheduling(allowedStart, dataAvailableToPeriod);

            if (runSchedule
             && CurrentScenario.WorkingDirectoryExists
             && LogicHelpers.CheckScheduleSetup(CurrentSchedule))
            {
                // Gathers the names of geological models that a location refers to but that report
                // Exists as false.
                List<string> missingModels = new List<string>();
                foreach (LocationDefinition loc in CurrentSchedule.Locations)
                {
                    if (loc.GeologicalSource != null
                        && loc.GeologicalSource.Model != null
                        && !loc.GeologicalSource.Model.Exists)
                    {
                        missingModels.Add(loc.GeologicalSource.Name);
                    }
                }

                runSchedule = true;
                if (missingModels.Any())
                {
                    // Several locations can share a source, so names are made distinct before
                    // being listed one per line in the confirmation dialog.
                    string[] modelNames = missingModels.Distinct().ToArray();
                    MessageBoxHelpers.FocusMessageBoxLink();
                    DialogResult missingModelsResult =
                        VistaDialog.ShowFromXML(() => DialogResources.Dashboard_ConfirmMissingModels,
                            String.Join(Environment.NewLine, modelNames));
                    // Any answer other than Yes, including closing the dialog, stops the run.
                    if (DialogResult.Yes != missingModelsResult)
                    {
                        runSchedule = false; //User has selected not to carry on
                    }
                }

                if (runSchedule)
                {
                    if (CurrentScenario != null)
                    {
                        // The control's range is copied again because CheckRescheduling may have
                        // moved the start to the data-availability or allowed period.
                        CurrentScenario.RescheduleStart = periodDefinitionsPart1.RescheduleStart;
                        CurrentScenario.RescheduleEnd = periodDefinitionsPart1.RescheduleEnd;
                    }

                    using (var newScheduleRun = new SchedulingRun(CurrentScenario))
                    {
                        try
                        {
                            UsageLogging.WriteFunctionStart("Create schedule");
                            if (CurrentScenario != null)
                            {
                                var usage = CurrentScenario.GetScenarioUsage();
                                UsageLogging.WriteFunctionDetails(usage);
                            }
                            // The run is announced before any task runs, so subscribers, including
                            // this step's NewScheduleRun handler, are listening before Started is
                            // sent.
                            ScenarioReference.OnNewScheduleRun(newScheduleRun);

                            var pmm = new PrepareModelManager(CurrentScenario);
                            confirmPrepareModelHandlerAlreadyRun = false;
                            // The handler is attached before any preparation work, so confirmation
                            // events raised by the manager are answered by
                            // confirmPrepareModelHandler.
                            pmm.PrepareModelConfirmation += confirmPrepareModelHandler;
                            pmm.RefreshHeadingsPrepareModelStatus(CurrentDevelopment.Design.Headings);

                            // Where is deferred, so this is evaluated when
                            // DoPrepareModelDevelopment enumerates it, after the status refresh
                            // above. Headings whose model is among the missing ones are left out;
                            // headings with no model are kept.
                            IEnumerable<Heading> invalidHeadings = CurrentDevelopment.Design.Headings.Where(
                                h => !h.IsPrepareModelCurrent && (h.InitialParameters.Model == null || !missingModels.Contains(h.InitialParameters.Model.Name)));

                            // confirmPrepareModelHandler can clear runSchedule when the user
                            // cancels the confirmation dialog.
                            if (runSchedule)
                            {
                                // The updater is disposed once ProcessAll returns, before
                                // FinishUpdateDashboard is called below.
                                using (new BackgroundDashboardUpdater(newScheduleRun, dashboardArea1))
                                {
                                    // Tasks run in the order added: validation before preparation,
                                    // preparation before the run, and loading results last. Some
                                    // progress labels are shared between two tasks.
                                    TaskQueue.Add(Localizer.Format(() => LogicResources.ScriptProgress_PrepareModel), host => DoPrepareModelValidation(host));
                                    TaskQueue.Add(Localizer.Format(() => LogicResources.ScriptProgress_PrepareModelDevelopment),
                                        host => DoPrepareModelDevelopment(pmm, invalidHeadings, host));
                                    TaskQueue.Add(Localizer.Format(() => LogicResources.ScriptProgress_PrepareModel), host => DoPrepareModelProduction(pmm, host));

                                    TaskQueue.Add(Localizer.Format(() => LogicResources.ScriptProgress_RunSchedule), host => DoScheduleValidation(host));
                                    TaskQueue.Add(Localizer.Format(() => LogicResources.ScriptProgress_RunSchedule),
                                        host => DoRunSchedule(host, newScheduleRun, allowedStart));
                                    TaskQueue.Add(Localizer.Format(() => Resources.Dashboard_Updating),
                                        host => UpdateFromScheduleResults(host));

                                    TaskQueue.ProcessAll(Localizer.Format(() => LogicResources.ScriptProgressTitle_RunSchedule));

                                    // Reached after ProcessAll returns, including when a task
                                    // called host.Cancel.
                                    newScheduleRun.OnCompleted(); //This will set the event to IsCompleted
                                }

                                dashboardArea1.FinishUpdateDashboard();
                            }

                            UsageLogging.WriteFunctionEnd("Create schedule");
                        }
                        catch (Exception ex)
                        {
                            // The run is marked in error and usage is logged with -1 before the
                            // exception is rethrown to the caller.
                            newScheduleRun.OnError(ex); //This will set the event to IsCompleted
                            UsageLogging.WriteFunctionEnd("Create schedule", -1);
                            throw;
                        }
                    }
                }
            }
        }

        private void DoPrepareModelValidation(IScriptedTaskHost host)
        {
            // Prepare-model validation passes null as the warning callback, while schedule
            // validation passes ConfirmHaulageWarnings.
            bool cancelled = !ScheduleValidator.ValidateScenario(CurrentScenario, ValidationClasses.PrepareModelValidationElements, null);
            if (cancelled)
                host.Cancel();
        }

        private void DoScheduleValidation(IScriptedTaskHost host)
        {
            bool cancelled = !ScheduleValidator.ValidateScenario(CurrentScenario, ValidationClasses.ScheduleCreationValidationElements, ConfirmHaulageWarnings);
            if (cancelled)
                host.Cancel();
        }

        private bool DoPrepareModelDevelopment(PrepareModelManager pmm, IEnumerable<Heading> invalidHeadings, IScriptedTaskHost host)
        {
            bool finishedPMD = false;
            try
            {
                // Only headings that have been invalidated are prepared, and only from the given
                // list.
                finishedPMD = pmm.PrepareModelDevelopment(
                    invalidHeadings, DevelopmentPrepareModelBehaviour.OnlyPrepareInvalidatedHeadings, DevelopmentPrepareModelFiltering.UseOnlyGivenHeadings, host);
            }
            catch (GeometryReaderException ex)
            {
                // A geometry read failure is reported on the UI thread; finishedPMD stays false,
                // so the task then cancels.
                host.RunOnUI(() => VistaDialog.ShowError(Resources.Geometry_LoadFailedError_Title,
                    string.Format(Resources.Geometry_LoadFailedError_Body,
                        ex.Filename)));
            }
            if (!finishedPMD)
            {
                host.Cancel();
                return false;
            }
            return true;
        }

        private bool DoPrepareModelProduction(PrepareModelManager pmm, IScriptedTaskHost host)
        {
            // A false result from PrepareModel cancels the host, the same way as a failed
            // development preparation.
            bool finished = pmm.PrepareModel(host);
            if (!finished)
            {
                host.Cancel();
                return false;
            }
            return true;
        }
         
        private void DoRunSchedule(IScriptedTaskHost host, IObserver<SchedulingRunningEventArgs> scheduleRun, int allowedStart)
        {
            // Checked here, inside the queue, because the prepare-model confirmation earlier in
            // the queue can clear runSchedule.
            if (!runSchedule)
            {
                host.Cancel();
                return;
            }

            //Tell any objects holding results (dashboards, reports etc) that the results are about to be recreated
            CurrentScenario.CachedResults.ClearReportedValues();
            // Results are reset before Started is sent, so subscribers reacting to Started see the
            // results already cleared.
            CurrentScenario.ResetResults();

            //Notify subscribers schedule is now being run
            scheduleRun.OnNext(new SchedulingRunningEventArgs { Type = SchedulingRunningEventType.Started }); //This will set the event to IsRunning

            // While the run is in progress, the progress cancel button shows the pause image; it
            // is cleared again after Stopped.
            host.Progress.CancelImage = Resources._56Pause32;

            // The previous scenario is saved before the engine overwrites the results, and
            // reported values are cleared once more after saving.
            ReschedulingHelper.SavePreviousScenario(CurrentScenario);
            CurrentScenario.CachedResults.ClearReportedValues();

            Logic.ScheduleEngineConverter.NewSchedulingHelper.RunSchedule(CurrentScenario, host);

            //Notify subscribers schedule completed
            scheduleRun.OnNext(new SchedulingRunningEventArgs { Type = SchedulingRunningEventType.Stopped });
            host.Progress.CancelImage = null;
        }

        /// <summary>
        /// Called by schedule validation for each problem; returning false stops validation and
        /// cancels the task. Only material-movement-rule problems set suppressFurtherWarnings to
        /// false; haul-route problems prompt with it set true, and other problems pass without a
        /// prompt.
        /// </summary>
        private bool ConfirmHaulageWarnings(Problem problem, out bool suppressFurtherWarnings)
        {
            suppressFurtherWarnings = true;
            if (problem.ProblemContext.Source is MaterialMovementRule)
            {
                suppressFurtherWarnings = false;
                return VistaDialog.ShowFromXML(() => DialogResources.MaterialMovement_Haulage_ConfirmWarning) == DialogResult.Yes;
            }
            if (problem.ProblemContext.Source is HaulRoute)
            {
                return VistaDialog.ShowFromXML(() => DialogResources.Schedule_Haulage_ConfirmWarning) == DialogResult.Yes;
            }
            return true;
        }

        private bool CheckRescheduling(int allowedStart, int dataAvailableToPeriod)
        {
            // A start above period 1 means a partial reschedule, so the start is checked against
            // data availability first and the allowed period second. Example: start 8, data to 6,
            // allowed 4. Answering Yes twice moves the start to 6 and then to 4, and Cancel at
            // either prompt stops the run.
            if (CurrentScenario.RescheduleStart > 1)
            {
                if (CurrentScenario.RescheduleStart > dataAvailableToPeriod)
                {
                    DialogResult result = AskAboutReschedulingBeingUnavailable(dataAvailableToPeriod);
                    // Yes lowers the start, No keeps it, and any other result returns false so the
                    // run is abandoned.
                    if (result == DialogResult.Yes)
                    {
                        ScenarioReference.CurrentScenario.RescheduleStart = dataAvailableToPeriod;
                        periodDefinitionsPart1.RescheduleStart = dataAvailableToPeriod;
                    }
                    else if (result != DialogResult.No)
                    {
                        return false;
                    }
                }

                if (CurrentScenario.RescheduleStart > allowedStart)
                {
                    DialogResult result = AskAboutRescheduling(allowedStart);
                    if (result == DialogResult.Yes)
                    {
                        ScenarioReference.CurrentScenario.RescheduleStart = allowedStart;
                        periodDefinitionsPart1.RescheduleStart = allowedStart;
                    }
                    else if (result != DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            else // check if user wants to re-schedule with a large number of locations
            {
                // At period 1 with rescheduling available, a large model triggers a storage
                // prompt. Example: 4,000 locations plus 1,500 headings is 5,500, which is over
                // 5,000. Yes enables rescheduling, No disables it, and Cancel aborts.
                if (periodDefinitionsPart1.ReschedulingAvailable
                    && (CurrentScenario.ScheduleDefinition.Locations.Count + CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.Headings.Length) > 5000)
                {
                    DialogResult result = AskAboutReschedulingStorage();
                    if (result == DialogResult.Yes)
                    {
                        CurrentScenario.RescheduleEnabled = true;
                    }
                    else if (result == DialogResult.No)
                    {
                        CurrentScenario.RescheduleEnabled = false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Updates results that are generated in C#. This will happen after the schedule has been run, and only needs to be
        /// run when a result is needed.
        /// </summary>
        /// <param name="host">The host on which this task is being run.</param>
        private void UpdateFromScheduleResults(IScriptedTaskHost host)
        {
            //force the granular results reading
            CurrentScenario.ResetResults();

            // The loaders run on the UI thread through RunOnUI, and the dashboard is refreshed
            // after they return.
            host.RunOnUI(() => UpdateFromScheduleResults(CurrentScenario, CurrentScenario.WorkingDirectory));
            dashboardArea1.UpdateDashboardAfterScheduling();
        }

        private DialogResult AskAboutRescheduling(int allowedStart)
        {
            return VistaDialog.ShowFromXML(() => DialogResources.Reschedule_Confirm, allowedStart.ToString(), CurrentScenario.RescheduleStart.ToString());
        }
        /// <summary>
        /// The parameter receives dataAvailableToPeriod from CheckRescheduling and, like
        /// AskAboutRescheduling, is shown alongside the current reschedule start.
        /// </summary>
        private DialogResult AskAboutReschedulingBeingUnavailable(int allowedStart)
        {
            return VistaDialog.ShowFromXML(() => DialogResources.Reschedule_Confirm_Unavailable, allowedStart.ToString(), CurrentScenario.RescheduleStart.ToString());
        }

        private DialogResult AskAboutReschedulingStorage()
        {
            return VistaDialog.ShowFromXML(() => DialogResources.Reschedule_Confirm_Many_Locations);
        }

        /// <summary>
        /// Maps the date of the earliest scenario change to a period number, counting from the
        /// scheduling start date.
        /// </summary>
        private int GetAllowedRescheduleStartPeriod()
        {
            LabelledDateTime earliestChange = ReschedulingHelper.FindEarliestChange(CurrentScenario);
            ScheduleDefinition scheduleDef = CurrentScenario.ScheduleDefinition;
            return scheduleDef.PeriodDefinitions.GetPeriodForDate(scheduleDef.SchedulingStartDate, earliestChange.DateTime);
        }

        static ScheduleStep()
        {
            RememberPrepareModelChoice = false;
            LastPrepareModelChoice = false;
        }

        private void confirmPrepareModelHandler(object source, PrepareModelManager.PrepareModelConfirmationEventArgs e)
        {
            // When the dialog is skipped, scheduling and the timestamp are always on, and only the
            // prepare-model choice comes from the stored answer.
            if (RememberPrepareModelChoice || confirmPrepareModelHandlerAlreadyRun)
            {
                e.DoSchedule = true;
                e.WriteTimeStamp = true;
                e.DoPrepareModel = LastPrepareModelChoice;
            }
            else
            {
                using (var dialog = new PrepareModelConfirmationForm())
                {
                    DialogResult result = dialog.ShowDialog();
                    // Cancel turns every option off and clears runSchedule. The answer is
                    // remembered only when the user did not cancel and ticked RememberChoice.
                    e.DoSchedule = result != DialogResult.Cancel;
                    e.DoPrepareModel = e.DoSchedule && dialog.DoPrepareModel;
                    e.WriteTimeStamp = e.DoSchedule && dialog.WriteTimeStamp;
                    LastPrepareModelChoice = e.DoPrepareModel;
                    RememberPrepareModelChoice = e.DoSchedule && dialog.RememberChoice;
                    runSchedule = e.DoSchedule;
                }
            }
            // Set in both branches, so any further confirmation in the same run reuses
            // LastPrepareModelChoice.
            confirmPrepareModelHandlerAlreadyRun = true;
        }

        private void UpdateFromScheduleResults(Scenario scenario, string workingDir)
        {
            // Logged as a block labelled with the scenario name and working directory. Reported
            // values are cleared, then the material movement, production, target and development
            // results are each loaded into the scenario.
            using (MSLog.Block("UpdateFromScheduleResults({0},{1})", scenario.Name, workingDir))
            {
                scenario.CachedResults.ClearReportedValues();
                SchedulingHelper.LoadScheduledMaterialMovement(scenario);
                SchedulingHelper.LoadScheduledProductionDetailedResources(scenario);
                SchedulingHelper.LoadScheduledTargets(scenario);
                SchedulingHelper.LoadScheduledProductionSummaryResources(scenario);
                SchedulingHelper.LoadScheduledDevelopmentProgress(scenario);
                SchedulingHelper.LoadScheduledDevelopmentSummary(scenario);
                SchedulingHelper.LoadScheduledDevelopmentSummaryResources(scenario);
                SchedulingHelper.LoadScheduledDevelopmentDetailed(scenario);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, before the base class disposes
            // the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the run button sits at the left at a fixed 87-pixel width with the
        /// period definitions control beside it, the dashboard area is a separate child, and the
        /// button's Click is wired to butRunSchedule_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleStep));
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.butRunSchedule = new DevExpress.XtraEditors.SimpleButton();
            this.periodDefinitionsPart1 = new MineSched.UI.Production.ScheduleDashboard.Parts.PeriodDefinitionsControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dashboardArea1 = new MineSched.UI.Production.ScheduleDashboard.DashboardArea();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.butRunSchedule);
            this.layoutControl1.Controls.Add(this.periodDefinitionsPart1);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // butRunSchedule
            // 
            resources.ApplyResources(this.butRunSchedule, "butRunSchedule");
            this.butRunSchedule.Appearance.Options.UseTextOptions = true;
            this.butRunSchedule.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.butRunSchedule.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.butRunSchedule.Image = global::MineSched.UI.Properties.Resources._17_create_schedule64;
            this.butRunSchedule.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.butRunSchedule.Name = "butRunSchedule";
            this.butRunSchedule.StyleController = this.layoutControl1;
            this.butRunSchedule.Click += new System.EventHandler(this.butRunSchedule_Click);
            // 
            // periodDefinitionsPart1
            // 
            resources.ApplyResources(this.periodDefinitionsPart1, "periodDefinitionsPart1");
            this.periodDefinitionsPart1.Name = "periodDefinitionsPart1";
            this.periodDefinitionsPart1.SelectedDay = null;
            this.periodDefinitionsPart1.Title = "";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(946, 87);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.periodDefinitionsPart1;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(87, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(857, 85);
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.butRunSchedule;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(87, 83);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(87, 83);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(87, 85);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // dashboardArea1
            // 
            resources.ApplyResources(this.dashboardArea1, "dashboardArea1");
            this.dashboardArea1.Name = "dashboardArea1";
            this.dashboardArea1.Title = "";
            // 
            // ScheduleStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dashboardArea1);
            this.Controls.Add(this.layoutControl1);
            this.Name = "ScheduleStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
