/*
 * Lets the user edit a scenario's workbooks on a working copy and writes that copy back into the
 * live scenario on OK or on a save request from the embedded control. The form takes a
 * ScenarioSnapshot of the source scenario, creates a second scenario reference that shares the
 * source's task queue and workflow, and gives that reference to the workbook manager control; the
 * snapshot's scenario is placed into it when the form is shown. Committing closes the live
 * external workbooks and rebuilds their list from the control's, copies persistent sheets and
 * advanced settings from the snapshot, then pushes the model into the workbook. Closing asks for
 * confirmation and can be vetoed. WorkbookManagerHelper holds the static operations on managed
 * sheets and workbooks, doing the workbook-set work under a SpreadsheetLock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using MineSched.Logic;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Logic.Scheduling;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.UI.App;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.WinForms;
using MineSched.WinForms.RunTimeCustomisation;
using SpreadsheetGear;

namespace MineSched.UI.Spreadsheet
{
	/// <summary>
	/// WorkbookManagementForm - UI for management of the workbooks of a scenario.
	/// Provides a working copy of the scenario that is committed when the user selects OK or saves
	/// </summary>
	public class WorkbookManagementForm : XtraForm
	{
		private System.ComponentModel.IContainer components;

		#region Fields
        /// <summary>
        /// Used only on the save path, to save the whole application right after the working copy
        /// has been committed.
        /// </summary>
        private MineSchedApplication application;
        public RuntimeResourceComponent runtimeResourceComponent1;
		/// <summary>
		/// Reference to the live scenario; commits, the auto-reload option and the last-selection
		/// settings are all written into its scenario.
		/// </summary>
		private MineSched.Logic.IScenarioReference sourceScenarioRef = null;
        /// <summary>
        /// Reference given to the control; its scenario is the snapshot while the form is open and
        /// is set to null when an allowed close runs.
        /// </summary>
        private MineSched.Logic.IScenarioReference workingCopyScenarioRef = null;
        /// <summary>
        /// Replaced by each UpdateSnapshot call; putting its scenario into the working reference is
        /// a separate, later step.
        /// </summary>
        private ScenarioSnapshot scenarioSnapshot = null;
        private WorkbookManagerControl workbookManagerControl1;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private SimpleButton butCancel;
        private SimpleButton butOK;
		#endregion

		#region Ctor
		/// <summary>
		/// Constructor
		/// </summary>
        public WorkbookManagementForm(MineSchedApplication application, MineSched.Logic.IScenarioReference scenarioRef)
		{
			InitializeComponent();
            Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;

            this.application = application;
            this.sourceScenarioRef = scenarioRef;
            // The working reference starts without the snapshot scenario; OnShown assigns it after
            // UpdateSnapshot below has built it.
            this.workingCopyScenarioRef = new ScenarioReference(scenarioRef.TaskQueue, scenarioRef.Workflow);
            this.workbookManagerControl1.ScenarioReference = workingCopyScenarioRef;

            // The snapshot is built here but not handed to the control until OnShown.
            UpdateSnapshot();
		}
        #endregion

        #region Properties
        /// <summary>
        /// Gets the current scenario
        /// </summary>
        private Scenario CurrentScenario
        {
            // The live scenario, read through the source reference each time, so it follows
            // whatever that reference currently holds.
            get { return sourceScenarioRef.CurrentScenario; }
        }

        /// <summary>
        /// Gets or sets the copy of the current scenario
        /// </summary>
        private Scenario SnapshotScenario
        {
            // The control was given this same reference, so setting this changes the scenario the
            // control edits.
            get { return workingCopyScenarioRef.CurrentScenario; }
            set { workingCopyScenarioRef.CurrentScenario = value;}
        }
        #endregion

        #region Methods

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Window bounds are restored here and again at the end of OnShown.
            LoadWindowSettings();
        }

        protected IDisposable LayoutBlock()
        {
            // Wraps SuspendLayout and ResumeLayout in a disposable so the pair can be written as a
            // using block.
            return new DisposableAction(() => SuspendLayout(), () => ResumeLayout());
        }

        protected override void OnShown(EventArgs e)
        {
            using (MSLog.Block("Showing form"))
            {
                using (LayoutBlock())
                {
                    // Handlers are attached on show and removed in OnClosing only when the close
                    // is allowed, so a vetoed close keeps them attached.
                    workbookManagerControl1.TriggeredSaveScenario += WorkbookManagerControl1_TriggeredSaveScenario;
                    workbookManagerControl1.TriggeredRevertScenario += WorkbookManagerControl1_TriggeredRevertScenario;

                    // Input stays off while the snapshot is swapped in and base.OnShown runs; the
                    // finally turns it back on even if base.OnShown throws.
                    workbookManagerControl1.AllowUserInput = false;
                    SnapshotScenario = scenarioSnapshot.Scenario;

                    // base.OnShown runs inside an update block on the control's current scenario,
                    // entered after the snapshot scenario has been assigned.
                    using (workbookManagerControl1.CurrentScenario.UpdateBlock())
                    {
                        try
                        {
                            base.OnShown(e);
                        }
                        finally
                        {
                            workbookManagerControl1.AllowUserInput = true;
                        }
                    }
                }
            }

            // Loads the stored bounds and selected sheet name a second time, after the control has
            // been given the snapshot scenario.
            LoadWindowSettings();
        }

        /// <summary>
        /// Creates a new snapshot of the schedule definition from the current scenario definition and
        /// sets the scenario snapshot to this new value (updates the snapshot)
        /// </summary>
        private void UpdateSnapshot()
        {
            // The snapshot is taken from the live scenario, so after a commit it holds the
            // committed state and after a revert it drops the working edits.
            this.scenarioSnapshot = new ScenarioSnapshot(this.sourceScenarioRef.CurrentScenario);

            // Setup validation of the workbooks (make sure existing workbooks are marked as valid)
            SchedulingHelper.SetupWorkbookValidation(scenarioSnapshot.Scenario.ScheduleDefinition);
        }

        private void WorkbookManagerControl1_TriggeredSaveScenario(object sender, EventArgs e)
        {
            using (MSLog.Block("Handle WorkbookManagerControl TriggeredSaveScenario event"))
            {
                // Save order: commit the working copy into the live scenario, save the
                // application, then snapshot the live scenario again so further edits start from
                // the saved state.
                workbookManagerControl1.AllowUserInput = false;

                this.CommitScenarioChanges();
                application.Save();

                UpdateSnapshot();
                this.SnapshotScenario = scenarioSnapshot.Scenario;
                
                workbookManagerControl1.AllowUserInput = true;
            }
	            
	    }

        /// <summary>
        /// Revert writes nothing to the live scenario; it only replaces the working copy with a
        /// fresh snapshot of it.
        /// </summary>
        private void WorkbookManagerControl1_TriggeredRevertScenario(object sender, EventArgs e)
        {
            using (MSLog.Block("Handle WorkbookManagerControl TriggeredRevertScenario event"))
            {
                workbookManagerControl1.AllowUserInput = false;

                UpdateSnapshot();
                this.SnapshotScenario = scenarioSnapshot.Scenario;
                
                workbookManagerControl1.AllowUserInput = true;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            using (MSLog.Block("Closing form"))
            {
                bool allowClose = true;
                // DialogResult is OK only when the form was closed by butOK, whose DialogResult is
                // OK; any other close, including Cancel, goes through ConfirmCancel.
                if (DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // ConfirmApplyChanges also performs the commit, so the live scenario can
                    // already be changed even when it returns false and the close is vetoed.
                    allowClose = ConfirmApplyChanges();
                }
                else
                {
                    allowClose = ConfirmCancel();
                }

                if (allowClose)
                {
                    workbookManagerControl1.TriggeredSaveScenario -= WorkbookManagerControl1_TriggeredSaveScenario;
                    workbookManagerControl1.TriggeredRevertScenario -= WorkbookManagerControl1_TriggeredRevertScenario;

                    // Detaches the snapshot from the control before the window and selection
                    // settings are saved.
                    this.SnapshotScenario = null;

                    SaveWindowSettings();
                    // Runs on every allowed close, Cancel included, writing the selected workbook
                    // and sheet names into the live scenario.
                    SaveWorkbookSelectionSettings();
                    base.OnClosing(e);
                }
                else
                {
                    // Resetting to None stops a later close attempt from being treated as an OK
                    // press; e.Cancel keeps the form open.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Gets a string containing the names of the workbooks that have changes in one string
        /// separated by new line
        /// </summary>
        /// <param name="workbooks">Enumeration of extended workbooks to get the names for</param>
        /// <returns>List of workbook names</returns>
        private string GetNamesList(IEnumerable<ManagedWorkbook> workbooks)
        {
            // For workbooks displayed as "A" and "B" this gives "A\nB", which is used as the
            // dialog's argument.
            return string.Join("\n", workbooks.Select(ext => string.Format("{0}", ext.DisplayName)).ToArray());
        }

        /// <summary>
        /// Asks the user whether to save external changed workbooks and whether to apply the changes
        /// </summary>
        /// <returns>Whether to continue</returns>
        private bool ConfirmApplyChanges()
        {
            using (MSLog.Block("Handle OK button click"))
            {
                bool ret = true;
                var couldntWriteFiles = new List<string>();

                // Written into the live scenario before any prompt, so the option is kept even if
                // the user then chooses Cancel.
                this.CurrentScenario.AdvancedWorkbookSettings.AutoReloadLinkedWorkbooks = workbookManagerControl1.AutoReloadExternalWorkBook;

                // Deferred query: each enumeration reads Changed again, and the foreach below
                // still reaches each unsaved workbook once although saving clears the flag of the
                // one just visited.
                IEnumerable<ManagedWorkbook> changedWorkBooks = workbookManagerControl1.ExternalWorkbooks.Where(w => w.Changed);

                if (changedWorkBooks.Any())
                {
                    // Yes saves every changed external workbook, Cancel keeps the form open, and
                    // any other result commits without saving those files.
                    DialogResult dlgRes = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.WorkbookManager_ReportChangesBeforeSave), new string[] { GetNamesList(changedWorkBooks) });
                    if (dlgRes == System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (var extWorkbook in changedWorkBooks)
                        {
                            try
                            {
                                WorkbookManagerHelper.SaveManagedWorkbook(extWorkbook);
                            }
                            catch (IOException)
                            {
                                // Only IOException is collected per file; other exceptions from
                                // saving are not caught here.
                                couldntWriteFiles.Add(extWorkbook.Filename);
                            }
                        }
                    }
                    else if (dlgRes == System.Windows.Forms.DialogResult.Cancel)
                    {
                        ret = false;
                    }
                }

                if (ret)
                {
                    // The commit also runs when some files could not be written; the error dialog
                    // below still returns false, so the form stays open with the changes already
                    // committed.
                    CommitScenarioChanges();
                }
                
                if (couldntWriteFiles.Any())
                {
                    string filesList = string.Join("\n", couldntWriteFiles.ToArray());
                    VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.Generic_CouldntWriteFiles), new string[] { filesList });
                    // A failed write vetoes the close even when the user answered Yes.
                    ret = false;
                }

                return ret;
            }
        }

        #region Basic Methods

        /// <summary>
        /// Replaces the live scenario's external workbooks, advanced settings and persistent sheets
        /// with those of the working copy; the steps run in the order below.
        /// </summary>
        private void CommitScenarioChanges()
        {
            using (MSLog.Block("Committing changes made in snapshot scenario to current scenario"))
            {
                // Close all workbooks
                foreach (var workbook in CurrentScenario.AdvancedWorkbookSettings.ExternalWorkbooks)
                {
                    // Entries with no opened workbook are skipped; the others are closed before
                    // the list is cleared.
                    if (workbook != null && workbook.Workbook != null)
                    {
                        workbook.Workbook.Close();
                    }
                }

                // Clear all non-persistent workbooks
                CurrentScenario.AdvancedWorkbookSettings.ExternalWorkbooks.Clear();

                // Copy the non persistent managed workbooks
                foreach (var workbook in this.workbookManagerControl1.ExternalWorkbooks)
                {
                    ManagedWorkbook managed = null;
                    // Three cases: an entry with no workbook is reused as is; one whose workbook
                    // already belongs to the live workbook set is reused; any other is copied into
                    // a new entry, with the same file name and last sheet, opened in the live set.
                    if (workbook.Workbook == null)
                    {
                        managed = workbook;
                    }
                    else if (ReferenceEquals(workbook.Workbook.WorkbookSet, this.CurrentScenario.ScheduleDefinition.WorkbookSet))
                    {
                        managed = workbook;
                    }
                    else
                    {
                        managed = new ManagedWorkbook
                        {
                            Filename = workbook.Filename,
                            LastSelectedSheetName = workbook.LastSelectedSheetName
                        };
                        WorkbookManagerHelper.OpenExternalWorkbook(CurrentScenario.ScheduleDefinition.WorkbookSet, managed);
                    }

                    CurrentScenario.AdvancedWorkbookSettings.ExternalWorkbooks.Add(managed);
                }

                // Close closed workbooks
                List<IWorkbook> regretOpenedWorkbooks = new List<IWorkbook>();
                var wbSet = CurrentScenario.ScheduleDefinition.Workbook.WorkbookSet;
                // Deferred query, evaluated again for each path in the loop below, so a file
                // opened there also counts as existing for a later duplicate path.
                var existingFiles = from  w in wbSet.Workbooks.OfType<IWorkbook>() select w.FullName;
                
                // Open files that are supposed to be closed
                foreach (var path in workbookManagerControl1.ClosedWorkbookFiles)
                {
                    // Files the user closed in the control are opened again when no workbook in
                    // the live set has that full name, compared without case; they stay open
                    // through the copy and sync and are closed at the end.
                    if (!existingFiles.Contains(path, StringComparer.InvariantCultureIgnoreCase))
                    {
                        regretOpenedWorkbooks.Add(wbSet.Workbooks.Open(path));
                    }
                }

                // Copy advanced settings
                WorkbookHelper.CopyWorkbook60(
                                 SnapshotScenario.ScheduleDefinition.Workbook,
                                 CurrentScenario.ScheduleDefinition.Workbook, true, true,
                                 AdvancedSettings.PersistentSheets);



                // By this point the persistent sheets have been copied from the snapshot workbook;
                // the settings are assigned next, and TransferAll then writes the model into the
                // live workbook.
                CurrentScenario.AdvancedSettings.AssignFrom(SnapshotScenario.AdvancedSettings);
                WorkbookSync.TransferAll(CurrentScenario, WorkbookSync.Source.Model);

                // Close reopened worksheet
                foreach (var workbook in regretOpenedWorkbooks)
                {
                    // Closes only the workbooks opened by the loop above, not the ones reopened
                    // from the managed list.
                    workbook.Close();
                }
            }
        }

        /// <summary>
        /// Unlike the apply path, this also checks the MineSched workbook itself; nothing is saved
        /// or committed, and only a Cancel answer keeps the form open.
        /// </summary>
        private bool ConfirmCancel()
        {
            using (MSLog.Block("Handle Cancel button click"))
            {
                bool ret = true;

                List<ManagedWorkbook> changedWorkBooks = new List<ManagedWorkbook> ();    

                if (workbookManagerControl1.MineSchedManagedWorkbook.Changed)
                {
                    changedWorkBooks.Add(workbookManagerControl1.MineSchedManagedWorkbook);
                }
                changedWorkBooks.AddRange(workbookManagerControl1.ExternalWorkbooks.Where(w=>w.Changed));

                if (changedWorkBooks.Any())
                {
                    DialogResult dlgRes = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.WorkbookManager_ReportChangesBeforeCancel), new string[] { GetNamesList(changedWorkBooks) });

                    // A result other than Cancel lets the close go ahead and the changes are
                    // dropped.
                    ret = dlgRes != System.Windows.Forms.DialogResult.Cancel;
                }
                
                return ret;
            }
        }

        #region Window Settings
        private void LoadWindowSettings()
        {
            MineSchedSettings settings = MineSchedSettings.Load();
            // Normal state is set first because Bounds on a maximized or minimized form would not
            // give the stored rectangle.
            WindowState = System.Windows.Forms.FormWindowState.Normal;

            // Restore position, size and last selected worksheet
            this.Bounds = WinFormsHelper.EnsureBoundsVisible(new Rectangle(settings.WorkbooksFormLocation, settings.WorkbooksFormSize));
            workbookManagerControl1.SelectedWorksheetName = settings.WorkbooksFormSelectedSheet;
        }

        private void SaveWindowSettings()
        {
            // Loads, changes and saves the whole settings object, so other stored settings keep
            // their values.
            MineSchedSettings settings = MineSchedSettings.Load();

            settings.WorkbooksFormSize = this.Bounds.Size;
            settings.WorkbooksFormLocation = this.Bounds.Location;
            settings.WorkbooksFormSelectedSheet = workbookManagerControl1.SelectedWorksheetName;

            MineSchedSettings.Save(settings);
        }

        /// <summary>
        /// Saves the settings of the opened workbook and worksheets inside it
        /// </summary>
        private void SaveWorkbookSelectionSettings()
        {
            // These names go into the live scenario, not the working copy, which is cleared just
            // before this call.
            CurrentScenario.AdvancedWorkbookSettings.LastSelectedWorkbookName = workbookManagerControl1.SelectedWorkbookName;
            CurrentScenario.AdvancedWorkbookSettings.LastSelectedInternalSheetName = workbookManagerControl1.SelectedInternalSheetName;
        }

        #endregion


        #endregion


        #endregion
        #endregion


        protected override void Dispose(bool disposing)
        {
		    // Disposes the designer container; the runtime resource component is created with it.
		    if (disposing && (components != null)) {
		        components.Dispose();
		    }
		    base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkbookManagementForm));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.butCancel = new DevExpress.XtraEditors.SimpleButton();
            this.butOK = new DevExpress.XtraEditors.SimpleButton();
            this.workbookManagerControl1 = new MineSched.UI.Spreadsheet.WorkbookManagerControl();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.butCancel);
            this.flowLayoutPanel1.Controls.Add(this.butOK);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Name = "butCancel";
            // 
            // butOK
            // 
            resources.ApplyResources(this.butOK, "butOK");
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Name = "butOK";
            // 
            // workbookManagerControl1
            // 
            this.workbookManagerControl1.AllowUserInput = false;
            resources.ApplyResources(this.workbookManagerControl1, "workbookManagerControl1");
            this.workbookManagerControl1.Name = "workbookManagerControl1";
            this.workbookManagerControl1.Title = "";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // WorkbookManagementForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.workbookManagerControl1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "WorkbookManagementForm";
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

    }

    /// <summary>
    /// Helper class to do a bunch of managed workbook operations related to the management of excel workbooks
    /// </summary>
    static class WorkbookManagerHelper
    {
        #region Managed workbooks

        internal static ManagedWorksheet AddManagedWorksheet(IScenarioReference scenarioRef, ManagedWorkbook workbook)
        {
            // Returns null when the workbook is null; otherwise the new sheet, its view and the
            // changed flag are all set while the workbook set is locked.
            ManagedWorksheet ret = null;
            if (workbook != null)
            {
                IWorksheet newSheet;
                using (SpreadsheetLock.Lock(workbook.Workbook.WorkbookSet))
                {
                    newSheet = workbook.Workbook.Worksheets.Add();
                    ret = CreateUserManagedWorksheet(scenarioRef, workbook, newSheet);
                    workbook.Changed = true;
                }
            }
            return ret;
        }

        #region Create managed worksheet

        internal static ManagedWorksheet CreateMineSchedManagedWorksheet(IScenarioReference scenarioRef, ManagedWorkbook mineSchedWorkbook, Category category)
        {
            // The sheet is looked up by category in the scenario's schedule workbook, not in the
            // Workbook of the managed workbook passed in.
            IWorkbook workbook = scenarioRef.CurrentScenario.ScheduleDefinition.Workbook;
            IWorksheet sheet = WorkbookInfo.GetDefaultSheetInfo(category).GetSheet(workbook);

            // MineSched views cover the whole sheet range and are tagged with their category; user
            // views only set the range.
            return CreateManagedWorksheet(scenarioRef, mineSchedWorkbook, sheet,
                                                 s =>
                                                     {
                                                         s.ViewRange = sheet.Range;
                                                         s.Category = category;
                                                     });
        }

        internal static ManagedWorksheet CreateUserManagedWorksheet(IScenarioReference scenarioRef, ManagedWorkbook extWorkbook, IWorksheet sheet)
        {
            return CreateManagedWorksheet(scenarioRef, extWorkbook, sheet,
                                                 s=>
                                                     {
                                                         s.ViewRange = sheet.Range;
                                                     });
        }

        private static ManagedWorksheet CreateManagedWorksheet(IScenarioReference scenarioRef, ManagedWorkbook extWorkbook, IWorksheet sheet, Action<MineSchedSpreadsheet> initViewAction)
        {
            MineSchedSpreadsheet view = new MineSchedSpreadsheet();
            view.ScenarioReference = scenarioRef;
            // The init action sets the view range, so it runs while the sheet's workbook set is
            // locked.
            using (SpreadsheetLock.Lock(sheet.Workbook.WorkbookSet))
            {
                initViewAction(view);
            }
            // The view is not placed on any tab here; AddTabForManagedWorksheet does that later.
            return new ManagedWorksheet(extWorkbook, sheet, view);
        }

        #endregion

        /// <summary>
        /// Adds an XtraTabPage for the worksheet to the tabControl and add the worksheet's view to it
        /// </summary>
        /// <param name="tabControl">Tab control to add the view to</param>
        /// <param name="sheet">Sheet to add the view of</param>
        internal static void AddTabForManagedWorksheet(this XtraTabControl tabControl, ManagedWorksheet sheet)
        {
            // The new page takes the sheet's name, the view fills it, and the sheet keeps the page
            // for later removal.
            XtraTabPage tabPage = tabControl.TabPages.Add();
            tabPage.Text = sheet.Name;
            sheet.SpreadsheetView.Dock = DockStyle.Fill;
            sheet.TabPage = tabPage;
            tabPage.Controls.Add(sheet.SpreadsheetView);
        }
        
        internal static bool RenameManagedWorksheet(this ManagedWorksheet sheet, string newName)
        {
            // Returns false for a null sheet or a rejected name, and throws for a MineSched sheet
            // instead of returning false.
            bool ret = false;
            if (sheet != null)
            {
                if (sheet.IsMineSched)
                {
                    throw new InvalidOperationException("You are not allowed to rename a MineSched sheet.");
                }
                else
                {
                    string oldname = sheet.Name;
                    try
                    {
                        sheet.Name = newName;
                        ret = true;
                    }
                    catch (Exception)
                    {
                        // Any exception from the assignment restores the previous name and leaves
                        // the result false.
                        sheet.Name = oldname;
                    }
                    // A successful rename marks the workbook as changed; a failed rename leaves
                    // any earlier changed flag on the workbook as it was.
                    if (ret)
                    {
                        sheet.Workbook.Changed = true;
                    }
                }
            }
            return ret;
        }
        internal static void DestroyManagedWorksheetContent(this ManagedWorksheet sheet)
        {
            if (sheet != null)
            {
                // The tab is removed only while it is still attached to a tab control; the view is
                // disposed in any case.
                if (sheet.TabPage != null && sheet.TabPage.TabControl != null)
                {
                    sheet.TabPage.Controls.Remove(sheet.SpreadsheetView);
                    sheet.TabPage.TabControl.TabPages.Remove(sheet.TabPage);
                    sheet.TabPage = null;
                }
                // The view range is cleared before the view is disposed.
                sheet.SpreadsheetView.ViewRange = null;
                sheet.SpreadsheetView.Dispose();
            }
        }
        internal static void DeleteManagedWorksheet(this ManagedWorksheet sheet)
        {
            if (sheet != null)
            {
                DestroyManagedWorksheetContent(sheet);
                // The content is torn down first, then the worksheet is looked up by its current
                // name and deleted from the workbook.
                sheet.Workbook.Workbook.Worksheets[sheet.Name].Delete();
                sheet.Workbook.Changed = true;
            }
        }

        #region Save/Open/Close Managed Workbook
        /// <summary>
        /// Saves a managed workbook
        /// </summary>
        /// <param name="managed">Workbook to save</param>
        internal static void SaveManagedWorkbook(ManagedWorkbook managed)
        {
            // The whole save, including the temporary tab setting, runs with the workbook set
            // locked.
            using (SpreadsheetLock.Lock(managed.Workbook.WorkbookSet))
            {
                // We have to display the sheets tabs in order to be able to overwrite a file that has been
                // previously saved without sheet tabs with a new one that has sheet tabs
                bool displayTabs = managed.DisplayWorkbookTabs;
                managed.DisplayWorkbookTabs = true;

                // Names that FileTools recognises as Excel 97 files are saved as Excel8; every
                // other name is saved as an OpenXML workbook.
                FileFormat fileFormat = FileTools.IsFilenameExcel97(managed.Filename) ? FileFormat.Excel8 : FileFormat.OpenXMLWorkbook;
                managed.Workbook.SaveAs(managed.Filename, fileFormat);
                // Cleared only after SaveAs returns; if SaveAs throws, the flag stays set and the
                // tab setting is not restored.
                managed.Changed = false;

                // ... and possibly return the sheet tabs to their previous value
                managed.DisplayWorkbookTabs = displayTabs;
            }
        }

        internal static void OpenExternalWorkbook(IWorkbookSet workbookSet, ManagedWorkbook managed)
        {
            using (SpreadsheetLock.Lock(workbookSet))
            {
                // GetFullPath resolves a relative file name against the process's current
                // directory.
                managed.Workbook = workbookSet.Workbooks.Open(Path.GetFullPath(managed.Filename));
                managed.Workbook.SaveLinkValues = true;
                managed.DisplayWorkbookTabs = false;
                // A workbook that has just been opened counts as unchanged and is shown without
                // sheet tabs.
                managed.Changed = false;
            }
        }

        internal static void ReloadExternalWorkbooks(Scenario scenario)
        {
            // Files that fail to open are collected and the loop goes on, so one bad file does not
            // stop the rest.
            IList<string> couldntOpenFiles = new List<string>();
			foreach (var extWorkbook in scenario.AdvancedWorkbookSettings.ExternalWorkbooks)
			{
				try
				{
					OpenExternalWorkbook(scenario.ScheduleDefinition.WorkbookSet, extWorkbook);
				}
				catch (Exception)
				{ 
					couldntOpenFiles.Add(extWorkbook.Filename);
				}
			}

            // The model is pushed into the workbook even when some files failed to open.
            WorkbookSync.TransferAll(scenario, WorkbookSync.Source.Model);

            if (couldntOpenFiles.Any())
            {
                // One dialog lists every failed file, each separated by a blank line.
                string filesList = string.Join("\n\n", couldntOpenFiles.ToArray());
                VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.Generic_CouldntOpenFiles), new string[] { filesList });
            }
		}

        internal static void ReopenExternalWorkbook(ManagedWorkbook managed)
        {
            // Does nothing for an entry with no opened workbook.
            if (managed.Workbook != null)
            {
                IWorkbookSet workbookSet = managed.Workbook.WorkbookSet;
                using (SpreadsheetLock.Lock(workbookSet))
                {
                    // Closing and opening happen under one lock on the same workbook set;
                    // OpenExternalWorkbook reads the file again and resets Changed.
                    managed.Workbook.Close();
                    OpenExternalWorkbook(workbookSet, managed);
                }
            }
        }
        #endregion
        #endregion
    }
}
