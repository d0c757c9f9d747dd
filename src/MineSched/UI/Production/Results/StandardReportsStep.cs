/*
 * Builds the results panel that edits one scenario's standard-report settings and runs the
 * exports: CSV, haulage reports, Access, ODBC and an upload to an InSite server. Editors are bound
 * through standardReportSettingsbindingSource to the settings object set by Datasource, and after
 * most edits UpdateVisibleControls recomputes which export buttons are enabled from those
 * settings. Each export follows the same order: licence prompt, commit pending edits, queue one
 * task on TaskQueue, then ProcessAll to run it. The InSite path is a chain: a URI refresh queues a
 * database fetch, the chosen database queues a mapping fetch, and the upload sends a generated zip
 * for the chosen pair. The fields instances, serverDatabasesCurrent and budgetForecast are shared
 * by that chain, and results and errors are written to a timestamped log box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MineSched.InSite;
using MineSched.Logic.Haulage;
using MineSched.Logic.Outputs;
using MineSched.Logic.Properties;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.Licencing;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.UsageLogging;
using MineSched.Util.Shared.Licensing;
using System.Drawing;
using DevExpress.Utils;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// Kept out of the designer toolbox; the panel is built in code and connected to a scenario
    /// through the OnConnectScenario and OnDisconnectScenario overrides.
    /// </summary>
    [ToolboxItem(false)]
    public class StandardReportsStep : TaskPanel
    {
        public StandardReportsStep()
        {
            // At this point no scenario is bound, so the settings binding source still holds the
            // StandardReportsSettings type set by the designer code.
            InitializeComponent();
        }

        protected override void OnConnectScenario()
        {
            // Binding happens first. The ODBC swap below then changes that same settings object
            // directly.
            Datasource = CurrentScenario.StandardReportsSettings;
            EnsureODBCConnectionInKnownList();

            // Ensure last saved InSite URI is displayed
            buttonEditInSiteURI.EditValue = LoadCurrentServer();

            // Resetting the flag makes both InSite lookups show the not-yet-fetched prompt for the
            // newly connected scenario until the server is refreshed again.
            this.serverDatabasesCurrent = false;
            UpdateVisibleControls();
        }

        /// <summary>
        /// Swaps the saved ODBC source for the cached entry so the lookup's EditValue matches an
        /// item in its list, re-adding it if it is no longer installed.
        /// </summary>
        private void EnsureODBCConnectionInKnownList()
        {
            ODBCSource existingsource = CurrentScenario.StandardReportsSettings.ODBCSource;
            if (existingsource != null)
            {
                // Does the connection still exist on the user's computer
                // Will reinstate it into the list of ODBC_Sources if it has been removed
                CurrentScenario.StandardReportsSettings.ODBCSource = OdbcWrapper.GetCachedODBCSource(existingsource);
            }
            // Called again so the ODBC export button reflects the substituted source.
            UpdateVisibleControls();
        }

        protected override void OnDisconnectScenario()
        {
            // Passing null makes the setter rebind to the type and commit any pending edit to the
            // outgoing scenario first.
            Datasource = null;
        }

        public StandardReportsSettings Datasource
        {
            get {
                // Returns null while the source holds the type rather than a settings object.
                return standardReportSettingsbindingSource.DataSource as StandardReportsSettings;
            }
            set
            {
                // EndEdit commits pending edits to the outgoing settings object before it is
                // replaced.
                standardReportSettingsbindingSource.EndEdit();
                // Reassigning the object already bound is skipped, so the editors are not rebound
                // needlessly.
                if (standardReportSettingsbindingSource.DataSource != value)
                {                                                                                        
                    if (value != null)
                    {
                        standardReportSettingsbindingSource.DataSource = value;
                    }
                    else
                    {
                        // With no settings the binding falls back to the type, so bound editors
                        // keep their schema but show no values.
                        standardReportSettingsbindingSource.DataSource =
                            typeof (StandardReportsSettings);
                    }
                }                               

                // Runs even when nothing changed; with no scenario connected it returns without
                // touching any control.
                UpdateVisibleControls();
            }
        }

        /// <summary>
        /// The last database list fetched from the server. It is replaced on every lookup and
        /// becomes an empty array when a lookup throws an InSiteException.
        /// </summary>
        private IDatabaseInstance[] instances;
        /// <summary>
        /// False from connect until the first server lookup attempt. UpdateInSiteLookup uses it to
        /// choose between the two prompt texts.
        /// </summary>
        private bool serverDatabasesCurrent;
        /// <summary>
        /// One client object is reused for the database fetch, the mapping fetch and the upload.
        /// </summary>
        private BudgetForecast budgetForecast = new BudgetForecast();

        private System.ComponentModel.IContainer components;
        private SimpleButton butExportCSV;
        private SimpleButton butExportAccess;
        private TextEdit textEditCSVPrefix;
        private ButtonEdit buttonEditCSVOutputFolder;
        private ButtonEdit buttonEditAccessDatabase;
        private BindingSource standardReportSettingsbindingSource;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private TextEdit textEditAccessTableNamePrefix;
        private LayoutControlGroup layoutControlGroupCSVOptions;
        private LayoutControlGroup layoutControlGroupMSAccessOptions;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem7;
        private MineSchedLayoutControl layoutControl3;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem4;
        private TextEdit textEditODBCTableNamePrefix;
        private SimpleButton butExportODBC;
        private LayoutControlGroup layoutControlGroupODBC;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem6;
        private EmptySpaceItem emptySpaceItem6;
        private EmptySpaceItem emptySpaceItem7;
        private LookUpEdit lookUpEditODBCSources;
        private LayoutControlItem layoutControlItem10;
        private BindingSource odbcSourceBindingSource;
        private EmptySpaceItem emptySpaceItem8;
        private LayoutControlGroup layoutControlGroupFoobar;
        private EmptySpaceItem emptySpaceItem12;
        private LookUpEdit lookUpEditInstance;
        private LayoutControlItem layoutControlItem11;
        private LookUpEdit lookUpEditMapping;
        private LayoutControlItem layoutControlItem12;
        private SimpleButton butExportInsite;
        private LayoutControlItem layoutControlItem13;
        private MemoEdit memoEditInSiteOutput;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlGroup groupInSite;
        private BindingSource instanceBindingSource;
        private BindingSource mappingBindingSource;
        private ButtonEdit buttonEditInSiteURI;
        private LayoutControlItem layoutControlItem15;
        private ContextMenuStrip insiteOutputMenu;
        private ToolStripMenuItem toolStripMenuItemClearText;
        private EmptySpaceItem emptySpaceItem10;
        private EmptySpaceItem emptySpaceItem11;
        private ButtonEdit buttonEditHaulageFolder;
        private SimpleButton butExportHaulage;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlGroup layoutGroupHaulage;
        private LayoutControlItem itemButExportHaulage;
        private LayoutControlItem itemHaulageFolder;

        /// <summary>
        /// Null when no database is chosen. It is read from the control, so it follows whatever the
        /// lookup currently shows.
        /// </summary>
        private IDatabaseInstance SelectedInSiteInstance
        {
            get { return lookUpEditInstance.EditValue as IDatabaseInstance; }
        }

        private IDatabaseMapping SelectedInSiteMapping
        {
            get { return lookUpEditMapping.EditValue as IDatabaseMapping; }
        }

        /// <summary>
        /// Saves the current URI to user settings
        /// </summary>
        private void SaveCurrentServer(string uri)
        {
            Properties.Settings.Default.InSiteBudgetForecastServer = uri;
            // Persisting here lets LoadCurrentServer show the same URI when the next scenario
            // connects.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Loads the last saved URI from user settings
        /// </summary>
        private string LoadCurrentServer()
        {
            // Falls back to an empty string so the editor never gets null, and the refresh button
            // stays disabled.
            return Properties.Settings.Default.InSiteBudgetForecastServer ?? string.Empty;
        }
        
        private void UpdateServer()
        {
            // An empty URI does nothing, and nothing is queued.
            if (!string.IsNullOrEmpty(buttonEditInSiteURI.Text))
            {
                bool updateOk = false;

                string uri = buttonEditInSiteURI.Text;
                // The service path is appended to the text as typed. For example, text "X" gives
                // "X/DiscoveryService.svc", and text ending in a slash gives two slashes before
                // the service name.
                string discoveryUri = string.Format("{0}/DiscoveryService.svc", uri);
            
                // The closure assigns updateOk from inside the queued task; ProcessAll below runs
                // it.
                TaskQueue.Add(Localizer.Format(() => MineSched.UI.Properties.Resources.ScriptProgress_InSiteIntegration_RetrieveInstances),
                              h => updateOk = UpdateInSiteInstancesList(h, discoveryUri));
            
                TaskQueue.ProcessAll(Localizer.Format(() => MineSched.UI.Properties.Resources.ScriptProgress_InSiteIntegration_RefreshServer));

                // updateOk is only read after ProcessAll returns, so the closure must have run by
                // then; the URI is saved only when the server returned at least one database, so a
                // failed or empty lookup leaves the last good server in user settings.
                if (updateOk)
                {
                    SaveCurrentServer(uri);
                }
            }
        }

        /// <summary>
        /// Runs inside a queued task, so every control change is routed through host.RunOnUI. Only
        /// InSiteException is caught here; any other exception leaves the method before the flag or
        /// the binding is updated.
        /// </summary>
        private bool UpdateInSiteInstancesList(ITaskHost host, string discoveryServiceURI)
        {
            try
            {
                instances = budgetForecast.GetInstances(discoveryServiceURI);
            }
            catch (InSiteException ex)
            {
                // An empty array instead of null keeps the Length checks below and in the UI
                // callback working.
                instances = new IDatabaseInstance[0];

                AppendInSiteOutput(ex.Message);
            }

            // Set even when the lookup failed, so the lookups switch from the "not yet fetched"
            // prompt to the "none found" prompt after any attempt.
            serverDatabasesCurrent = true;

            // Binding and EditValue changes must happen on the UI thread; setting EditValue here
            // raises lookUpEditInstance_EditValueChanged, which queues the mapping fetch for the
            // chosen database.
            host.RunOnUI(() =>
            {
                // The lookup's list is replaced with the new array.
                instanceBindingSource.DataSource = instances;

                // The first database is preselected so a mapping list can be fetched without a
                // further click; with none, the value is cleared to null.
                lookUpEditInstance.EditValue = instances.Length > 0 ? instances[0] : null;

                // The success line is written only when the list is non-empty. A failure message
                // was already logged in the catch, and an empty list returned without an exception
                // logs nothing.
                if(instances.Length > 0)
                    AppendInSiteOutput(Localizer.Format(() => MineSched.UI.Properties.Resources.InSiteIntegration_GetDatabasesSuccess));

                UpdateVisibleControls();
            });

            // Returns true only for a non-empty list, which is what makes UpdateServer save the
            // URI.
            return instances.Length > 0;
        }

        /// <summary>
        /// Queued by lookUpEditInstance_EditValueChanged. It fetches mappings for the currently
        /// selected database and rebinds the mapping lookup on the UI thread.
        /// </summary>
        private IDatabaseMapping[] UpdateInSiteMappings(ITaskHost host)
        {
            IDatabaseMapping[] mappings = null;

            try
            {
                mappings = budgetForecast.GetInstanceMappings(SelectedInSiteInstance);
            }
            catch (InSiteException ex)
            {
                AppendInSiteOutput(ex.Message);

                // On failure an empty array replaces null so the Length checks below and in the UI
                // callback never see null.
                mappings = new IDatabaseMapping[0];
            }

            host.RunOnUI(() =>
                {
                    mappingBindingSource.DataSource = mappings;

                    // Preselecting the first mapping lets the upload button enable without a
                    // further click; with no mappings the value is cleared and the button stays
                    // disabled.
                    lookUpEditMapping.EditValue = mappings.Length > 0 ? mappings[0] : null;

                    UpdateVisibleControls();
                });

            return mappings;
        }

        /// <summary>
        /// Two catch levels write errors to the log box. The inner one covers only the upload. The
        /// outer one covers temp-file creation, content generation and disposal of the temp file.
        /// </summary>
        private void UploadBudgetForecast(ITaskHost host)
        {
            try
            {
                // The temp zip lives only for this using block, so the upload must finish before
                // it is left.
                using (TempFile zipFile = FileTools.GetTempFile("zip"))
                {
                    // Generate the upload file
                    bool contentOk = OutputsHelper.GenerateInSiteBudgetForecastContent(zipFile.Filename, CurrentScenario);

                    // When content generation reports failure nothing is uploaded and nothing is
                    // logged here.
                    if (contentOk)
                    {
                        try
                        {
                            // Upload the file
                            string url = string.Format("{0}/minesched.aspx", buttonEditInSiteURI.Text);                            
                            // The upload address is built from the URI text currently in the
                            // editor. Text "X" gives "X/minesched.aspx".
                            budgetForecast.Upload(url, SelectedInSiteInstance, SelectedInSiteMapping, zipFile.Filename);                            

                            // The success line is written only when Upload returns without
                            // throwing.
                            AppendInSiteOutput(Localizer.Format(() => MineSched.UI.Properties.Resources.InSiteIntegration_BudgetForecastUploadSuccess));
                        }
                        catch (Exception ex)
                        {
                            AppendInSiteOutput(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppendInSiteOutput(ex.Message);
            }
        }

        /// <summary>
        /// Callable from any thread; marshals to the UI thread with a blocking Invoke so lines
        /// appear in call order.
        /// </summary>
        private void AppendInSiteOutput(string text)
        {
            MethodInvoker cb = null;
            // True when called from a queued task rather than the UI thread. Invoke then blocks
            // that task until the line has been added.
            if (InvokeRequired)
            {
                if (cb == null) cb = () => DoAppendInSiteOutput(text);
                Invoke((Delegate)cb);
            }
            else
            {
                DoAppendInSiteOutput(text);
            }
        }

        /// <summary>
        /// Each new entry is prepended, so the newest result is at the top. Example: at 10:15:02
        /// "Upload ok" gives "10:15:02:", a newline, "  Upload ok", a newline, then two more
        /// newlines before the older text.
        /// </summary>
        private void DoAppendInSiteOutput(string text)
        {
            // The time uses the application's culture long-time pattern, so its layout depends on
            // regional settings.
            string time = DateTime.Now.ToString(Application.CurrentCulture.DateTimeFormat.LongTimePattern);
            string line = string.Format("{0}:{2}  {1}{2}", time, text, Environment.NewLine);

            // The new entry goes before the existing text, with a blank line between. After the
            // log is cleared, the first entry is followed only by those separating newlines.
            memoEditInSiteOutput.EditValue = string.Format("{0}{2}{2}{1}",
                                             line, memoEditInSiteOutput.Text, Environment.NewLine);
            memoEditInSiteOutput.ScrollToCaret();
        }

        /// <summary>
        /// Recomputes every export button's enabled state and the InSite lookup prompts from the
        /// current settings; does nothing while no scenario is connected.
        /// </summary>
        private void UpdateVisibleControls()
        {
            // Between disconnect and the next connect there is no scenario, so all buttons keep
            // their last state.
            if (CurrentScenario != null)
            {
                var data = CurrentScenario.StandardReportsSettings;

                // The folder is resolved against the scenario working directory, so a relative
                // folder enables CSV export only if it exists from there.
                if (data.CSVOutputFolder != null)
                {
                    var outputFolder = FileTools.GetAbsolutePath(CurrentScenario.WorkingDirectory, data.CSVOutputFolder);
                    butExportCSV.Enabled = Directory.Exists(outputFolder);
                }
                else
                {
                    // A null folder disables CSV export outright.
                    butExportCSV.Enabled = false;
                }

                if (data.MSAccessDatabase != null)
                {
                    var accessDatabase = data.MSAccessDatabase.GetAbsolutePath(CurrentScenario.WorkingDirectory);
                    // The database file itself need not exist; only its folder must exist and a
                    // file name must be present.
                    butExportAccess.Enabled = Directory.Exists(Path.GetDirectoryName(accessDatabase)) && !string.IsNullOrEmpty(Path.GetFileName(accessDatabase));
                }
                else
                {
                    // A null database path disables Access export.
                    butExportAccess.Enabled = false;
                }

                // Only the two names are checked; no connection is attempted here.
                butExportODBC.Enabled = (data.ODBCSource != null) && !string.IsNullOrEmpty(data.ODBCSource.ServerName) && !string.IsNullOrEmpty(data.ODBCSource.DriverName);

                bool hasUri = !string.IsNullOrEmpty(buttonEditInSiteURI.Text);
                // The upload needs a URI, a database and a mapping. The URI is not checked against
                // the server here; a stale selection from an earlier lookup still counts.
                bool hasAllData = hasUri && SelectedInSiteInstance != null && SelectedInSiteMapping != null;
                butExportInsite.Enabled = hasAllData;
                // The refresh button is disabled on an empty URI, matching the empty check in
                // UpdateServer.
                buttonEditInSiteURI.Properties.Buttons[0].Enabled = hasUri;

                // The instance lookup is valid once a database is selected. Before any lookup it
                // shows the get-databases prompt, and after a lookup with none selected it shows
                // the no-databases prompt.
                UpdateInSiteLookup(lookUpEditInstance, SelectedInSiteInstance != null,
                    () => MineSched.UI.Properties.Resources.InSiteIntegration_GetDatabasesPrompt, () => MineSched.UI.Properties.Resources.InSiteIntegration_NoDatabasesPrompt);
                // Both prompts are the same, so before any server lookup and after an empty one
                // the mapping box shows the same text.
                UpdateInSiteLookup(lookUpEditMapping, SelectedInSiteInstance != null && SelectedInSiteMapping != null,
                    () => MineSched.UI.Properties.Resources.InSiteIntegration_NoMappingsPrompt, () => MineSched.UI.Properties.Resources.InSiteIntegration_NoMappingsPrompt);
            }
        }

        /// <summary>
        /// Until a server lookup has been attempted the lookup is always greyed with the
        /// notCurrentText prompt; afterwards "valid" picks between normal display and the
        /// invalidText prompt.
        /// </summary>
        private void UpdateInSiteLookup(LookUpEdit lookup, bool valid, Expression<Func<string>> notCurrentText, Expression<Func<string>> invalidText)
        {
            if (serverDatabasesCurrent)
            {
                if (valid)
                {
                    lookup.ForeColor = Color.Black;
                    // Hiding the drop-down button while invalid stops users opening an empty list.
                    lookup.Properties.Buttons[0].Visible = true;
                }
                else
                {
                    lookup.ForeColor = Color.Gray;
                    lookup.Properties.Buttons[0].Visible = false;
                    lookup.Properties.NullText = Localizer.Format(invalidText);
                }
            }
            else
            {
                lookup.ForeColor = Color.Gray;
                lookup.Properties.Buttons[0].Visible = false;
                lookup.Properties.NullText = Localizer.Format(notCurrentText);
            }

            // Repaints so the colour and prompt changes show at once.
            lookup.Refresh();
        }
        private void IgnoreMouseWheel_EventHandler(object sender, MouseEventArgs e)
        {
            // Wired only to the ODBC source lookup's MouseWheel event in InitializeComponent.
            IgnoreMouseWheel(sender, e);
        }

        /// <summary>
        /// Validate pushes the editor value into the binding first, and EndEdit commits it to the
        /// settings object, so UpdateVisibleControls reads the new value.
        /// </summary>
        private void exportField_EditValueChanged(object sender, EventArgs e)
        {
            // Wired to the ODBC source lookup, the CSV prefix, the CSV folder and the Access
            // database editors. The two table-name prefix boxes rely on the binding alone and do
            // not trigger a button refresh.
            Validate();
            standardReportSettingsbindingSource.EndEdit();
            UpdateVisibleControls();
        }

        private void buttonEditCSVOutputFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Commits any typed folder text before it is read as the dialog's starting folder.
            Validate();

            // The current value is passed by ref as the dialog's starting point; it is replaced
            // only when the helper returns true.
            var relativeFolder = Datasource.CSVOutputFolder;
            if (FileDialogHelper.OpenRelativeFolder(CurrentScenario, ref relativeFolder, Localizer.Format(() => Properties.Resources.ChooseStandardReportOutputDir_Title)))
            {
                Datasource.CSVOutputFolder = new DirectoryReference(relativeFolder);
                // ResetBindings refreshes the editor because the settings object was changed
                // directly, not through the bound control.
                standardReportSettingsbindingSource.ResetBindings(false);
            }
        }

        private void buttonEditAccessDatabase_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The stored value is cast to its path text for the dialog, and the text it returns is
            // assigned back below.
            var relativePath = (string) Datasource.MSAccessDatabase;

            if (FileDialogHelper.OpenRelativeFile(CurrentScenario, ref relativePath, Localizer.Format(() => Properties.Resources.ChooseAccessDatabase_Title), FileTypes.MSAccessDatabase))
            {
                Datasource.MSAccessDatabase = relativePath;
                // As with the folder buttons, the editor is refreshed because the object was
                // changed directly.
                standardReportSettingsbindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Display text is rewritten relative to the working directory; the button state is
        /// refreshed here too since this event fires whenever the value is shown.
        /// </summary>
        private void buttonEditCSVOutputFolder_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            TextEditorsHelper.AdjustDisplayTextForWorkingDirectory(CurrentScenario, e);
            // Because this runs whenever the value is drawn, a folder created outside the program
            // enables CSV export once the editor repaints.
            UpdateVisibleControls();
        }

        private void butExportCSV_Click(object sender, EventArgs e)
        {
            // Declining the licence prompt returns before anything is logged or queued.
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            // Logged as a start/end pair around the queued export; the end entry is written only
            // after ProcessAll returns.
            UsageLogging.WriteFunctionStart("Export to CSV");

            // Validate commits pending edits so the export reads the values currently on screen.
            Validate();

            TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_ExportStandardReportsToCSV, host =>
            {
                // The export reads the scenario itself, so it sees the settings committed by
                // Validate above.
                OutputsHelper.CreateScript_ExportStandardReportsToCSV(CurrentScenario, host);
            });

            // ProcessAll runs the queued task before returning, so the end-of-function log line
            // follows the export.
            TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgressTitle_ExportMineSchedData);

            UsageLogging.WriteFunctionEnd("Export to CSV", 0);
        }

        private void butExportAccess_Click(object sender, EventArgs e)
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            UsageLogging.WriteFunctionStart("Export to Access");

            // Commits pending edits, such as a typed database path, before the export reads them.
            Validate();

            TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_ExportMSAccess, host =>
            {
                OutputsHelper.CreateScript_ExportResultsToMSAccess(CurrentScenario, host);
            });

            TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgressTitle_ExportMineSchedData);

            UsageLogging.WriteFunctionEnd("Export to Access", 0);

        }

        private void butExportODBC_Click(object sender, EventArgs e)
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            UsageLogging.WriteFunctionStart("Export to ODBC");

            // The ODBC lookup writes on property change, but the prefix box commits only on
            // validation, so this call is still needed.
            Validate();

            TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_ExportODBCDatabase, host =>
            {
                OutputsHelper.CreateScript_ExportResultsToODBC(CurrentScenario, host);
            });

            TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgressTitle_ExportMineSchedData);

            UsageLogging.WriteFunctionEnd("Export to ODBC", 0);

        }

        private void lookUpEditODBCSources_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The source list is reread from the machine each time the drop-down opens, so newly
            // added ODBC sources appear without reconnecting.
            IEnumerable<ODBCSource> cachedODBCSources = OdbcWrapper.ListODBCSources();
            // The list is fetched again on every open, and the fresh list replaces the previous
            // one.
            odbcSourceBindingSource.DataSource = cachedODBCSources;
            // Caps the visible rows at 15; the list scrolls beyond that.
            lookUpEditODBCSources.Properties.DropDownRows = Math.Min(15, cachedODBCSources.Count());
        }

        private void standardReportSettingsbindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            // Raised when the bound settings object changes or is replaced, which keeps the
            // buttons in step with edits made outside the editors.
            UpdateVisibleControls();
        }

        /// <summary>
        /// Fires on every instance change, including the programmatic preselect and the clear to
        /// null after an empty lookup; with null, the mapping fetch is still queued.
        /// </summary>
        private void lookUpEditInstance_EditValueChanged(object sender, EventArgs e)
        {
            // The mapping fetch is queued and processed straight away, so the mapping lookup is
            // rebound before this handler returns.
            TaskQueue.Add(Localizer.Format(() => MineSched.UI.Properties.Resources.ScriptProgress_InSiteIntegration_GetMappingsForInstance),
                          h => UpdateInSiteMappings(h));                      
            TaskQueue.ProcessAll(Localizer.Format(() => MineSched.UI.Properties.Resources.ScriptProgress_InSiteIntegration_GetMappingsForInstance));
        }

        private void butExportInsite_Click(object sender, EventArgs e)
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            UsageLogging.WriteFunctionStart("Export to InSite");

            // No Validate call is made here; the upload reads the URI text and the two lookups
            // directly.
            TaskQueue.Add(Localizer.Format(() => MineSched.UI.Properties.Resources.ScriptProgress_InSiteIntegration_UploadBudgetForecastDetail),
                          h => UploadBudgetForecast(h));
            TaskQueue.ProcessAll(Localizer.Format(() => MineSched.UI.Properties.Resources.ScriptProgress_InSiteIntegration_UploadBudgetForecast));

            UsageLogging.WriteFunctionEnd("Export to InSite", 0);

        }

        private void buttonEditInSiteURI_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the glyph button refreshes the server; other button kinds are ignored.
            if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                UpdateServer();
            }
        }

        /// <summary>
        /// Pressing Return in the URI box triggers the same refresh as the glyph button.
        /// </summary>
        private void buttonEditInSiteURI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateServer();
            }
        }

        private void buttonEditInSiteURI_EditValueChanged(object sender, EventArgs e)
        {
            // Enables or disables the refresh and upload buttons as the text changes. The URI is
            // saved only after a successful lookup.
            UpdateVisibleControls();
        }

        private void toolStripMenuItemClearText_Click(object sender, EventArgs e)
        {
            // Clears only the log text; the database and mapping selections are kept.
            memoEditInSiteOutput.Text = string.Empty;
        }

        private void butExportHaulage_Click(object sender, EventArgs e)
        {
            if (!LicensingManager.Instance.PromptLicencedForCore())
                return;

            // Commits a typed haulage folder before the task reads it. UpdateVisibleControls never
            // changes this button, so it is enabled whatever the folder is.
            Validate();
            TaskQueue.Add(Logic.Properties.Resources.ScriptProgress_ExportHaulageReports, (ITaskHost host) =>
            {
                // The haulage folder is passed as stored, without resolving it against the working
                // directory here.
                HaulageHelper.CreateAllHaulageReports(CurrentScenario, CurrentScenario.StandardReportsSettings.HaulageOutputFolder, host.Progress);
            });

            TaskQueue.ProcessAll(Logic.Properties.Resources.ScriptProgressTitle_ExportMineSchedData);

        }

        private void buttonEditHaulageFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Validate();

            // Same pattern as the CSV folder: commit the typed text, open the dialog from it, and
            // write the result back only on success.
            var relativeFolder = Datasource.HaulageOutputFolder;
            if (FileDialogHelper.OpenRelativeFolder(CurrentScenario, ref relativeFolder, Localizer.Format(() => Properties.Resources.ChooseHaulageReportOutputDir_Title)))
            {
                Datasource.HaulageOutputFolder = new DirectoryReference(relativeFolder);
                // Refreshes the editor because the settings object was changed directly.
                standardReportSettingsbindingSource.ResetBindings(false);
            }
        }

        private void buttonEditHaulageFolder_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Display text is rewritten relative to the working directory and the buttons are
            // refreshed on each repaint, matching the CSV folder editor.
            TextEditorsHelper.AdjustDisplayTextForWorkingDirectory(CurrentScenario, e);
            UpdateVisibleControls();
        }

        private void buttonEditHaulageFolder_EditValueChanged(object sender, EventArgs e)
        {
            // This body matches exportField_EditValueChanged; the haulage folder editor has its
            // own handler wired to it.
            Validate();
            standardReportSettingsbindingSource.EndEdit();
            UpdateVisibleControls();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers. Most settings editors bind EditValue to named
        /// properties of the settings binding source with the default validation update mode, which
        /// is why the handlers call Validate. The ODBC lookup is the exception: it writes on
        /// property change. The database and mapping lookups use their own binding sources and
        /// display the Name member, and the ODBC lookup displays ServerName. Export buttons are
        /// fixed at 160 by 42.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StandardReportsStep));
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            SuperToolTip superToolTip4 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            ToolTipItem toolTipItem4 = new ToolTipItem();
            SuperToolTip superToolTip5 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
            ToolTipItem toolTipItem5 = new ToolTipItem();
            layoutControl3 = new MineSchedLayoutControl();
            buttonEditHaulageFolder = new ButtonEdit();
            butExportHaulage = new SimpleButton();
            buttonEditInSiteURI = new ButtonEdit();
            memoEditInSiteOutput = new MemoEdit();
            insiteOutputMenu = new ContextMenuStrip();
            toolStripMenuItemClearText = new ToolStripMenuItem();
            butExportInsite = new SimpleButton();
            lookUpEditMapping = new LookUpEdit();
            mappingBindingSource = new BindingSource();
            lookUpEditInstance = new LookUpEdit();
            instanceBindingSource = new BindingSource();
            lookUpEditODBCSources = new LookUpEdit();
            standardReportSettingsbindingSource = new BindingSource();
            odbcSourceBindingSource = new BindingSource();
            textEditODBCTableNamePrefix = new TextEdit();
            butExportODBC = new SimpleButton();
            textEditAccessTableNamePrefix = new TextEdit();
            butExportCSV = new SimpleButton();
            textEditCSVPrefix = new TextEdit();
            buttonEditCSVOutputFolder = new ButtonEdit();
            buttonEditAccessDatabase = new ButtonEdit();
            butExportAccess = new SimpleButton();
            layoutControlGroup3 = new LayoutControlGroup();
            layoutControlGroupCSVOptions = new LayoutControlGroup();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlGroupMSAccessOptions = new LayoutControlGroup();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem7 = new LayoutControlItem();
            emptySpaceItem4 = new EmptySpaceItem();
            layoutControlGroupODBC = new LayoutControlGroup();
            layoutControlItem9 = new LayoutControlItem();
            layoutControlItem6 = new LayoutControlItem();
            layoutControlItem10 = new LayoutControlItem();
            emptySpaceItem6 = new EmptySpaceItem();
            emptySpaceItem7 = new EmptySpaceItem();
            emptySpaceItem8 = new EmptySpaceItem();
            emptySpaceItem10 = new EmptySpaceItem();
            groupInSite = new LayoutControlGroup();
            emptySpaceItem3 = new EmptySpaceItem();
            layoutControlItem14 = new LayoutControlItem();
            layoutControlItem12 = new LayoutControlItem();
            layoutControlItem11 = new LayoutControlItem();
            layoutControlItem15 = new LayoutControlItem();
            layoutControlItem13 = new LayoutControlItem();
            emptySpaceItem11 = new EmptySpaceItem();
            layoutGroupHaulage = new LayoutControlGroup();
            itemButExportHaulage = new LayoutControlItem();
            itemHaulageFolder = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            emptySpaceItem12 = new EmptySpaceItem();
            layoutControlGroupFoobar = new LayoutControlGroup();
            ((ISupportInitialize)runTimeCustomisationComponent1).BeginInit();
            ((ISupportInitialize)layoutControl3).BeginInit();
            layoutControl3.SuspendLayout();
            ((ISupportInitialize)buttonEditHaulageFolder.Properties).BeginInit();
            ((ISupportInitialize)buttonEditInSiteURI.Properties).BeginInit();
            ((ISupportInitialize)memoEditInSiteOutput.Properties).BeginInit();
            insiteOutputMenu.SuspendLayout();
            ((ISupportInitialize)lookUpEditMapping.Properties).BeginInit();
            ((ISupportInitialize)mappingBindingSource).BeginInit();
            ((ISupportInitialize)lookUpEditInstance.Properties).BeginInit();
            ((ISupportInitialize)instanceBindingSource).BeginInit();
            ((ISupportInitialize)lookUpEditODBCSources.Properties).BeginInit();
            ((ISupportInitialize)standardReportSettingsbindingSource).BeginInit();
            ((ISupportInitialize)odbcSourceBindingSource).BeginInit();
            ((ISupportInitialize)textEditODBCTableNamePrefix.Properties).BeginInit();
            ((ISupportInitialize)textEditAccessTableNamePrefix.Properties).BeginInit();
            ((ISupportInitialize)textEditCSVPrefix.Properties).BeginInit();
            ((ISupportInitialize)buttonEditCSVOutputFolder.Properties).BeginInit();
            ((ISupportInitialize)buttonEditAccessDatabase.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup3).BeginInit();
            ((ISupportInitialize)layoutControlGroupCSVOptions).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlGroupMSAccessOptions).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)layoutControlItem5).BeginInit();
            ((ISupportInitialize)layoutControlItem7).BeginInit();
            ((ISupportInitialize)emptySpaceItem4).BeginInit();
            ((ISupportInitialize)layoutControlGroupODBC).BeginInit();
            ((ISupportInitialize)layoutControlItem9).BeginInit();
            ((ISupportInitialize)layoutControlItem6).BeginInit();
            ((ISupportInitialize)layoutControlItem10).BeginInit();
            ((ISupportInitialize)emptySpaceItem6).BeginInit();
            ((ISupportInitialize)emptySpaceItem7).BeginInit();
            ((ISupportInitialize)emptySpaceItem8).BeginInit();
            ((ISupportInitialize)emptySpaceItem10).BeginInit();
            ((ISupportInitialize)groupInSite).BeginInit();
            ((ISupportInitialize)emptySpaceItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem14).BeginInit();
            ((ISupportInitialize)layoutControlItem12).BeginInit();
            ((ISupportInitialize)layoutControlItem11).BeginInit();
            ((ISupportInitialize)layoutControlItem15).BeginInit();
            ((ISupportInitialize)layoutControlItem13).BeginInit();
            ((ISupportInitialize)emptySpaceItem11).BeginInit();
            ((ISupportInitialize)layoutGroupHaulage).BeginInit();
            ((ISupportInitialize)itemButExportHaulage).BeginInit();
            ((ISupportInitialize)itemHaulageFolder).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)emptySpaceItem12).BeginInit();
            ((ISupportInitialize)layoutControlGroupFoobar).BeginInit();
            SuspendLayout();
            // 
            // helpProviderComponent
            // 
            resources.ApplyResources(helpProviderComponent, "helpProviderComponent");
            // 
            // layoutControl3
            // 
            layoutControl3.AllowCustomizationMenu = false;
            layoutControl3.Controls.Add(buttonEditHaulageFolder);
            layoutControl3.Controls.Add(butExportHaulage);
            layoutControl3.Controls.Add(buttonEditInSiteURI);
            layoutControl3.Controls.Add(memoEditInSiteOutput);
            layoutControl3.Controls.Add(butExportInsite);
            layoutControl3.Controls.Add(lookUpEditMapping);
            layoutControl3.Controls.Add(lookUpEditInstance);
            layoutControl3.Controls.Add(lookUpEditODBCSources);
            layoutControl3.Controls.Add(textEditODBCTableNamePrefix);
            layoutControl3.Controls.Add(butExportODBC);
            layoutControl3.Controls.Add(textEditAccessTableNamePrefix);
            layoutControl3.Controls.Add(butExportCSV);
            layoutControl3.Controls.Add(textEditCSVPrefix);
            layoutControl3.Controls.Add(buttonEditCSVOutputFolder);
            layoutControl3.Controls.Add(buttonEditAccessDatabase);
            layoutControl3.Controls.Add(butExportAccess);
            resources.ApplyResources(layoutControl3, "layoutControl3");
            layoutControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            layoutControl3.LookAndFeel.UseWindowsXPTheme = true;
            layoutControl3.Name = "layoutControl3";
            layoutControl3.OptionsView.ShareLookAndFeelWithChildren = false;
            layoutControl3.Root = layoutControlGroup3;
            helpProviderComponent.SetShowHelp(layoutControl3, (bool)resources.GetObject("layoutControl3.ShowHelp"));
            // 
            // buttonEditHaulageFolder
            // 
            buttonEditHaulageFolder.DataBindings.Add(new Binding("EditValue", standardReportSettingsbindingSource, "HaulageOutputFolder", true));
            resources.ApplyResources(buttonEditHaulageFolder, "buttonEditHaulageFolder");
            buttonEditHaulageFolder.Name = "buttonEditHaulageFolder";
            buttonEditHaulageFolder.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            buttonEditHaulageFolder.ButtonClick += new ButtonPressedEventHandler(buttonEditHaulageFolder_ButtonClick);
            buttonEditHaulageFolder.EditValueChanged += new EventHandler(buttonEditHaulageFolder_EditValueChanged);
            buttonEditHaulageFolder.CustomDisplayText += new CustomDisplayTextEventHandler(buttonEditHaulageFolder_CustomDisplayText);
            // 
            // butExportHaulage
            // 
            butExportHaulage.Appearance.Options.UseTextOptions = true;
            butExportHaulage.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            butExportHaulage.Image = MineSched.UI.Properties.Resources.Haulage32;
            resources.ApplyResources(butExportHaulage, "butExportHaulage");
            butExportHaulage.MaximumSize = new Size(160, 42);
            butExportHaulage.MinimumSize = new Size(160, 42);
            butExportHaulage.Name = "butExportHaulage";
            butExportHaulage.Click += new EventHandler(butExportHaulage_Click);
            // 
            // buttonEditInSiteURI
            // 
            resources.ApplyResources(buttonEditInSiteURI, "buttonEditInSiteURI");
            buttonEditInSiteURI.Name = "buttonEditInSiteURI";
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipItem1);
            buttonEditInSiteURI.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(
                    (ButtonPredefines)resources.GetObject("buttonEditInSiteURI.Properties.Buttons"),
                    resources.GetString("buttonEditInSiteURI.Properties.Buttons1"),
                    (int)resources.GetObject("buttonEditInSiteURI.Properties.Buttons2"),
                    (bool)resources.GetObject("buttonEditInSiteURI.Properties.Buttons3"),
                    (bool)resources.GetObject("buttonEditInSiteURI.Properties.Buttons4"),
                    (bool)resources.GetObject("buttonEditInSiteURI.Properties.Buttons5"),
                    (ImageLocation)resources.GetObject("buttonEditInSiteURI.Properties.Buttons6"),
                    (Image)resources.GetObject("buttonEditInSiteURI.Properties.Buttons7"),
                    new KeyShortcut(Keys.None),
                    serializableAppearanceObject1,
                    resources.GetString("buttonEditInSiteURI.Properties.Buttons8"),
                    resources.GetObject("buttonEditInSiteURI.Properties.Buttons9"),
                    superToolTip1,
                    (bool)resources.GetObject("buttonEditInSiteURI.Properties.Buttons10")) });
            buttonEditInSiteURI.Properties.ValidateOnEnterKey = true;
            buttonEditInSiteURI.Properties.ButtonClick += new ButtonPressedEventHandler(buttonEditInSiteURI_Properties_ButtonClick);
            helpProviderComponent.SetShowHelp(buttonEditInSiteURI, (bool)resources.GetObject("buttonEditInSiteURI.ShowHelp"));
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem2.LeftIndent = 6;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipTitleItem1);
            superToolTip2.Items.Add(toolTipItem2);
            buttonEditInSiteURI.SuperTip = superToolTip2;
            buttonEditInSiteURI.EditValueChanged += new EventHandler(buttonEditInSiteURI_EditValueChanged);
            buttonEditInSiteURI.KeyDown += new KeyEventHandler(buttonEditInSiteURI_KeyDown);
            // 
            // memoEditInSiteOutput
            // 
            resources.ApplyResources(memoEditInSiteOutput, "memoEditInSiteOutput");
            memoEditInSiteOutput.MaximumSize = new Size(0, 200);
            memoEditInSiteOutput.MinimumSize = new Size(0, 86);
            memoEditInSiteOutput.Name = "memoEditInSiteOutput";
            memoEditInSiteOutput.Properties.Appearance.BackColor = (Color)resources.GetObject("memoEditInSiteOutput.Properties.Appearance.BackColor");
            memoEditInSiteOutput.Properties.Appearance.ForeColor = (Color)resources.GetObject("memoEditInSiteOutput.Properties.Appearance.ForeColor");
            memoEditInSiteOutput.Properties.Appearance.Options.UseBackColor = true;
            memoEditInSiteOutput.Properties.Appearance.Options.UseForeColor = true;
            memoEditInSiteOutput.Properties.ContextMenuStrip = insiteOutputMenu;
            memoEditInSiteOutput.Properties.NullText = resources.GetString("memoEditInSiteOutput.Properties.NullText");
            memoEditInSiteOutput.Properties.ReadOnly = true;
            helpProviderComponent.SetShowHelp(memoEditInSiteOutput, (bool)resources.GetObject("memoEditInSiteOutput.ShowHelp"));
            // 
            // insiteOutputMenu
            // 
            insiteOutputMenu.Items.AddRange(new ToolStripItem[] { toolStripMenuItemClearText });
            insiteOutputMenu.Name = "insiteOutputMenu";
            helpProviderComponent.SetShowHelp(insiteOutputMenu, (bool)resources.GetObject("insiteOutputMenu.ShowHelp"));
            resources.ApplyResources(insiteOutputMenu, "insiteOutputMenu");
            // 
            // toolStripMenuItemClearText
            // 
            toolStripMenuItemClearText.Name = "toolStripMenuItemClearText";
            resources.ApplyResources(toolStripMenuItemClearText, "toolStripMenuItemClearText");
            toolStripMenuItemClearText.Click += new EventHandler(toolStripMenuItemClearText_Click);
            // 
            // butExportInsite
            // 
            butExportInsite.Image = MineSched.UI.Properties.Resources.insite_upload_32;
            resources.ApplyResources(butExportInsite, "butExportInsite");
            butExportInsite.MaximumSize = new Size(160, 42);
            butExportInsite.MinimumSize = new Size(160, 42);
            butExportInsite.Name = "butExportInsite";
            helpProviderComponent.SetShowHelp(butExportInsite, (bool)resources.GetObject("butExportInsite.ShowHelp"));
            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
            toolTipItem3.LeftIndent = 6;
            resources.ApplyResources(toolTipItem3, "toolTipItem3");
            superToolTip3.Items.Add(toolTipTitleItem2);
            superToolTip3.Items.Add(toolTipItem3);
            butExportInsite.SuperTip = superToolTip3;
            butExportInsite.Click += new EventHandler(butExportInsite_Click);
            // 
            // lookUpEditMapping
            // 
            resources.ApplyResources(lookUpEditMapping, "lookUpEditMapping");
            lookUpEditMapping.Name = "lookUpEditMapping";
            lookUpEditMapping.Properties.AllowNullInput = DefaultBoolean.True;
            lookUpEditMapping.Properties.Appearance.ForeColor = (Color)resources.GetObject("lookUpEditMapping.Properties.Appearance.ForeColor");
            lookUpEditMapping.Properties.Appearance.Options.UseForeColor = true;
            lookUpEditMapping.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditMapping.Properties.Buttons")) });
            lookUpEditMapping.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(
                    resources.GetString("lookUpEditMapping.Properties.Columns"),
                    resources.GetString("lookUpEditMapping.Properties.Columns1"),
                    (int)resources.GetObject("lookUpEditMapping.Properties.Columns2"),
                    (FormatType)resources.GetObject("lookUpEditMapping.Properties.Columns3"),
                    resources.GetString("lookUpEditMapping.Properties.Columns4"),
                    (bool)resources.GetObject("lookUpEditMapping.Properties.Columns5"),
                    (HorzAlignment)resources.GetObject("lookUpEditMapping.Properties.Columns6")) });
            lookUpEditMapping.Properties.DataSource = mappingBindingSource;
            lookUpEditMapping.Properties.DisplayMember = "Name";
            lookUpEditMapping.Properties.NullText = resources.GetString("lookUpEditMapping.Properties.NullText");
            lookUpEditMapping.Properties.PopupSizeable = false;
            lookUpEditMapping.Properties.ShowFooter = false;
            lookUpEditMapping.Properties.ShowHeader = false;
            lookUpEditMapping.Properties.ShowLines = false;
            helpProviderComponent.SetShowHelp(lookUpEditMapping, (bool)resources.GetObject("lookUpEditMapping.ShowHelp"));
            resources.ApplyResources(toolTipTitleItem3, "toolTipTitleItem3");
            toolTipItem4.LeftIndent = 6;
            resources.ApplyResources(toolTipItem4, "toolTipItem4");
            superToolTip4.Items.Add(toolTipTitleItem3);
            superToolTip4.Items.Add(toolTipItem4);
            lookUpEditMapping.SuperTip = superToolTip4;
            // 
            // mappingBindingSource
            // 
            mappingBindingSource.DataSource = typeof(IDatabaseMapping);
            // 
            // lookUpEditInstance
            // 
            resources.ApplyResources(lookUpEditInstance, "lookUpEditInstance");
            lookUpEditInstance.Name = "lookUpEditInstance";
            lookUpEditInstance.Properties.AllowNullInput = DefaultBoolean.True;
            lookUpEditInstance.Properties.Appearance.ForeColor = (Color)resources.GetObject("lookUpEditInstance.Properties.Appearance.ForeColor");
            lookUpEditInstance.Properties.Appearance.Options.UseForeColor = true;
            lookUpEditInstance.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditInstance.Properties.Buttons")) });
            lookUpEditInstance.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(
                    resources.GetString("lookUpEditInstance.Properties.Columns"),
                    resources.GetString("lookUpEditInstance.Properties.Columns1"),
                    (int)resources.GetObject("lookUpEditInstance.Properties.Columns2"),
                    (FormatType)resources.GetObject("lookUpEditInstance.Properties.Columns3"),
                    resources.GetString("lookUpEditInstance.Properties.Columns4"),
                    (bool)resources.GetObject("lookUpEditInstance.Properties.Columns5"),
                    (HorzAlignment)resources.GetObject("lookUpEditInstance.Properties.Columns6")) });
            lookUpEditInstance.Properties.DataSource = instanceBindingSource;
            lookUpEditInstance.Properties.DisplayMember = "Name";
            lookUpEditInstance.Properties.NullText = resources.GetString("lookUpEditInstance.Properties.NullText");
            lookUpEditInstance.Properties.PopupSizeable = false;
            lookUpEditInstance.Properties.ShowFooter = false;
            lookUpEditInstance.Properties.ShowHeader = false;
            lookUpEditInstance.Properties.ShowLines = false;
            helpProviderComponent.SetShowHelp(lookUpEditInstance, (bool)resources.GetObject("lookUpEditInstance.ShowHelp"));
            resources.ApplyResources(toolTipTitleItem4, "toolTipTitleItem4");
            toolTipItem5.LeftIndent = 6;
            resources.ApplyResources(toolTipItem5, "toolTipItem5");
            superToolTip5.Items.Add(toolTipTitleItem4);
            superToolTip5.Items.Add(toolTipItem5);
            lookUpEditInstance.SuperTip = superToolTip5;
            lookUpEditInstance.EditValueChanged += new EventHandler(lookUpEditInstance_EditValueChanged);
            // 
            // instanceBindingSource
            // 
            instanceBindingSource.DataSource = typeof(IDatabaseInstance);
            // 
            // lookUpEditODBCSources
            // 
            lookUpEditODBCSources.DataBindings.Add(new Binding("EditValue", standardReportSettingsbindingSource, "ODBCSource", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(lookUpEditODBCSources, "lookUpEditODBCSources");
            lookUpEditODBCSources.Name = "lookUpEditODBCSources";
            lookUpEditODBCSources.Properties.AllowNullInput = DefaultBoolean.True;
            lookUpEditODBCSources.Properties.BestFitMode = BestFitMode.BestFitResizePopup;
            lookUpEditODBCSources.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditODBCSources.Properties.Buttons")) });
            lookUpEditODBCSources.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(
                    resources.GetString("lookUpEditODBCSources.Properties.Columns"),
                    resources.GetString("lookUpEditODBCSources.Properties.Columns1"),
                    (int)resources.GetObject("lookUpEditODBCSources.Properties.Columns2"),
                    (FormatType)resources.GetObject("lookUpEditODBCSources.Properties.Columns3"),
                    resources.GetString("lookUpEditODBCSources.Properties.Columns4"),
                    (bool)resources.GetObject("lookUpEditODBCSources.Properties.Columns5"),
                    (HorzAlignment)resources.GetObject("lookUpEditODBCSources.Properties.Columns6")),
                new LookUpColumnInfo(
                    resources.GetString("lookUpEditODBCSources.Properties.Columns7"),
                    resources.GetString("lookUpEditODBCSources.Properties.Columns8"),
                    (int)resources.GetObject("lookUpEditODBCSources.Properties.Columns9"),
                    (FormatType)resources.GetObject("lookUpEditODBCSources.Properties.Columns10"),
                    resources.GetString("lookUpEditODBCSources.Properties.Columns11"),
                    (bool)resources.GetObject("lookUpEditODBCSources.Properties.Columns12"),
                    (HorzAlignment)resources.GetObject("lookUpEditODBCSources.Properties.Columns13")) });
            lookUpEditODBCSources.Properties.DataSource = odbcSourceBindingSource;
            lookUpEditODBCSources.Properties.DisplayMember = "ServerName";
            lookUpEditODBCSources.Properties.NullText = resources.GetString("lookUpEditODBCSources.Properties.NullText");
            lookUpEditODBCSources.Properties.NullValuePrompt = resources.GetString("lookUpEditODBCSources.Properties.NullValuePrompt");
            lookUpEditODBCSources.Properties.ShowFooter = false;
            lookUpEditODBCSources.Properties.ValidateOnEnterKey = true;
            helpProviderComponent.SetShowHelp(lookUpEditODBCSources, (bool)resources.GetObject("lookUpEditODBCSources.ShowHelp"));
            lookUpEditODBCSources.QueryPopUp += new CancelEventHandler(lookUpEditODBCSources_QueryPopUp);
            lookUpEditODBCSources.EditValueChanged += new EventHandler(exportField_EditValueChanged);
            lookUpEditODBCSources.MouseWheel += new MouseEventHandler(IgnoreMouseWheel_EventHandler);
            // 
            // standardReportSettingsbindingSource
            // 
            standardReportSettingsbindingSource.DataSource = typeof(StandardReportsSettings);
            standardReportSettingsbindingSource.CurrentItemChanged += new EventHandler(standardReportSettingsbindingSource_CurrentItemChanged);
            // 
            // odbcSourceBindingSource
            // 
            odbcSourceBindingSource.DataSource = typeof(ODBCSource);
            // 
            // textEditODBCTableNamePrefix
            // 
            resources.ApplyResources(textEditODBCTableNamePrefix, "textEditODBCTableNamePrefix");
            textEditODBCTableNamePrefix.DataBindings.Add(new Binding("EditValue", standardReportSettingsbindingSource, "ODBCTableNamePrefix", true));
            textEditODBCTableNamePrefix.Name = "textEditODBCTableNamePrefix";
            helpProviderComponent.SetShowHelp(textEditODBCTableNamePrefix, (bool)resources.GetObject("textEditODBCTableNamePrefix.ShowHelp"));
            // 
            // butExportODBC
            // 
            butExportODBC.Image = MineSched.UI.Properties.Resources.ODBC_32;
            resources.ApplyResources(butExportODBC, "butExportODBC");
            butExportODBC.MaximumSize = new Size(160, 42);
            butExportODBC.MinimumSize = new Size(160, 42);
            butExportODBC.Name = "butExportODBC";
            helpProviderComponent.SetShowHelp(butExportODBC, (bool)resources.GetObject("butExportODBC.ShowHelp"));
            butExportODBC.Click += new EventHandler(butExportODBC_Click);
            // 
            // textEditAccessTableNamePrefix
            // 
            resources.ApplyResources(textEditAccessTableNamePrefix, "textEditAccessTableNamePrefix");
            textEditAccessTableNamePrefix.DataBindings.Add(new Binding("EditValue", standardReportSettingsbindingSource, "MSAccessTableNamePrefix", true));
            textEditAccessTableNamePrefix.Name = "textEditAccessTableNamePrefix";
            helpProviderComponent.SetShowHelp(textEditAccessTableNamePrefix, (bool)resources.GetObject("textEditAccessTableNamePrefix.ShowHelp"));
            // 
            // butExportCSV
            // 
            butExportCSV.Image = MineSched.UI.Properties.Resources.excel_icon_32;
            resources.ApplyResources(butExportCSV, "butExportCSV");
            butExportCSV.MaximumSize = new Size(160, 42);
            butExportCSV.MinimumSize = new Size(160, 42);
            butExportCSV.Name = "butExportCSV";
            helpProviderComponent.SetShowHelp(butExportCSV, (bool)resources.GetObject("butExportCSV.ShowHelp"));
            butExportCSV.Click += new EventHandler(butExportCSV_Click);
            // 
            // textEditCSVPrefix
            // 
            resources.ApplyResources(textEditCSVPrefix, "textEditCSVPrefix");
            textEditCSVPrefix.DataBindings.Add(new Binding("EditValue", standardReportSettingsbindingSource, "CSVPrefix", true));
            textEditCSVPrefix.Name = "textEditCSVPrefix";
            helpProviderComponent.SetShowHelp(textEditCSVPrefix, (bool)resources.GetObject("textEditCSVPrefix.ShowHelp"));
            textEditCSVPrefix.EditValueChanged += new EventHandler(exportField_EditValueChanged);
            // 
            // buttonEditCSVOutputFolder
            // 
            buttonEditCSVOutputFolder.DataBindings.Add(new Binding("EditValue", standardReportSettingsbindingSource, "CSVOutputFolder", true));
            resources.ApplyResources(buttonEditCSVOutputFolder, "buttonEditCSVOutputFolder");
            buttonEditCSVOutputFolder.MaximumSize = new Size(330, 20);
            buttonEditCSVOutputFolder.Name = "buttonEditCSVOutputFolder";
            buttonEditCSVOutputFolder.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            helpProviderComponent.SetShowHelp(buttonEditCSVOutputFolder, (bool)resources.GetObject("buttonEditCSVOutputFolder.ShowHelp"));
            buttonEditCSVOutputFolder.ButtonClick += new ButtonPressedEventHandler(buttonEditCSVOutputFolder_ButtonClick);
            buttonEditCSVOutputFolder.EditValueChanged += new EventHandler(exportField_EditValueChanged);
            buttonEditCSVOutputFolder.CustomDisplayText += new CustomDisplayTextEventHandler(buttonEditCSVOutputFolder_CustomDisplayText);
            // 
            // buttonEditAccessDatabase
            // 
            buttonEditAccessDatabase.DataBindings.Add(new Binding("EditValue", standardReportSettingsbindingSource, "MSAccessDatabase", true));
            resources.ApplyResources(buttonEditAccessDatabase, "buttonEditAccessDatabase");
            buttonEditAccessDatabase.MaximumSize = new Size(330, 20);
            buttonEditAccessDatabase.Name = "buttonEditAccessDatabase";
            buttonEditAccessDatabase.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            helpProviderComponent.SetShowHelp(buttonEditAccessDatabase, (bool)resources.GetObject("buttonEditAccessDatabase.ShowHelp"));
            buttonEditAccessDatabase.ButtonClick += new ButtonPressedEventHandler(buttonEditAccessDatabase_ButtonClick);
            buttonEditAccessDatabase.EditValueChanged += new EventHandler(exportField_EditValueChanged);
            // 
            // butExportAccess
            // 
            butExportAccess.Image = MineSched.UI.Properties.Resources._08task_database32;
            resources.ApplyResources(butExportAccess, "butExportAccess");
            butExportAccess.MaximumSize = new Size(160, 42);
            butExportAccess.MinimumSize = new Size(160, 42);
            butExportAccess.Name = "butExportAccess";
            helpProviderComponent.SetShowHelp(butExportAccess, (bool)resources.GetObject("butExportAccess.ShowHelp"));
            butExportAccess.Click += new EventHandler(butExportAccess_Click);
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(layoutControlGroup3, "layoutControlGroup3");
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {
                layoutControlGroupCSVOptions,
                layoutControlGroupMSAccessOptions,
                emptySpaceItem4,
                layoutControlGroupODBC,
                emptySpaceItem6,
                emptySpaceItem7,
                emptySpaceItem8,
                emptySpaceItem10,
                groupInSite,
                emptySpaceItem11,
                layoutGroupHaulage,
                emptySpaceItem1 });
            layoutControlGroup3.Location = new Point(0, 0);
            layoutControlGroup3.Name = "Root";
            layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroup3.Size = new Size(584, 800);
            layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroupCSVOptions
            // 
            resources.ApplyResources(layoutControlGroupCSVOptions, "layoutControlGroupCSVOptions");
            layoutControlGroupCSVOptions.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItem2,
                layoutControlItem3,
                layoutControlItem1 });
            layoutControlGroupCSVOptions.Location = new Point(0, 0);
            layoutControlGroupCSVOptions.Name = "layoutControlGroupCSVOptions";
            layoutControlGroupCSVOptions.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            layoutControlGroupCSVOptions.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroupCSVOptions.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
            layoutControlGroupCSVOptions.Size = new Size(526, 89);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = textEditCSVPrefix;
            resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
            layoutControlItem2.Location = new Point(170, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem2.Size = new Size(348, 26);
            layoutControlItem2.TextSize = new Size(63, 13);
            layoutControlItem2.TextToControlDistance = 5;
            layoutControlItem2.TrimClientAreaToControl = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = buttonEditCSVOutputFolder;
            resources.ApplyResources(layoutControlItem3, "layoutControlItem3");
            layoutControlItem3.Location = new Point(170, 26);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem3.Size = new Size(348, 26);
            layoutControlItem3.TextSize = new Size(63, 13);
            layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = butExportCSV;
            resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(170, 52);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroupMSAccessOptions
            // 
            resources.ApplyResources(layoutControlGroupMSAccessOptions, "layoutControlGroupMSAccessOptions");
            layoutControlGroupMSAccessOptions.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItem4,
                layoutControlItem5,
                layoutControlItem7 });
            layoutControlGroupMSAccessOptions.Location = new Point(0, 208);
            layoutControlGroupMSAccessOptions.Name = "layoutControlGroupMSAccessOptions";
            layoutControlGroupMSAccessOptions.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            layoutControlGroupMSAccessOptions.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroupMSAccessOptions.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
            layoutControlGroupMSAccessOptions.Size = new Size(526, 89);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = butExportAccess;
            resources.ApplyResources(layoutControlItem4, "layoutControlItem4");
            layoutControlItem4.Location = new Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(170, 52);
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = buttonEditAccessDatabase;
            resources.ApplyResources(layoutControlItem5, "layoutControlItem5");
            layoutControlItem5.Location = new Point(170, 26);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem5.Size = new Size(348, 26);
            layoutControlItem5.TextSize = new Size(86, 13);
            layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = textEditAccessTableNamePrefix;
            resources.ApplyResources(layoutControlItem7, "layoutControlItem7");
            layoutControlItem7.Location = new Point(170, 0);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem7.Size = new Size(348, 26);
            layoutControlItem7.TextSize = new Size(86, 13);
            layoutControlItem7.TextToControlDistance = 5;
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem4, "emptySpaceItem4");
            emptySpaceItem4.Location = new Point(526, 0);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new Size(58, 788);
            emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // layoutControlGroupODBC
            // 
            resources.ApplyResources(layoutControlGroupODBC, "layoutControlGroupODBC");
            layoutControlGroupODBC.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItem9,
                layoutControlItem6,
                layoutControlItem10 });
            layoutControlGroupODBC.Location = new Point(0, 317);
            layoutControlGroupODBC.Name = "layoutControlGroupODBC";
            layoutControlGroupODBC.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroupODBC.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
            layoutControlGroupODBC.Size = new Size(526, 89);
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = butExportODBC;
            resources.ApplyResources(layoutControlItem9, "layoutControlItem9");
            layoutControlItem9.Location = new Point(0, 0);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new Size(170, 52);
            layoutControlItem9.TextSize = new Size(0, 0);
            layoutControlItem9.TextToControlDistance = 0;
            layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = textEditODBCTableNamePrefix;
            resources.ApplyResources(layoutControlItem6, "layoutControlItem6");
            layoutControlItem6.Location = new Point(170, 0);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem6.Size = new Size(348, 26);
            layoutControlItem6.TextSize = new Size(87, 13);
            layoutControlItem6.TextToControlDistance = 5;
            layoutControlItem6.TrimClientAreaToControl = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = lookUpEditODBCSources;
            resources.ApplyResources(layoutControlItem10, "layoutControlItem10");
            layoutControlItem10.Location = new Point(170, 26);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem10.Size = new Size(348, 26);
            layoutControlItem10.TextSize = new Size(87, 13);
            layoutControlItem10.TextToControlDistance = 5;
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem6, "emptySpaceItem6");
            emptySpaceItem6.Location = new Point(0, 89);
            emptySpaceItem6.MaxSize = new Size(0, 20);
            emptySpaceItem6.MinSize = new Size(1, 20);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new Size(526, 20);
            emptySpaceItem6.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem6.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem7, "emptySpaceItem7");
            emptySpaceItem7.Location = new Point(0, 297);
            emptySpaceItem7.MaxSize = new Size(0, 20);
            emptySpaceItem7.MinSize = new Size(1, 20);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new Size(526, 20);
            emptySpaceItem7.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem7.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem8, "emptySpaceItem8");
            emptySpaceItem8.Location = new Point(0, 406);
            emptySpaceItem8.MaxSize = new Size(0, 20);
            emptySpaceItem8.MinSize = new Size(1, 20);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new Size(526, 20);
            emptySpaceItem8.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem8.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            emptySpaceItem10.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem10, "emptySpaceItem10");
            emptySpaceItem10.Location = new Point(0, 788);
            emptySpaceItem10.Name = "emptySpaceItem10";
            emptySpaceItem10.Size = new Size(584, 12);
            emptySpaceItem10.TextSize = new Size(0, 0);
            // 
            // groupInSite
            // 
            resources.ApplyResources(groupInSite, "groupInSite");
            groupInSite.Items.AddRange(new BaseLayoutItem[] {
                emptySpaceItem3,
                layoutControlItem14,
                layoutControlItem12,
                layoutControlItem11,
                layoutControlItem15,
                layoutControlItem13 });
            groupInSite.Location = new Point(0, 426);
            groupInSite.Name = "groupInSite";
            groupInSite.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            groupInSite.OptionsItemText.TextToControlDistance = 5;
            groupInSite.Size = new Size(526, 345);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem3, "emptySpaceItem3");
            emptySpaceItem3.Location = new Point(0, 308);
            emptySpaceItem3.MaxSize = new Size(0, 10);
            emptySpaceItem3.MinSize = new Size(10, 10);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(518, 10);
            emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // layoutControlItem14
            // 
            layoutControlItem14.Control = memoEditInSiteOutput;
            resources.ApplyResources(layoutControlItem14, "layoutControlItem14");
            layoutControlItem14.Location = new Point(0, 80);
            layoutControlItem14.Name = "layoutControlItem14";
            layoutControlItem14.Size = new Size(518, 228);
            layoutControlItem14.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem14.TextLocation = Locations.Top;
            layoutControlItem14.TextSize = new Size(79, 13);
            layoutControlItem14.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            layoutControlItem12.Control = lookUpEditMapping;
            resources.ApplyResources(layoutControlItem12, "layoutControlItem12");
            layoutControlItem12.Location = new Point(170, 54);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem12.Size = new Size(348, 26);
            layoutControlItem12.TextSize = new Size(46, 13);
            layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = lookUpEditInstance;
            resources.ApplyResources(layoutControlItem11, "layoutControlItem11");
            layoutControlItem11.Location = new Point(170, 28);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem11.Size = new Size(348, 26);
            layoutControlItem11.TextSize = new Size(46, 13);
            layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem15
            // 
            layoutControlItem15.Control = buttonEditInSiteURI;
            resources.ApplyResources(layoutControlItem15, "layoutControlItem15");
            layoutControlItem15.Location = new Point(170, 0);
            layoutControlItem15.Name = "layoutControlItem15";
            layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlItem15.Size = new Size(348, 28);
            layoutControlItem15.TextSize = new Size(46, 13);
            layoutControlItem15.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            layoutControlItem13.Control = butExportInsite;
            resources.ApplyResources(layoutControlItem13, "layoutControlItem13");
            layoutControlItem13.Location = new Point(0, 0);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new Size(170, 80);
            layoutControlItem13.TextSize = new Size(0, 0);
            layoutControlItem13.TextToControlDistance = 0;
            layoutControlItem13.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            emptySpaceItem11.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem11, "emptySpaceItem11");
            emptySpaceItem11.Location = new Point(0, 771);
            emptySpaceItem11.Name = "emptySpaceItem11";
            emptySpaceItem11.Size = new Size(526, 17);
            emptySpaceItem11.TextSize = new Size(0, 0);
            // 
            // layoutGroupHaulage
            // 
            resources.ApplyResources(layoutGroupHaulage, "layoutGroupHaulage");
            layoutGroupHaulage.Items.AddRange(new BaseLayoutItem[] {
                itemButExportHaulage,
                itemHaulageFolder });
            layoutGroupHaulage.Location = new Point(0, 109);
            layoutGroupHaulage.Name = "layoutGroupHaulage";
            layoutGroupHaulage.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            layoutGroupHaulage.OptionsItemText.TextToControlDistance = 5;
            layoutGroupHaulage.Size = new Size(526, 79);
            // 
            // itemButExportHaulage
            // 
            itemButExportHaulage.Control = butExportHaulage;
            resources.ApplyResources(itemButExportHaulage, "itemButExportHaulage");
            itemButExportHaulage.Location = new Point(0, 0);
            itemButExportHaulage.Name = "itemButExportHaulage";
            itemButExportHaulage.Size = new Size(170, 52);
            itemButExportHaulage.TextSize = new Size(0, 0);
            itemButExportHaulage.TextToControlDistance = 0;
            itemButExportHaulage.TextVisible = false;
            // 
            // itemHaulageFolder
            // 
            itemHaulageFolder.Control = buttonEditHaulageFolder;
            resources.ApplyResources(itemHaulageFolder, "itemHaulageFolder");
            itemHaulageFolder.Location = new Point(170, 0);
            itemHaulageFolder.Name = "itemHaulageFolder";
            itemHaulageFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            itemHaulageFolder.Size = new Size(348, 52);
            itemHaulageFolder.TextSize = new Size(63, 13);
            itemHaulageFolder.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
            emptySpaceItem1.Location = new Point(0, 188);
            emptySpaceItem1.MaxSize = new Size(0, 20);
            emptySpaceItem1.MinSize = new Size(1, 20);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(526, 20);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem12
            // 
            emptySpaceItem12.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem12, "emptySpaceItem12");
            emptySpaceItem12.Location = new Point(0, 0);
            emptySpaceItem12.Name = "emptySpaceItem12";
            emptySpaceItem12.Size = new Size(137, 59);
            emptySpaceItem12.TextSize = new Size(0, 0);
            // 
            // layoutControlGroupFoobar
            // 
            resources.ApplyResources(layoutControlGroupFoobar, "layoutControlGroupFoobar");
            layoutControlGroupFoobar.Items.AddRange(new BaseLayoutItem[] { emptySpaceItem12 });
            layoutControlGroupFoobar.Location = new Point(0, 0);
            layoutControlGroupFoobar.Name = "layoutControlGroupFoobar";
            layoutControlGroupFoobar.OptionsItemText.TextToControlDistance = 5;
            layoutControlGroupFoobar.Size = new Size(161, 103);
            // 
            // StandardReportsStep
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl3);
            Name = "StandardReportsStep";
            helpProviderComponent.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            ((ISupportInitialize)runTimeCustomisationComponent1).EndInit();
            ((ISupportInitialize)layoutControl3).EndInit();
            layoutControl3.ResumeLayout(false);
            ((ISupportInitialize)buttonEditHaulageFolder.Properties).EndInit();
            ((ISupportInitialize)buttonEditInSiteURI.Properties).EndInit();
            ((ISupportInitialize)memoEditInSiteOutput.Properties).EndInit();
            insiteOutputMenu.ResumeLayout(false);
            ((ISupportInitialize)lookUpEditMapping.Properties).EndInit();
            ((ISupportInitialize)mappingBindingSource).EndInit();
            ((ISupportInitialize)lookUpEditInstance.Properties).EndInit();
            ((ISupportInitialize)instanceBindingSource).EndInit();
            ((ISupportInitialize)lookUpEditODBCSources.Properties).EndInit();
            ((ISupportInitialize)standardReportSettingsbindingSource).EndInit();
            ((ISupportInitialize)odbcSourceBindingSource).EndInit();
            ((ISupportInitialize)textEditODBCTableNamePrefix.Properties).EndInit();
            ((ISupportInitialize)textEditAccessTableNamePrefix.Properties).EndInit();
            ((ISupportInitialize)textEditCSVPrefix.Properties).EndInit();
            ((ISupportInitialize)buttonEditCSVOutputFolder.Properties).EndInit();
            ((ISupportInitialize)buttonEditAccessDatabase.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup3).EndInit();
            ((ISupportInitialize)layoutControlGroupCSVOptions).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlGroupMSAccessOptions).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)layoutControlItem5).EndInit();
            ((ISupportInitialize)layoutControlItem7).EndInit();
            ((ISupportInitialize)emptySpaceItem4).EndInit();
            ((ISupportInitialize)layoutControlGroupODBC).EndInit();
            ((ISupportInitialize)layoutControlItem9).EndInit();
            ((ISupportInitialize)layoutControlItem6).EndInit();
            ((ISupportInitialize)layoutControlItem10).EndInit();
            ((ISupportInitialize)emptySpaceItem6).EndInit();
            ((ISupportInitialize)emptySpaceItem7).EndInit();
            ((ISupportInitialize)emptySpaceItem8).EndInit();
            ((ISupportInitialize)emptySpaceItem10).EndInit();
            ((ISupportInitialize)groupInSite).EndInit();
            ((ISupportInitialize)emptySpaceItem3).EndInit();
            ((ISupportInitialize)layoutControlItem14).EndInit();
            ((ISupportInitialize)layoutControlItem12).EndInit();
            ((ISupportInitialize)layoutControlItem11).EndInit();
            ((ISupportInitialize)layoutControlItem15).EndInit();
            ((ISupportInitialize)layoutControlItem13).EndInit();
            ((ISupportInitialize)emptySpaceItem11).EndInit();
            ((ISupportInitialize)layoutGroupHaulage).EndInit();
            ((ISupportInitialize)itemButExportHaulage).EndInit();
            ((ISupportInitialize)itemHaulageFolder).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)emptySpaceItem12).EndInit();
            ((ISupportInitialize)layoutControlGroupFoobar).EndInit();
            ResumeLayout(false);
        }
    }
}
