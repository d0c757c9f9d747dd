/*
 * Manages the open scenario for the desktop application. It picks a startup action from
 * command-line switches and opens, creates, imports and saves scenarios through dialogs, while
 * holding a file lock on the scenario that is open. Loading and saving are queued as tasks on the
 * shell's task queue, and their results are used only when ProcessAll reports success. Opening,
 * creating and importing install the result through SetLoadedScenario, which releases the old lock
 * before locking the new file and connecting the scenario to the shell's ScenarioReference. Saving
 * goes through DoSave, which may reopen the file it wrote. Before the current scenario is
 * replaced, callers ask the modal section controller to leave and offer to save unsaved changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Logic.IO;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.IO;
using MineSched.UI.DX;
using MineSched.UI.ErrorHandling;
using MineSched.UI.ImportExport;
using MineSched.UI.Production;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Properties;
using MineSched.UI.Spreadsheet;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.UsageLogging;

namespace MineSched.UI.App
{
    public partial class MineSchedApplication : IDisposable
    {
        /// <summary>
        /// Tells DoSave what to do after a successful write. ReopenIfNecessary reopens the file
        /// only when relative paths were adjusted; otherwise it just updates the scenario's
        /// filename and working directory. AlwaysReopen reloads the written file in every
        /// successful case.
        /// </summary>
        [NonLocalised]
        private enum SaveOptions
        {
            ReopenIfNecessary,
            AlwaysReopen,
        }


        /// <summary>
        /// Set by LoadScenario and NewScenarioFromDialog. Its LoadedScenarioVersion is what
        /// OlderVersionLoaded compares against the current version.
        /// </summary>
        public Scenario LastLoadedScenario { get; set; }

        /// <summary>
        /// The raw command-line arguments, parsed once in the constructor and exposed unchanged
        /// through Arguments.
        /// </summary>
        private string[] arguments;
        /// <summary>
        /// Set by ParseCommandline from the last matching switch. It stays null when no switch
        /// matched, and it is reset to null when parsing throws.
        /// </summary>
        private StartupAction startupAction;
        /// <summary>
        /// Supplies the ScenarioReference that holds the current scenario and the TaskQueue that
        /// loads and saves run on.
        /// </summary>
        private IApplicationShell shell;
        private readonly IModalSectionController modalSectionController;

        /// <summary>
        /// This is the filename of inputscenario for which we hold the lock.
        /// </summary>
        private string currentScenarioLock;

        /// <summary>
        /// Created once in the constructor and exposed through the Workflow property.
        /// </summary>
        private Workflow workflow;

        /// <summary>
        /// Reports the exception only when the process is interactive or running on Mono; otherwise
        /// nothing is done with it here. The ErrorLogBuilder gathers details about the scenario and
        /// is disposed once the handler returns.
        /// </summary>
        public static void HandleException(Exception exception, Scenario scenario)
        {
            // Mono's UserInteractive is false even on a desktop.
            if (SystemInformation.UserInteractive || WeifenLuo.WinFormsUI.Docking.Win32Helper.IsRunningOnMono)
            {
                using (var captureExceptionData = new ErrorLogBuilder(scenario, exception))
                {
                    ErrorHandler.HandleException(captureExceptionData, exception);
                }
            }
        }

        /// <summary>
        /// Parses the arguments before returning, so DevelopmentMode and StartupAction are ready
        /// right after construction, and a culture switch has already changed the UI culture of the
        /// constructing thread.
        /// </summary>
        public MineSchedApplication(IApplicationShell shell, IModalSectionController modalSectionController, string[] args)
        {
            this.shell = shell;
            this.modalSectionController = modalSectionController;
            arguments = args;
            ParseCommandline(Arguments);
            workflow = new Workflow();
        }

        /// <summary>
        /// Finalizer to clean up the file lock when we close MineSched.
        /// </summary>
        ~MineSchedApplication()
        {
            // ReleaseOldLock clears the field after unlocking, so if Dispose has already run, this
            // finds nothing left to unlock.
            ReleaseOldLock();
        }

        /// <summary>
        /// Set by the devel switch. When true, RespondToScenarioChoice keeps the shell open even if
        /// no scenario came out of the startup action.
        /// </summary>
        public bool DevelopmentMode
        {
            get;
            set;
        }

        public bool ShowSplashScreen
        {
            get { return false; }
        }

        /// <summary>
        /// Limits the cannot-overwrite warning to one showing until it is reset.
        /// DisplayOverwriteDialog sets it, LoadScenario clears it after a successful load, and
        /// SaveAs clears it before warning about an existing file of another version.
        /// </summary>
        private bool SkipOverwriteDialog = false;

        public bool OlderVersionLoaded
        {
            get
            {
                // Compares by equality, not by order: a loaded version that differs from
                // ScenarioVersion.Current counts. Save uses this to send such scenarios through
                // SaveAs instead of overwriting them.
                return LastLoadedScenario != null && !LastLoadedScenario.LoadedScenarioVersion.Equals(ScenarioVersion.Current);
            }
        }

        public string[] Arguments
        {
            get { return arguments; }
        }

        public StartupAction StartupAction
        {
            get { return startupAction; }
        }

        public IApplicationShell Shell
        {
            get { return shell; }
        }

        public Scenario CurrentScenario
        {
            get
            {
                // Returns null, rather than throwing, while the shell has no ScenarioReference.
                if (ScenarioReference == null)
                    return null;

                return ScenarioReference.CurrentScenario;
            }
        }

        /// <summary>
        /// Throws if the shell has no ScenarioReference. A null value, or the instance already
        /// current, leaves the current scenario as it is, so the call with null in
        /// SetLoadedScenario only checks the shell's state.
        /// </summary>
        private void SetCurrentScenario(Scenario value)
        {
            if (shell.ScenarioReference == null)
            {
                throw new InvalidOperationException("The application shell is in an invalid state");
            }
            if (!ReferenceEquals(ScenarioReference.CurrentScenario, value))
            {
                if (value != null)
                {
                    ConnectToScenario(value);
                }
            }
        }

        public ScenarioReference ScenarioReference
        {
            get { return Shell.ScenarioReference; }
        }

        #region Choice of Scenario -------------------------------------------
        /// <summary>
        /// Runs the chosen startup action. A dialog that opens or imports nothing, or an action not
        /// handled here, leaves scenario null. That closes the shell unless DevelopmentMode is on.
        /// SetLoadedScenario is still called afterwards, which releases any held lock even when
        /// there is nothing to install.
        /// </summary>
        public void RespondToScenarioChoice(StartupAction action)
        {
            Scenario scenario = null;

            switch (action.Action)
            {
                case StartupAction.ActionEnum.OpenFileDialog:
                    bool repeat;
                    // OpenScenarioFromDialog reports a cancelled load through repeat, so the open
                    // dialog is shown again until a load is not cancelled.
                    do
                    {
                        scenario = OpenScenarioFromDialog(true, action.ScenarioConfiguration, out repeat);
                    }
                    while (repeat);
                    break;

                case StartupAction.ActionEnum.NewScenario:
                    // Passes true to CreateNewScenario here, while ImportScenario passes false for
                    // the scenario it builds.
                    scenario = SchedulingHelper.CreateNewScenario(action.Filename, action.ScenarioConfiguration, true);
                    break;

                case StartupAction.ActionEnum.NewScenarioDialog:
                    scenario = NewScenarioFromDialog(false);
                    break;

                case StartupAction.ActionEnum.ImportScenario:
                    scenario = ImportScenario();
                    break;
            }

            if (scenario == null && !DevelopmentMode)
            {
                Shell.Close();
            }
            // A loaded scenario keeps its own Filename. With no scenario, the action's filename is
            // passed, and SetLoadedScenario then only releases the old lock.
            SetLoadedScenario(scenario != null ? scenario.Filename : action.Filename, scenario);

        }

        /// <summary>
        /// Takes the lock before reading, so nothing is loaded if the user gives up on a file
        /// locked by someone else. The usage record ends with -1 only for a cancelled load; a null
        /// result that was not cancelled still ends with 0.
        /// </summary>
        private void OpenScenario(FileTypes scenarioFormat, string filename)
        {
            if (GetLock(filename))
            {
                UsageLogging.WriteFunctionStart("Open Scenario");
                bool toCancelLoad;
                Scenario scenario = LoadScenario(scenarioFormat, filename, out toCancelLoad);

                if (scenario != null)
                {
                    var scenarioUsage = scenario.GetScenarioUsage();
                    UsageLogging.WriteFunctionDetails(scenarioUsage);
                }
                UsageLogging.WriteFunctionEnd("Open Scenario", toCancelLoad ? -1 : 0);

                if (!toCancelLoad && scenario != null)
                {
                    SetLoadedScenario(filename, scenario);
                }
                else if (currentScenarioLock != filename)
                {
                    // Releases the lock this call just took, unless the file is the one already
                    // locked for the current scenario. This happens when DoSave reopens the
                    // scenario it has just written.
                    ScenarioLocker.AttemptUnlock(filename);
                }
            }
        }

        /// <summary>
        /// Shows the warning that an older-version file cannot be overwritten, at most once until
        /// the flag is reset, before the Save As dialog.
        /// </summary>
        public bool SaveAsWithDialog()
        {
            if (OlderVersionLoaded)
            {
                DisplayOverwriteDialog(LastLoadedScenario.LoadedScenarioVersion.ToString());
            }
            return SaveAs();
        }

        /// <summary>
        /// Loops until the user picks an acceptable name or cancels. It returns true once DoSave
        /// has been called for the chosen file, and false when the dialog is cancelled or the
        /// chosen file holds another version.
        /// </summary>
        public bool SaveAs()
        {
            bool scenarioSaved = false;
            // Needs a current scenario and a modal section that does not refuse to be left.
            if (CurrentScenario != null && TryToLeaveModalSection() != ModalSectionLeaveBehaviour.DoNotLeave)
            {
                bool retry = true;
                while (retry)
                {
                    retry = false;
                    FileTypes saveFormat;

                    // Strips characters a path may not hold, so the dialog can start from the
                    // current name, or from an empty one for an unsaved scenario.
                    string currentFilename = GetSafePath(CurrentScenario.Filename);
                    if (FileDialogHelper.SaveFile(ref currentFilename, out saveFormat, "Save a MineSched Scenario", FileTypes.ScenarioLatest))
                    {
                        // A file name with a space is refused with a message, and continue reopens
                        // the save dialog because retry is already true.
                        if (Path.GetFileName(currentFilename).Contains(' '))
                        {
                            VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.SaveScenario_InvalidScenarioFilename));
                            retry = true;
                            continue;
                        }

                        // Accepts only a name that FileTools recognises as the current scenario
                        // version; any other name reopens the dialog.
                        if (!FileTools.IsFilenameMineSchedCurrentVersion(currentFilename))
                        {
                            VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.SaveScenario_InvalidScenarioFormat));
                            retry = true;
                            continue;
                        }

                        var sameFilenameAlreadyExists = File.Exists(currentFilename);
                        // The version is read from disk only when the file exists; a new name
                        // counts as current and passes straight through.
                        var versionToBeOverwritten = sameFilenameAlreadyExists ? ScenarioReader.ReadScenarioVersion(currentFilename) : ScenarioVersion.Current;
                        // For example, choosing an existing V61 file shows the warning and leaves
                        // retry false. The loop then ends without saving, and SaveAs returns
                        // false.
                        if (sameFilenameAlreadyExists && !versionToBeOverwritten.Equals(ScenarioVersion.Current))
                        {
                            // Cleared so this warning shows even if an earlier warning for the
                            // loaded scenario had already set the flag.
                            SkipOverwriteDialog = false;
                            DisplayOverwriteDialog(versionToBeOverwritten.ToString());
                        }
                        else
                        {
                            // Save As always reopens the written file, so the scenario that stays
                            // loaded is the one read back from its new location.
                            SaveOptions options = SaveOptions.AlwaysReopen;
                            // Tells MainForm that a Save As is in progress and gives it the
                            // scenario name derived from the new file.
                            MainForm.ProcessedSaveAs = true;
                            MainForm.ScenarioNameWhenDoingSaveAs = Scenario.GenerateScenarioName(currentFilename);
                            DoSave(currentFilename, saveFormat, options);
                            scenarioSaved = true;

                        }
                    }
                    else
                    {
                        scenarioSaved = false;
                    }
                }
            }

            return scenarioSaved;
        }

        /// <summary>
        /// Fills the dialog with the current version and the version that cannot be overwritten. It
        /// then sets the flag, so repeated calls stay silent until the flag is cleared.
        /// </summary>
        private void DisplayOverwriteDialog(string versionToBeOverwritten)
        {
            if (!SkipOverwriteDialog)
            {
                VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.SaveScenario_CannotOverwrite),
                                        ScenarioVersion.Current.ToString(), versionToBeOverwritten);
                SkipOverwriteDialog = true;
            }
        }

        public Workflow Workflow
        {
            get { return workflow; }
        }

        /// <summary>
        /// Chooses between saving in place and Save As. A scenario loaded from another version gets
        /// the warning and goes to SaveAs. So does one with no filename, or one opened from an
        /// Excel file. Otherwise it is written in place, in V61 format if its name is a legacy one
        /// and in the latest format if not.
        /// </summary>
        public bool Save()
        {
            bool scenarioSaved = false;
            if (OlderVersionLoaded)
            {
                DisplayOverwriteDialog(LastLoadedScenario.LoadedScenarioVersion.ToString());
                scenarioSaved = SaveAs();
            }
            else if (CurrentScenario != null)
            {
                if (CurrentScenario.Filename != null && !FileTools.IsFilenameExcel(CurrentScenario.Filename))
                {
                    if (FileTools.IsFilenameLegacyMineSched(CurrentScenario.Filename))
                    {
                        DoSave(CurrentScenario.Filename, FileTypes.ScenarioV61, SaveOptions.ReopenIfNecessary);
                    }
                    else
                    {
                        DoSave(CurrentScenario.Filename, FileTypes.ScenarioLatest, SaveOptions.ReopenIfNecessary);
                    }
                    scenarioSaved = true;
                }
                else
                {
                    scenarioSaved = SaveAs();
                }
            }

            return scenarioSaved;
        }

        /// <summary>
        /// Queues one task that imports the file and then preloads its triangle meshes, and runs
        /// the queue. If ProcessAll reports failure, it returns null and toCancelLoad stays false.
        /// On success it records the scenario as LastLoadedScenario and clears SkipOverwriteDialog,
        /// so a warning is shown again for the new file.
        /// </summary>
        public Scenario LoadScenario(FileTypes scenarioFormat, string filename, out bool toCancelLoad)
        {
            bool cancelLoad = false;
            toCancelLoad = false;
            Scenario loadedScenario = null;
            // Records the full path for MainForm before the task runs.
            MainForm.ScenarioNameWithPathWhenLoading = filename;
            Shell.TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_ImportScenario,
                                delegate(ITaskHost host)
            {
                // Runs inside the queued task and assigns the captured local, which is why
                // loadedScenario is read only after ProcessAll has returned.
                loadedScenario = ImportExportManager.LoadScenario(scenarioFormat, filename, host);

                if (loadedScenario != null)
                {
                    // Load triangle meshes off-screen after the scenario has finished loading
                    LocationHelper.PreLoadTriangleMeshes(loadedScenario, host.Progress);
                }
            }
                );
            if (Shell.TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgress_ImportScenario))
            {
                toCancelLoad = cancelLoad;

                
                if (cancelLoad)
                {
                    return null;
                }
                else
                {
                    LastLoadedScenario = loadedScenario;
                    SkipOverwriteDialog = false; // clear this flag
                    return loadedScenario;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Queues two tasks in order: importing the centreline design into s, then loading the
        /// development data into it. Each task catches only ImportException and stores it. A stored
        /// exception is thrown after the queue succeeds, so the caller sees it outside the task. If
        /// both tasks store one, the second replaces the first. If the queue reports failure, null
        /// is returned and any stored exception is dropped.
        /// </summary>
        public Scenario Load61DevelopmentScenario(Scenario s, bool haveProduction, string filename, string centrelinesFilename, ImportLogger importLogger)
        {
            Scenario loadedScenario = null;
            ImportException importException = null;
            Shell.TaskQueue.Add(Localizer.Format(() => Resources.ProgressFeedback_LoadingCentrelineDesign),
                delegate(ITaskHost host)
            {
                try
                {
                    DevelopmentHelper.ImportDesign(host, s, Path.GetDirectoryName(filename), centrelinesFilename, importLogger);
                }
                catch (ImportException ex)
                {
                    importException = ex;
                }
            }
                );
            Shell.TaskQueue.Add(Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_ImportMineSched61Dev),
                delegate(ITaskHost host)
            {
                try
                {
                    loadedScenario = ImportExportManager.Load61DevelopmentScenario(s, haveProduction, filename, importLogger, host);
                }
                catch (ImportException ex)
                {
                    importException = ex;
                    loadedScenario = null;
                }
            }
                );
            if (Shell.TaskQueue.ProcessAll(Localizer.Format(() => Logic.Properties.Resources.ScriptProgress_ImportScenario)))
            {
                if (importException != null)
                {
                    // Thrown after ProcessAll returns, so ImportScenario's catch for
                    // ImportException receives it.
                    throw importException;
                }
                else
                {
                    return loadedScenario;
                }
            }
            else
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Clears the shell's current scenario first and then unlocks the file. After that, the
        /// finalizer has no lock left to release.
        /// </summary>
        public void Dispose()
        {
            ScenarioReference.CurrentScenario = null;
            ReleaseOldLock();
        }

        /// <summary>
        /// Entry point for the UI: it shows the dialog and installs the new scenario right away.
        /// </summary>
        public void NewScenarioFromDialog()
        {
            NewScenarioFromDialog(true);
        }

        /// <summary>
        /// Does nothing unless the user agrees to leave any unsaved changes. With load false, the
        /// caller installs the scenario itself, as RespondToScenarioChoice does. The new scenario's
        /// LoadedScenarioVersion is set to its own Version, so OlderVersionLoaded compares the
        /// scenario's own version against the current one.
        /// </summary>
        public Scenario NewScenarioFromDialog(bool load)
        {
            Scenario scenario = null;

            if (CheckIfScenarioModified())
            {
                using (NewScenarioView o = new NewScenarioView())
                {
                    o.ScenarioName = "New_MineSched_Scenario";

                    if (o.ShowDialog() == DialogResult.OK)
                    {
                        scenario = SchedulingHelper.CreateNewScenario(o.Filename, o.Configuration, true);
                        if (load)
                        {
                            SetLoadedScenario(o.Filename, scenario);
                        }
                    }    
                }
                
                if (scenario != null)
                {
                    LastLoadedScenario = scenario;
                    scenario.LoadedScenarioVersion = scenario.Version;
                }
            }
            return scenario;
        }

        /// <summary>
        /// Runs a whole import. An optional production file is loaded as V61, and a new scenario is
        /// created when there is none. Development data and centrelines are added when both files
        /// are given, and the user sees any logged warnings or errors. The result is then
        /// installed, saved in the latest format and reopened, and its model files are converted.
        /// Each failure shows a dialog instead of throwing, and the usage record ends with 0 only
        /// when a scenario comes out.
        /// </summary>
        public Scenario ImportScenario()
        {
            Scenario scenario = null;
            UsageLogging.WriteFunctionStart("Import Scenario");

            using (ImportScenarioForm isForm = new ImportScenarioForm())
            {
                // Get settings for import of scenario
                if (isForm.ShowDialog() == DialogResult.OK)
                {
                    string productionFilename = isForm.ProductionScenarioFilename;
                    string developmentFilename = isForm.NewScenarioPath;

                    bool haveProductionData = false;
                    ImportLogger importLogger = new ImportLogger();
                    bool haveImportError = false;

                    try
                    {
                        // Load the production scenario (if required)
                        if (isForm.IsImportingProduction && !string.IsNullOrEmpty(productionFilename))
                        {
                            bool toCancelLoad;
                            // LoadScenario also records this production scenario as
                            // LastLoadedScenario.
                            scenario = LoadScenario(FileTypes.ScenarioV61, productionFilename, out toCancelLoad);

                            if (scenario != null)
                            {
                                scenario.Configuration = isForm.Configuration;
                                haveProductionData = true;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failed production load is reported, but the import goes on and builds
                        // a new scenario instead.
                        VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.LoadScenario_ErrorReadingScenario),
                                                productionFilename, exception.Message);
                    }

                    try
                    {
                        // Create the structure for MineSched
                        try
                        {
                            if (scenario == null)
                            {
                                // Built only when no production scenario was loaded, at the
                                // development path chosen in the form.
                                scenario = SchedulingHelper.CreateNewScenario(developmentFilename, isForm.Configuration, false);
                            }

                            if (scenario != null && isForm.IsImportingDevelopment &&
                                !string.IsNullOrEmpty(isForm.DevelopmentScenarioFilename) &&
                                !string.IsNullOrEmpty(isForm.CentrelineFilename))
                            {
                                scenario = Load61DevelopmentScenario(scenario, haveProductionData, isForm.DevelopmentScenarioFilename, isForm.CentrelineFilename, importLogger);
                                // Any logged warning counts as an error here, so the user sees the
                                // log before the result is kept.
                                haveImportError = importLogger.HasWarningsOrErrors;
                            }
                        }
                        catch (ImportException)
                        {
                            // The exception rethrown by Load61DevelopmentScenario ends up here.
                            // Its details are expected in importLogger, which is shown next.
                            haveImportError = true;
                        }

                        if (haveImportError)
                        {
                            // If ShowErrors returns false, the imported scenario is discarded and
                            // nothing is installed or saved.
                            if (!ImportExportManager.ShowErrors(importLogger.Messages, ImportContext.DevScenario61))
                            {
                                scenario = null;
                            }
                        }

                        if (scenario != null)
                        {
                            SetLoadedScenario(developmentFilename, scenario);

                            // AlwaysReopen makes DoSave reload the written file, which replaces
                            // CurrentScenario. That is why the reloaded instance is taken back
                            // below.
                            DoSave(developmentFilename, FileTypes.ScenarioLatest, SaveOptions.AlwaysReopen);

                            // Passes the production file as the V61 source and the new scenario
                            // file as the current-version target for converting model files.
                            ModelFileConverter.ConvertModelFiles(productionFilename, ScenarioVersion.V61, developmentFilename, ScenarioVersion.Current);

                            scenario = CurrentScenario;
                        }
                    }
                    catch (Exception ex)
                    {
                        VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.LoadScenario_ErrorReadingScenario),
                            isForm.DevelopmentScenarioFilename, ex.Message);
                    }
                }
            }

            if (scenario != null)
            {
                var scenarioDetail = scenario.GetScenarioUsage();
                UsageLogging.WriteFunctionDetails(scenarioDetail);
                UsageLogging.WriteFunctionEnd("Import Scenario", 0);
            }
            else
            {
                UsageLogging.WriteFunctionEnd("Import Scenario", -1);
            }

            return scenario;
        }

        /// <summary>
        /// For menu use, where the caller does not care whether the load was cancelled.
        /// </summary>
        public void OpenScenarioFromDialog(ScenarioConfigurations config)
        {
            bool notUsed;
            OpenScenarioFromDialog(true, config, out notUsed);
        }

        /// <summary>
        /// Opens through the dialog only after the modal section can be left and unsaved changes
        /// are dealt with. The lock is requested only after OK, and the file is loaded only if the
        /// lock was obtained. A failed load releases the lock it just took, unless the file is the
        /// one already locked for the current scenario. With load false, the scenario is returned
        /// without being installed.
        /// </summary>
        public Scenario OpenScenarioFromDialog(bool load, ScenarioConfigurations config, out bool cancelOpen)
        {
            var scenario = (Scenario)null;
            // Taken before the dialog, so the process's working directory can be put back after
            // loading.
            var startingPath = Path.GetFullPath(".");
            cancelOpen = false;
            if (TryToLeaveModalSection() != ModalSectionLeaveBehaviour.DoNotLeave && CheckIfScenarioModified())
            {
                UsageLogging.WriteFunctionStart("Open Scenario");
                using (OpenScenarioForm osForm = new OpenScenarioForm())
                {
                    osForm.Configuration = config;
                    if (osForm.ShowDialog() == DialogResult.OK && GetLock(osForm.Filename))
                    {
                        scenario = LoadScenario(osForm.Format, osForm.Filename, out cancelOpen);

                        if (scenario == null && currentScenarioLock != osForm.Filename)
                        {
                            ScenarioLocker.AttemptUnlock(osForm.Filename);
                        }

                        if (cancelOpen)
                        {
                            return null;
                        }

                        if (scenario != null)
                        {
                            if (load)
                            {
                                SetLoadedScenario(osForm.Filename, scenario);
                                UpdateLinkedWorkbook();
                                // check if the opened scenario differing from the starting path that it might distrub the relative file inputs. 
                                // if the opened scenario is in a different path, the old path should be set back.
                                var newDir = Path.GetDirectoryName(osForm.Filename);
                                // The comparison ignores case through ToLower. For example,
                                // starting in one folder and opening a file from another folder
                                // resets the working directory to the starting folder; opening
                                // from the starting folder changes nothing.
                                if (!Equals(startingPath.ToLower(), newDir.ToLower()))
                                {
                                    Directory.SetCurrentDirectory(startingPath);
                                }
                            }
                        }
                    }
                }

                if (scenario != null)
                {
                    var scenarioDetail = scenario.GetScenarioUsage();
                    UsageLogging.WriteFunctionDetails(scenarioDetail);
                    UsageLogging.WriteFunctionEnd("Open Scenario", 0);
                }
                else
                {
                    UsageLogging.WriteFunctionEnd("Open Scenario", -1);
                }
            }
            return scenario;
        }

        /// <summary>
        /// A path that does not exist is ignored without a message. For an existing file,
        /// EnsureValidScenarioFormat determines the format before the file is opened through the
        /// lock-taking overload.
        /// </summary>
        public void OpenScenario(string filename)
        {
            // Requires modal to leave before we try Open Scenario.
            // Using OpenScenario while app is idle is a use case for loading an scenario during statup
            if (File.Exists(filename) && (TryToLeaveModalSection() != ModalSectionLeaveBehaviour.DoNotLeave))
            {
                bool shouldOpenScenario = CheckIfScenarioModified();

                if (shouldOpenScenario)
                {
                    FileTypes format = ImportExportManager.EnsureValidScenarioFormat(filename);
                    OpenScenario(format, filename);
                }
            }
        }

        /// <summary>
        /// Returns the controller's answer. Callers go on with any result other than DoNotLeave.
        /// </summary>
        internal ModalSectionLeaveBehaviour TryToLeaveModalSection()
        {
            return modalSectionController.TryToLeaveModalSection();
        }

        /// <summary>
        /// Returns true when there is nothing to lose. If the scenario has changes, the user is
        /// asked: Yes continues only if Save returns true, No continues and drops the changes, and
        /// any other answer, such as Cancel, stops the caller.
        /// </summary>
        internal bool CheckIfScenarioModified()
        {
            bool toContinue;

            if (CurrentScenario != null && ScenarioReference.IsScenarioModified())
            {
                toContinue = false;

                DialogResult dialogRes = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.SaveScenario_ChangesMade),
                                                                 Path.GetFileNameWithoutExtension(CurrentScenario.Filename));

                switch (dialogRes)
                {
                    case DialogResult.Yes:
                        {
                            if (Save())
                            {
                                toContinue = true;
                            }
                            else
                            {
                                toContinue = false;
                            }
                        }
                        break;

                    case DialogResult.No:
                        {
                            toContinue = true;
                        }
                        break;

                    default:
                        {
                            toContinue = false;
                        }
                        break;
                }
            }
            else
            {
                toContinue = true;
            }

            return toContinue;
        }

        #region Helpers -------------------------------------------
        private void ConnectToScenario(Scenario scenario)
        {
            // Done before the scenario is assigned, so the scenario is prepared before the shell's
            // reference holds it.
            SchemaPanel.CheckForDefaultImages(scenario, false);

            // Points later file dialogs at the scenario's own folder.
            FileDialogHelper.InitialDirectory = (string)scenario.WorkingDirectory;
            // Records the calling thread, the UI thread for dialog-driven calls, as the scenario's
            // owner thread.
            scenario.OwnerThread = System.Threading.Thread.CurrentThread;
            ScenarioReference.CurrentScenario = scenario;
        }

        /// <summary>
        /// Copies the results folder when saving to a new location. It does nothing when the old
        /// path is empty or equals the new one, ignoring case. Any failure is shown in a dialog
        /// rather than thrown, so the save still completes.
        /// </summary>
        private static void CopyResults(string oldResultsPath, string newResultsPath, IProgressFeedback progress)
        {
            if (!string.IsNullOrEmpty(oldResultsPath) && !string.Equals(oldResultsPath, newResultsPath, StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // recreate the beacon file so that it doesn't exist in new scenario save
                    if (File.Exists(newResultsPath))
                    {
                        File.Delete(newResultsPath);
                    }

                    // do not copy any reschedule results so that we can  use this an autoname source
                    Func<string, bool> canCopy = delegate(string srcPath)
                        {
                            string dirName = Path.GetFileName(srcPath);
                            return !string.Equals("Reschedule", dirName, StringComparison.OrdinalIgnoreCase);
                        };
                    using (BufferedProgress buffered = new BufferedProgress(progress))
                        FileTools.CopyFolder(oldResultsPath, newResultsPath, buffered, canCopy);
                }
                catch (Exception)
                {
                    VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.SaveScenario_CopyResultsError), oldResultsPath, newResultsPath);
                }
            }
        }

        /// <summary>
        /// The scenario's file name as a save dialog can take it: empty for a scenario not yet saved,
        /// and without characters a path may not hold.
        /// </summary>
        private static string GetSafePath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            // Keeps only characters outside Path.GetInvalidPathChars for this platform. On
            // Windows, for example, a|b.msched becomes ab.msched.
            return new string(path.Where(c => !Path.GetInvalidPathChars().Contains(c)).ToArray());
        }

        /// <summary>
        /// Tries to lock the file. While someone else holds it, the user is shown who: Retry tries
        /// again, Ignore forces the lock, and any other answer stops. The counter is raised before
        /// the test, so the loop body runs at most 49 times: tries reaches 50 on the fiftieth test
        /// and the loop ends. The result reports whether this process holds the lock afterwards.
        /// </summary>
        private static bool GetLock(string filename)
        {
            int tries = 0;

            ScenarioLocker.AttemptLock(filename);
            while (ScenarioLocker.IsLockedByAnyoneExceptMe(filename) && (++tries) < 50)
            {
                string lockedUser = ScenarioLocker.GetLockedBy(filename);

                if (lockedUser != null)
                {
                    // Only the first line of the lock holder's text is shown in the dialog.
                    if (lockedUser.Contains(Environment.NewLine))
                    {
                        lockedUser = lockedUser.Substring(0, lockedUser.IndexOf(Environment.NewLine));
                    }

                    DialogResult result = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.ScenarioLocked), Path.GetFileNameWithoutExtension(filename), lockedUser);

                    if (result == DialogResult.Retry)
                    {
                        ScenarioLocker.AttemptLock(filename);
                    }
                    else if (result == DialogResult.Ignore)
                    {
                        ScenarioLocker.ForceLock(filename);
                    }

                    else
                    {
                        break;
                    }
                }
            }

            return ScenarioLocker.IsLockedByMe(filename);
        }

        /// <summary>
        /// Reads the switches in order. A later prompt or import switch replaces the startupAction
        /// set by an earlier one. The culture switch consumes the next argument, and a missing or
        /// unknown culture name is ignored by the inner catch. Any other exception sets
        /// startupAction to null, but DevelopmentMode keeps the value it already had.
        /// </summary>
        private void ParseCommandline(string[] arguments)
        {
            try
            {

                for (int i = 0; i < arguments.Length; ++i)
                {
                    string[] portion;

                    if (StringTools.IsSwitch(arguments[i], "devel"))
                    {
                        DevelopmentMode = true;
                    }
                    else if (StringTools.IsSwitch(arguments[i], "culture"))
                    {
                        ++i;
                        try
                        {
                            var ci = System.Globalization.CultureInfo.GetCultureInfo(arguments[i]);
                            if (ci != null)
                            {
                                // The culture's number format is reset by EnvironmentHelper before
                                // it becomes this thread's UI culture.
                                System.Threading.Thread.CurrentThread.CurrentUICulture = EnvironmentHelper.ResetCultureNumberFormat(ci);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (StringTools.IsSwitch(arguments[i], "newscenarioprompt", true, out portion))
                    {
                        ScenarioConfigurations config = ParseScenarioConfig(portion);
                        startupAction = new StartupAction()
                        {
                            Action = StartupAction.ActionEnum.NewScenarioDialog,
                            ScenarioConfiguration = config
                        };

                    }
                    else if (StringTools.IsSwitch(arguments[i], "openfileprompt", true, out portion))
                    {
                        ScenarioConfigurations config = ParseScenarioConfig(portion);
                        startupAction = new StartupAction()
                        {
                            Action = StartupAction.ActionEnum.OpenFileDialog,
                            ScenarioConfiguration = config
                        };

                    }
                    else if (StringTools.IsSwitch(arguments[i], "importscenario", true, out portion))
                    {
                        startupAction = new StartupAction()
                        {
                            Action = StartupAction.ActionEnum.ImportScenario
                        };
                    }
                }
            }
            catch (Exception)
            {
                startupAction = null;
            }
        }

        /// <summary>
        /// Matches words without regard to case. production counts as surface, and development
        /// counts as underground. For example, the word Development alone gives Underground. Both
        /// kinds, or neither kind, give SurfaceAndUnderground, so a switch with no parameters
        /// allows both.
        /// </summary>
        private ScenarioConfigurations ParseScenarioConfig(string[] args)
        {
            ScenarioConfigurations config;

            bool surface = false, underground = false;
            foreach (string arg in args)
            {
                if (arg.Equals("production", StringComparison.InvariantCultureIgnoreCase))
                {
                    surface = true;
                }
                if (arg.Equals("development", StringComparison.InvariantCultureIgnoreCase))
                {
                    underground = true;
                }
                if (arg.Equals("surface", StringComparison.InvariantCultureIgnoreCase))
                {
                    surface = true;
                }
                if (arg.Equals("underground", StringComparison.InvariantCultureIgnoreCase))
                {
                    underground = true;
                }
            }

            if (surface && underground != false)
            {
                config = ScenarioConfigurations.SurfaceAndUnderground;
            }
            else if (surface)
            {
                config = ScenarioConfigurations.Surface;
            }
            else if (underground)
            {
                config = ScenarioConfigurations.Underground;
            }
            else
            {
                config = ScenarioConfigurations.SurfaceAndUnderground;
            }

            return config;
        }

        /// <summary>
        /// The order matters: check the shell's state, release the previous lock, lock the new
        /// file, connect the scenario, then set its filename. With a null scenario, only the old
        /// lock is released. If the lock cannot be taken, the scenario is still connected and
        /// currentScenarioLock stays unset.
        /// </summary>
        private void SetLoadedScenario(string filename, Scenario scenario)
        {
            SetCurrentScenario(null);

            ReleaseOldLock();

            if (scenario != null)
            {
                SetCurrentLock(filename);
                SetCurrentScenario(scenario);
                scenario.Filename = filename;
            }
        }


        /// <summary>
        /// Saves the current scenario to filename. If the target folder differs from the working
        /// directory, the user is asked whether to adjust relative paths: Yes adjusts them, No
        /// keeps them, and any other answer abandons the save. FileTypes.None also abandons it. The
        /// version is set, the modal section is exited and saving listeners are told. Workbook
        /// contents are moved into the scenario, and then the write and the results copy run as
        /// queued tasks. Only if every task succeeds is the scenario reopened or renamed, the
        /// recent-files list updated and a snapshot taken.
        /// </summary>
        private void DoSave(string filename, FileTypes type, SaveOptions options)
        {
            string dir = Path.GetDirectoryName(filename);
            bool move = false;

            bool toContinue = true;
            if (type != FileTypes.None)
            {
                // Skipped when the scenario has no working directory. The folder comparison
                // ignores case.
                if (CurrentScenario.WorkingDirectory != null && !string.Equals(dir, (string)CurrentScenario.WorkingDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    DialogResult result = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.SaveScenario_AdjustPaths));
                    if (result == DialogResult.Yes)
                    {
                        move = true;
                    }
                    else if (result == DialogResult.No)
                    {
                        move = false;
                    }
                    else
                    {
                        toContinue = false;
                    }
                }
            }
            else
            {
                // don't need to ask about adjusting path since we are not even saving the scenario
                toContinue = false;
            }

            if (toContinue)
            {
                // Determine where to write results and check if there is a need for shifting paths:
                string oldResultsPath, newResultsPath;

                // FileTypes.V60Scenario and FileTypes.ScenarioV61 select their own versions; every
                // other type is written as the current version.
                if (type == FileTypes.V60Scenario)
                {
                    CurrentScenario.Version = ScenarioVersion.V60;
                }
                else if (type == FileTypes.ScenarioV61)
                {
                    CurrentScenario.Version = ScenarioVersion.V61;
                }
                else
                {
                    CurrentScenario.Version = ScenarioVersion.Current;
                }

                // A modal step is left with its changes kept, as its section does on saving, before
                // any listener records the step, so the file reopens on the step it went back to.
                modalSectionController.ExitModalSection(true);

                // Raised after the modal section has been exited, so listeners record the state
                // that will actually be written.
                ScenarioReference.RaiseScenarioSaving();

                // Brings workbook contents into the scenario so they are part of the written file.
                WorkbookSync.TransferAll(CurrentScenario, WorkbookSync.Source.Workbook);

                // Both results paths are resolved before the write: the old one from the
                // scenario's present location and the new one from the target file.
                oldResultsPath = SchedulingHelper.EnsureResultsPath(CurrentScenario);
                newResultsPath = SchedulingHelper.EnsureResultsPath(filename);

                ScenarioWriter.Options opts = ScenarioWriter.Options.Default;
                if (move)
                {
                    opts |= ScenarioWriter.Options.AdjustRelativePaths;
                }

                // The writer is given the version set on the scenario above.
                ScenarioVersion version = CurrentScenario.Version;

                // This first task only runs Application.DoEvents on the UI thread, so pending UI
                // messages are handled before the write task starts.
                Shell.TaskQueue.Add(Localizer.Format(() => Model.Properties.Resources.SaveScenario_Progress_Writing_Scenario),
                    delegate(ITaskHost host)
                {
                    host.RunOnUI(Application.DoEvents);
                }
                );

                // Write out the scenario
                Shell.TaskQueue.Add(Localizer.Format(() => Model.Properties.Resources.SaveScenario_Progress_Writing_Scenario),
                                    delegate(ITaskHost host)
                                    {
                                        WriteInBackground(filename, opts, version, host);
                                    });

                // Move paths if necessary before finishing the save
                Shell.TaskQueue.Add(Localizer.Format(() => Model.Properties.Resources.SaveScenario_Progress_Writing_Scenario),
                                    delegate(ITaskHost host)
                                    {
                                        CopyResults(oldResultsPath, newResultsPath, host.Progress);
                                    });

                // The save counts as done only if all three queued tasks succeed; otherwise none
                // of the follow-up steps below run.
                toContinue = shell.TaskQueue.ProcessAll(Localizer.Format(() => Model.Properties.Resources.SaveScenario_Progress_Writing_Scenario));

                if (toContinue)
                {
                    // Update the scenario to show that the current development data is saved as historic
                    CurrentScenario.ScheduleDefinition.DevelopmentSetup.ResetHistoricAutoSequences();

                    // When update paths is active, we will always open the scenario to update names, proper sequences, and sim results
                    if (move || options == SaveOptions.AlwaysReopen)
                    {
                        // Reopening replaces CurrentScenario with the file just written. The lock
                        // already held on this filename is the one that OpenScenario keeps if its
                        // load fails.
                        OpenScenario(type, filename);
                    }
                    else
                    {
                        // Without a reopen, the scenario in memory is moved to the new location by
                        // updating its working directory and filename.
                        CurrentScenario.WorkingDirectory = (DirectoryReference)Path.GetDirectoryName(filename);
                        CurrentScenario.Filename = filename;
                    }

                    // Put filename into recent files
                    MineSchedSettings settings = MineSchedSettings.Load();
                    settings.AddRecentScenario(filename);
                    MineSchedSettings.Save(settings);

                    ScenarioReference.TakeSnapshot();
                }
            }
        }

        /// <summary>
        /// Runs on the task host. The writer gets the task's progress reporter and the UI
        /// synchronization context, together with the version chosen before the task was queued.
        /// </summary>
        private void WriteInBackground(string filename, ScenarioWriter.Options writeOptions, ScenarioVersion version, ITaskHost host)
        {
            ScenarioWriter.Write(filename, CurrentScenario, writeOptions, version, null, host.Progress,
                                 host.UISyncronizationContext);
        }

        /// <summary>
        /// currentScenarioLock is recorded only if the lock is obtained. If it is not, the field
        /// keeps whatever it held before, which is null when called from SetLoadedScenario.
        /// </summary>
        private void SetCurrentLock(string filename)
        {
            // Make sure we can lock it
            if (GetLock(filename))
            {
                currentScenarioLock = filename;
            }
        }

        /// <summary>
        /// The field is cleared after unlocking, so repeated calls, for example from Dispose and
        /// then the finalizer, unlock once.
        /// </summary>
        private void ReleaseOldLock()
        {
            if (!string.IsNullOrEmpty(currentScenarioLock))
            {
                ScenarioLocker.AttemptUnlock(currentScenarioLock);
                currentScenarioLock = null;
            }
        }

        /// <summary>
        /// Does nothing without a current scenario or linked external workbooks. Otherwise it
        /// reloads them right away when AutoReloadLinkedWorkbooks is set, and asks the user first
        /// when it is not.
        /// </summary>
        public void UpdateLinkedWorkbook()
        {
            if (CurrentScenario == null)
                return;

            if (CurrentScenario.AdvancedWorkbookSettings.ExternalWorkbooks.Any())
            {
                if (CurrentScenario.AdvancedWorkbookSettings.AutoReloadLinkedWorkbooks)
                {
                    WorkbookManagerHelper.ReloadExternalWorkbooks(CurrentScenario);
                }
                else
                {
                    if (VistaDialog.ShowFromXML(() => DialogResources.OpenScenario_ConfirmUpdateLinkedWorkbook) == DialogResult.Yes)
                    {
                        WorkbookManagerHelper.ReloadExternalWorkbooks(CurrentScenario);
                    }
                }
            }
        }
        #endregion
    }
}
