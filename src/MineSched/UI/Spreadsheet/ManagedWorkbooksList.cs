/*
 * Shows a scenario's own workbook together with its external workbooks as rows in a DevExpress
 * grid, and lets the user add, remove, save and reload them. Connecting a scenario wraps the
 * scenario workbook, opens each external workbook from disk, binds the combined list to the grid
 * and subscribes to change notifications, which disconnecting removes again. Toolbar actions go
 * through the CommonListControls handlers and the custom bar buttons to private helpers, which
 * open, close or save through WorkbookManagerHelper and then raise this control's public events.
 * State shared across these steps is MineSchedManagedWorkbook, the binding source's list and the
 * record of closed workbook files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using SpreadsheetGear;
using DialogResources = MineSched.UI.Properties.DialogResources;

namespace MineSched.UI.Spreadsheet
{
    /// <summary>
    /// Encapsulates Workbook Manager control
    /// </summary>
    public class ManagedWorkbooksList : ScenarioAwareControl
    {
        /// <summary>
        /// Created in CreateCustomListControls rather than in InitializeComponent; their Enabled
        /// state is kept current by UpdateVisibleControls.
        /// </summary>
        private BarButtonItem barButtonSaveActiveWorkbook;
        private BarButtonItem barButtonReloadActiveWorkbook;
        /// <summary>
        /// A check-style BarButtonItem whose Down state holds the auto-reload flag read through
        /// AutoReloadExternalWorkbook.
        /// </summary>
        private BarButtonItem barCheckBoxAutoReloadLinks;

        /// <summary>
        /// List of workbook files that might need to be deleted-on-closed
        /// </summary>
        readonly List<string> closedWorkbookFiles;

        /// <summary>
        /// True until the first OnConnectScenario completes, so only that first connection copies
        /// the scenario's auto-reload setting into the check button.
        /// </summary>
        bool _firstTimeConnectScenario;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource externalWorkbooksBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkbookName;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkbookImage;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewWorkbooks;
        private MineSched.UI.DX.CommonListControls commonListControlsWorkbooks;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControlWorkbooks;

        /// <summary>
        /// InitializeComponent must run first because CreateCustomListControls adds items to
        /// commonListControlsWorkbooks, which it creates; MultiSelect is then set to false here,
        /// replacing the designer's true, so a single focused row is the selection.
        /// </summary>
        public ManagedWorkbooksList()
        {
            InitializeComponent();
            _firstTimeConnectScenario = true;

            closedWorkbookFiles = new List<string>();

            CreateCustomListControls();
            gridViewWorkbooks.OptionsSelection.MultiSelect = false;
            commonListControlsWorkbooks.AddButtonCaption = Localizer.Format(()=>MineSched.UI.Core.Properties.Resources.ListButtonCaptionCreate);
        }

        /// <summary>
        /// Occurs when the selection changes.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Occurrs when a new managed workbook has been added.
        /// </summary>
        public event ManagedWorkbookEventHandler ManagedWorkbookAdded;
        /// <summary>
        /// Occurs when a managed workbook has been removed.
        /// </summary>
        public event ManagedWorkbookEventHandler ManagedWorkbookRemoved;
        /// <summary>
        /// Occurs when a managed workbook has been reopned
        /// </summary>
        public event ManagedWorkbookEventHandler ManagedWorkbookReopened;
        /// <summary>
        /// Occurs when the associated managed workbook has been saved.
        /// </summary>
        public event ManagedWorkbookEventHandler ManagedWorkbookSaved;

        /// <summary>
        /// Index of the selected workbook.
        /// </summary>
        public int SelectedWorkbookIndex
        {
            // The SelectedWorkbook setter assigns this as a position in GetWorkbookList order,
            // where the scenario workbook is at 0 and externals start at 1.
            get { return gridViewWorkbooks.FocusedRowHandle; }
            set { gridViewWorkbooks.FocusedRowHandle = value; }
        }

        /// <summary>
        ///Whether or not to autoreload any linked workbooks
        /// </summary>
        public bool AutoReloadExternalWorkbook
        {
            // Reads and writes only the check button's state.
            get { return barCheckBoxAutoReloadLinks.Down; }
            set { barCheckBoxAutoReloadLinks.Down = value; }
        }

        /// <summary>
        /// The workbook associated with the scenario.
        /// </summary>
        public IWorkbook ScenarioWorkbook
        {
            get
            {
                // Null while no scenario is connected.
                if (this.CurrentScenario == null)
                    return null;
                else
                    return this.CurrentScenario.ScheduleDefinition.Workbook;
            }
        }

        /// <summary>
        /// The binding list between this control and the external workbook details list.
        /// </summary>
        public BindingList<ManagedWorkbook> ExternalWorkbooks
        {
            // Requires CurrentScenario to be set; it is dereferenced without a null check.
            get { return this.CurrentScenario.AdvancedWorkbookSettings.ExternalWorkbooks; }
        }
        /// <summary>
        /// List of all the current workbooks.
        /// </summary>
        public List<ManagedWorkbook> AllWorkbooks
        {
            get
            {
                // Until InitManagedWorkbooks assigns a list, the designer leaves DataSource as
                // typeof(ManagedWorkbook), so the cast gives null and an empty list is returned;
                // otherwise a copy is returned so callers cannot change the bound list.
                List<ManagedWorkbook> list = externalWorkbooksBindingSource.DataSource as List<ManagedWorkbook>;
                if (list == null)
                {
                    return new List<ManagedWorkbook>();
                }
                return list.ToList<ManagedWorkbook>();
            }
        }

        /// <summary>
        /// The managed workbook associated with the scenario.
        /// </summary>
        public ManagedWorkbook MineSchedManagedWorkbook { get; private set; }

        /// <summary>
        /// The currently selected workbook.
        /// </summary>
        public ManagedWorkbook SelectedWorkbook
        {
            // The as-cast yields null when the focused row holds no ManagedWorkbook, which
            // UpdateVisibleControls and ConfirmReloadWorkbook check for.
            get { return gridViewWorkbooks.GetRow(this.SelectedWorkbookIndex) as ManagedWorkbook; }
            set
            {
                if (this.CurrentScenario != null)
                {
                    // Rebuilds the list in grid order to find the index; for example the second
                    // external workbook gets index 2. A value not in the list leaves the focus
                    // unchanged.
                    List<ManagedWorkbook> workbooks = GetWorkbookList();
                    if (workbooks.Contains(value))
                        this.SelectedWorkbookIndex = workbooks.IndexOf(value);
                }
            }
        }

        /// <summary>
        /// The workbook files that might need to be deleted-on-closed
        /// </summary>
        public List<string> ClosedWorkbookFiles
        {
            // Duplicates are dropped ignoring case, so removing "C:\A.xlsx" and later "c:\a.xlsx"
            // yields a single entry.
            get { return closedWorkbookFiles.Distinct(StringComparer.InvariantCultureIgnoreCase).ToList(); }
        }

        /// <summary>
        /// Copies the scenario's auto-reload setting into the check button on every reference
        /// connection, not only the first.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            if (this.CurrentScenario != null)
                barCheckBoxAutoReloadLinks.Down = this.CurrentScenario.AdvancedWorkbookSettings.AutoReloadLinkedWorkbooks;
        }

        /// <summary>
        /// InitManagedWorkbooks must come first because it creates the MineSchedManagedWorkbook
        /// instance the handler is attached to; subscribing after the list is bound keeps the
        /// rebinding handler from running during the initial opening.
        /// </summary>
        protected override void OnConnectScenario()
        {
            InitManagedWorkbooks();
            MineSchedManagedWorkbook.PropertyChanged += ManagedWorkbook_PropertyChanged;
            this.ExternalWorkbooks.ListChanged += ExternalWorkbooks_ListChanged;
            UpdateVisibleControls();

            if (_firstTimeConnectScenario)
                barCheckBoxAutoReloadLinks.Down = this.CurrentScenario.AdvancedWorkbookSettings.AutoReloadLinkedWorkbooks;
            
            _firstTimeConnectScenario = false;
        }

        /// <summary>
        /// Detaches from the same instances attached in OnConnectScenario; this must run before the
        /// next connection replaces MineSchedManagedWorkbook, or the old instance would keep its
        /// handler.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            
            MineSchedManagedWorkbook.PropertyChanged -= ManagedWorkbook_PropertyChanged;
            this.ExternalWorkbooks.ListChanged -= ExternalWorkbooks_ListChanged;
        }

        /// <summary>
        /// The scenario workbook is always first, followed by the external workbooks in stored
        /// order; each gets the icon shown by the image column, chosen by IsMineSched.
        /// </summary>
        private List<ManagedWorkbook> GetWorkbookList()
        {
            List<ManagedWorkbook> retVal = new List<ManagedWorkbook>();
            retVal.Add(MineSchedManagedWorkbook);
            retVal.AddRange(ExternalWorkbooks);

            foreach (var wb in retVal)
            {
                wb.Image = wb.IsMineSched ? Properties.Resources.minesched_icon_48 : Properties.Resources.excel_icon_48;
            }
                
            return retVal;
        }

        /// <summary>
        /// Adds save, reload and auto-reload items at positions 3, 4 and 5 of the list toolbar.
        /// </summary>
        private void CreateCustomListControls()
        {
            this.barButtonSaveActiveWorkbook = new BarButtonItem();
            this.barButtonSaveActiveWorkbook.Caption = Properties.Resources.Dialog_Button_Save;
            this.barButtonSaveActiveWorkbook.Glyph = Properties.Resources.save_16;
            this.barButtonSaveActiveWorkbook.GlyphDisabled = Properties.Resources.save_inactive_16;
            this.barButtonSaveActiveWorkbook.Id = 2;
            this.barButtonSaveActiveWorkbook.Name = "barButtonSaveActiveWorkbook";
            this.barButtonSaveActiveWorkbook.SuperTip = SuperTipHelper.CreateSuperTip(Properties.Resources.CustomiseWorkbooks_SaveWorkbookButton_Tooltip);
            // The lambda reads SelectedWorkbook when clicked, so it acts on whichever row is
            // focused at that moment.
            EventHandler buttonClick = (s, e) => SaveWorkbook(SelectedWorkbook);
            this.commonListControlsWorkbooks.AddCustomItem("SaveActiveWorkbook", this.barButtonSaveActiveWorkbook,
                                                           buttonClick, 3, beginGroup: true);

            this.barButtonReloadActiveWorkbook = new BarButtonItem();
            this.barButtonReloadActiveWorkbook.Caption = "Reload";
            this.barButtonReloadActiveWorkbook.Glyph = Properties.Resources.arrow_refresh;
            this.barButtonReloadActiveWorkbook.GlyphDisabled = Properties.Resources.arrow_refresh_inactive;
            this.barButtonReloadActiveWorkbook.Id = 2;
            this.barButtonReloadActiveWorkbook.Name = "barButtonReloadActiveWorkbook";
            this.barButtonReloadActiveWorkbook.SuperTip = SuperTipHelper.CreateSuperTip(Properties.Resources.CustomiseWorkbooks_ReloadWorkbookButton_Tooltip);
            buttonClick = (s, e) => ConfirmReloadWorkbook(SelectedWorkbook);
            this.commonListControlsWorkbooks.AddCustomItem("ReloadActiveWorkbook", this.barButtonReloadActiveWorkbook,
                                                           buttonClick, 4, beginGroup: false);

            barCheckBoxAutoReloadLinks = new BarButtonItem()
            {
                ButtonStyle = BarButtonStyle.Check,
                Caption = Properties.Resources.Dialog_Button_AutoReloadLinks,
                Glyph = Properties.Resources.arrow_rotate_clockwise,
                GlyphDisabled = Properties.Resources.save_inactive_16,
                Id = 3,
                Name = "barCheckBoxAutoReloadLinks",
                SuperTip = SuperTipHelper.CreateSuperTip("Auto reload links")
            };
            // No click handler is passed; with ButtonStyle.Check, clicking toggles Down, which is
            // all the state this item carries.
            this.commonListControlsWorkbooks.AddCustomItem("AutoReloadLinks", this.barCheckBoxAutoReloadLinks, null, 5, beginGroup: false); 
            
        }

        /// <summary>
        /// Rebuilds MineSchedManagedWorkbook for the current scenario and opens every stored
        /// external workbook before binding the grid.
        /// </summary>
        private void InitManagedWorkbooks()
        {
            using (MSLog.Block("Initialising managed workbooks list"))
            {
                MineSchedManagedWorkbook = new ManagedWorkbook
                                                {
                                                    DisplayName = ManagedWorkbook.MineSchedWorkbookName,
                                                    Workbook = ScenarioWorkbook
                                                };
                // ScenarioWorkbook must be non-null here, since the next line dereferences it;
                // SaveLinkValues is the SpreadsheetGear setting for keeping values of external
                // links when the workbook is saved.
                MineSchedManagedWorkbook.DisplayWorkbookTabs = false;
                MineSchedManagedWorkbook.Workbook.SaveLinkValues = true;

                // Collects names of workbooks that failed with IOException so the remaining ones
                // still open and all failures are reported together; other exception types
                // propagate.
                var failToOpenExternalWorkbooks = new List<string>();

                foreach (ManagedWorkbook workbook in this.ExternalWorkbooks)
                {
                    try
                    {
                        OpenExternalWorkbook(workbook);
                    }
                    catch (IOException)
                    {
                        failToOpenExternalWorkbooks.Add(workbook.Filename);
                    }
                }
                // Bound after the loop, so workbooks that failed to open still appear as rows
                // because they remain in ExternalWorkbooks.
                externalWorkbooksBindingSource.DataSource = GetWorkbookList();
                if (failToOpenExternalWorkbooks.Any())
                {
                    // One filename per line, shown in a single dialog.
                    string failedFilesPlural = String.Join("\n", failToOpenExternalWorkbooks.ToArray());
                    VistaDialog.ShowFromXML(new VistaDialogResource(()=>DialogResources.Generic_CouldntOpenFiles), failedFilesPlural);
                }
            }
            
        }

        /// <summary>
        /// Called whenever a managed workbook's properties change.
        /// </summary>
        /// <param name="sender">The affected managed workbook.</param>
        /// <param name="e">The event args.</param>
        void ManagedWorkbook_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the "Changed" property matters: redrawing lets GridViewWorkbooks_RowStyle
            // recolour the row and UpdateVisibleControls re-enable or disable Save.
            if (e.PropertyName == "Changed")
            {
                // Redraw the row of this workbook.
                gridViewWorkbooks.RefreshRow(this.SelectedWorkbookIndex);
                UpdateVisibleControls();
            }
        }

        /// <summary>
        /// Called whenever one or more external workbooks changes.
        /// </summary>
        /// <param name="sender">The affected collection.</param>
        /// <param name="e">The event args.</param>
        void ExternalWorkbooks_ListChanged(object sender, ListChangedEventArgs e)
        {
            ///under the GridView closeEditorForUpdating is normally raised when cell value is changed
            ///for some reason the GridView, handling of ListChangedType.ItemChanged
            ///  does not close editor, so we close editor here
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
               // Forwards the item change under the changed property's name, so only a change to
               // "Changed" has any effect.
               ManagedWorkbook_PropertyChanged(this, new PropertyChangedEventArgs(e.PropertyDescriptor.Name));
            }
            else
            {
                ///we need to manually rebind to GridView, to force it to fire all the up to date events
                externalWorkbooksBindingSource.DataSource = GetWorkbookList();
                // Run after rebinding so button states reflect the newly focused row.
                UpdateVisibleControls();
            }
        }

        private void UpdateVisibleControls()
        {
            // Save is enabled only for a focused workbook with unsaved changes; Remove is disabled
            // on the scenario workbook row, the case ActionRemoving refuses with an exception.
            this.barButtonSaveActiveWorkbook.Enabled = SelectedWorkbook != null && SelectedWorkbook.Changed;
            BarItem removeButton = this.commonListControlsWorkbooks.GetItem("ActionRemove");
            if (removeButton != null)
            {
                removeButton.Enabled = SelectedWorkbook != null && SelectedWorkbook != MineSchedManagedWorkbook;
            }
        }

        /// <summary>
        /// Keeps button states and SelectionChanged subscribers in step with the focused row.
        /// </summary>
        private void GridViewWorkbooks_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateVisibleControls();
            OnSelectionChanged();
        }

        /// <summary>
        /// Rows with unsaved changes get red text; other rows keep the default appearance.
        /// </summary>
        private void GridViewWorkbooks_RowStyle(object sender, RowStyleEventArgs e)
        {
            ManagedWorkbook managedWorkbook = gridViewWorkbooks.GetRow(e.RowHandle) as ManagedWorkbook;

            if (managedWorkbook != null && managedWorkbook.Changed)
                e.Appearance.ForeColor = Color.Red;
        }

        /// <summary>
        /// Each pass shows the file dialog; choosing a file already listed shows an error and
        /// loops, while choosing a new file or cancelling ends the loop.
        /// </summary>
        private void CommonListControlsWorkbooks_ActionAdd(object sender, EventArgs e)
        {
            //add an item that is not already in the list, 
            //or raise an error and ask for another item to add
            bool accepted = false;
            // Passed by ref to the dialog helper, so the value from one pass is fed into the next.
            string path = string.Empty;
            while (!accepted)
            {
                // A false return, such as a cancelled dialog, sets accepted and ends the loop
                // without adding anything.
                if (FileDialogHelper.OpenRelativeFile(CurrentScenario.WorkingDirectory, ref path, (Localizer.Format(()=> Properties.Resources.ChooseWorkbook_Title)), FileTypes.ExcelWorkbookFiles))
                {
                    //skip an action if workbook is already in the list
                    if (ExternalWorkbooks.Any(w=>w.Filename.Equals(path, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.WorkbookManager_CannotAddSameWorkbook), Path.GetFileName(path));
                    }
                    else
                    {
                        ManagedWorkbook newManagedWorkbook = AddExternalWorkbook(path);
                        // If opening failed the workbook was not added to ExternalWorkbooks, so
                        // the setter finds no match and focus stays where it was.
                        this.SelectedWorkbook = newManagedWorkbook;
                        accepted = true;
                    }
                }
                else
                {
                    accepted = true;
                }
            }
        }

        /// <summary>
        /// Runs before removal and can cancel it; the scenario workbook is refused with an
        /// exception even though its Remove button is disabled.
        /// </summary>
        private void CommonListControlsWorkbooks_ActionRemoving(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (SelectedWorkbook == MineSchedManagedWorkbook)
            {
                throw new InvalidOperationException("MineSched illegally attempted to delete the scenario workbook.");
            }

            if (SelectedWorkbook.Changed)
            {
                DialogResult dr = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.WorkbookManager_SaveExtWorkbook),
                                          Path.GetFileName(SelectedWorkbook.Filename));
                if (dr == DialogResult.Yes)
                {
                    SaveWorkbook(SelectedWorkbook);
                }
                else
                {
                    // Yes saves and the removal proceeds; No proceeds without saving; Cancel sets
                    // e.Cancel to keep the workbook.
                    e.Cancel = (dr == DialogResult.Cancel);
                }
            }
            

        }

        /// <summary>
        /// Removes whichever row is focused when the action fires.
        /// </summary>
        private void CommonListControlsWorkbooks_ActionRemove(object sender, EventArgs e)
        {
            RemoveExternalWorkbook(SelectedWorkbook);
            
        }

        /// <summary>
        /// Removing from ExternalWorkbooks raises ListChanged, which rebinds the grid; the
        /// SpreadsheetGear workbook is closed only after its full name is recorded in
        /// closedWorkbookFiles.
        /// </summary>
        private void RemoveExternalWorkbook(ManagedWorkbook external)
        {
            using (MSLog.Block("Remove external workbook"))
            {
                ExternalWorkbooks.Remove(external);

                //closes workbook in excel
                if (external.Workbook != null)
                {
                    //after closing the workbook we will not have access to the full filename, so remember it
                    closedWorkbookFiles.Add(external.Workbook.FullName);
                    external.Workbook.Close();
                }

                // Raised after removal and close, so subscribers see the list without this
                // workbook.
                OnManagedWorkbookRemoved(external);
                OnSelectionChanged();
            }
        }

        /// <summary>
        /// Overwrites Filename with the absolute, normalised path, which the duplicate check in
        /// ActionAdd and later error messages then use; Path.GetFullPath collapses segments, so
        /// "C:\Work\sub\..\a.xlsx" becomes "C:\Work\a.xlsx".
        /// </summary>
        private void OpenExternalWorkbook(ManagedWorkbook workbook)
        {

            // Convert relative path to absolute path
            string absolutePath = FileTools.GetAbsolutePath(CurrentScenario.WorkingDirectory, workbook.Filename);
            workbook.Filename = Path.GetFullPath(absolutePath);
            // Opens the file into the scenario workbook's WorkbookSet, so ScenarioWorkbook must be
            // non-null.
            WorkbookManagerHelper.OpenExternalWorkbook(ScenarioWorkbook.WorkbookSet, workbook);
        }

        /// <summary>
        /// Opening comes before adding, so an IOException leaves ExternalWorkbooks and the events
        /// untouched; the workbook is returned either way.
        /// </summary>
        private ManagedWorkbook AddExternalWorkbook(string filename)
        {
            // Convert relative path to absolute path
            string absolutePath = FileTools.GetAbsolutePath(CurrentScenario.WorkingDirectory, filename);
            ManagedWorkbook workbook = new ManagedWorkbook() { Filename = absolutePath };

            using (MSLog.Block("Add external workboook"))
            {
                try
                {
                    OpenExternalWorkbook(workbook);
                    ExternalWorkbooks.Add(workbook);
                    OnManagedWorkbookAdded(workbook);
                }
                catch (IOException)
                {
                    VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.Generic_CouldntOpenFiles),
                        absolutePath);
                }
            }
            return workbook;
        }

        /// <summary>
        /// Only external workbooks are written here; for the scenario workbook just the buttons are
        /// refreshed and the event raised.
        /// </summary>
        private void SaveWorkbook(ManagedWorkbook workbook)
        {
            using (MSLog.Block("Save workbook " + workbook.FullName))
            {
                if (!workbook.IsMineSched)
                {
                    try
                    {
                        WorkbookManagerHelper.SaveManagedWorkbook(workbook);
                    }
                    catch (IOException)
                    {
                        // After a write failure the dialog is shown but the button refresh and the
                        // saved event still follow.
                        VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.Generic_CouldntWriteFiles),
                            workbook.Filename);
                    }
                }
                UpdateVisibleControls();
                // Carries SelectedWorkbook; both callers pass SelectedWorkbook as the argument, so
                // the two are the same workbook.
                OnManagedWorkbookSaved(this.SelectedWorkbook);
            }
        }

        /// <summary>
        /// Confirms that the workbook should be reloaded (from disk).
        /// </summary>
        /// <param name="workbook">The workbook to get.</param>
        private void ConfirmReloadWorkbook(ManagedWorkbook workbook)
        {
            // Null when no row is focused, in which case nothing happens.
            if (workbook != null)
            {
                // Stays true for workbooks without unsaved changes, so those reload without a
                // prompt; otherwise only a Yes answer continues.
                bool cont = true;
                if (workbook.Changed)
                {
                    if (workbook.IsMineSched)
                    {
                        //this has no file name, so no point in giving it in the message
                        DialogResult dr = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.WorkbookManager_ReloadMineSchedWorkbook));
                        cont = (dr == DialogResult.Yes);
                    }
                    else
                    {
                        DialogResult dr = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.WorkbookManager_ReloadExtWorkbook), workbook.DisplayName);
                        cont = (dr == DialogResult.Yes);
                    }
                }

                if (cont)
                {
                    try
                    {
                        // An IOException during reopening is reported with the filename and the
                        // workbook stays in the list.
                        ReopenExternalWorkbook(workbook);
                    }
                    catch (IOException)
                    {
                        VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.Generic_CouldntOpenFiles), workbook.Filename);
                    }
                }
            }
        }

        /// <summary>
        /// For the scenario workbook no file is reopened; only the reopened and selection events
        /// are raised.
        /// </summary>
        private void ReopenExternalWorkbook(ManagedWorkbook workbook)
        {
            using (MSLog.Block("Reopen external workbook " + workbook.DisplayName))
            {
                //re-open through scenario, it will manage all relevant events and properties
                if (!workbook.IsMineSched)
                {
                    WorkbookManagerHelper.ReopenExternalWorkbook(workbook);
                }

                OnManagedWorkbookReopened(workbook);
                OnSelectionChanged();
            }
        }

        /// <summary>
        /// Each On helper raises its event only when it has subscribers; with none, nothing
        /// happens.
        /// </summary>
        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        private void OnManagedWorkbookAdded(ManagedWorkbook workbook)
        {
            if (ManagedWorkbookAdded != null)
                ManagedWorkbookAdded(this, new ManagedWorkbookEventArgs(workbook));
        }

        private void OnManagedWorkbookRemoved(ManagedWorkbook workbook)
        {
            if (ManagedWorkbookRemoved != null)
                ManagedWorkbookRemoved(this, new ManagedWorkbookEventArgs(workbook));
        }

        private void OnManagedWorkbookReopened(ManagedWorkbook workbook)
        {
            if (ManagedWorkbookReopened != null)
                ManagedWorkbookReopened(this, new ManagedWorkbookEventArgs(workbook));
        }

        private void OnManagedWorkbookSaved(ManagedWorkbook workbook)
        {
            if (ManagedWorkbookSaved != null)
                ManagedWorkbookSaved(this, new ManagedWorkbookEventArgs(workbook));
        }

        /// <summary>
        /// Delegate for a managed workbook event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args</param>
        public delegate void ManagedWorkbookEventHandler(object sender, ManagedWorkbookEventArgs e);
        /// <summary>
        /// Event args for a managed workbook.
        /// </summary>
        public class ManagedWorkbookEventArgs : EventArgs
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="workbook"></param>
            public ManagedWorkbookEventArgs(ManagedWorkbook workbook)
            {
                // Workbook is internal, so only code in the same assembly can read it from the
                // event args.
                this.Workbook = workbook;
            }
            /// <summary>
            /// The managed workbook of this event.
            /// </summary>
            internal ManagedWorkbook Workbook { get; set; }
        }


        /// <summary>
        /// Disposes the designer's component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MineSched.UI.Spreadsheet.ManagedWorkbooksList));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.externalWorkbooksBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colWorkbookName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colWorkbookImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridViewWorkbooks = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.commonListControlsWorkbooks = new MineSched.UI.DX.CommonListControls();
            this.gridControlWorkbooks = new MineSched.UI.DX.Grids.MineSchedGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalWorkbooksBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWorkbooks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWorkbooks)).BeginInit();
            this.SuspendLayout();
            // 
            // externalWorkbooksBindingSource
            // 
            this.externalWorkbooksBindingSource.DataSource = typeof(MineSched.Model.ManagedWorkbook);
            // 
            // colWorkbookName
            // 
            resources.ApplyResources(this.colWorkbookName, "colWorkbookName");
            this.colWorkbookName.FieldName = "DisplayNameWithChangedStatus";
            this.colWorkbookName.Name = "colWorkbookName";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // colWorkbookImage
            // 
            resources.ApplyResources(this.colWorkbookImage, "colWorkbookImage");
            this.colWorkbookImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colWorkbookImage.FieldName = "Image";
            this.colWorkbookImage.MinWidth = 48;
            this.colWorkbookImage.Name = "colWorkbookImage";
            this.colWorkbookImage.OptionsColumn.AllowSize = false;
            this.colWorkbookImage.OptionsColumn.FixedWidth = true;
            // 
            // gridViewWorkbooks
            // 
            this.gridViewWorkbooks.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewWorkbooks.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewWorkbooks.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewWorkbooks.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewWorkbooks.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewWorkbooks.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewWorkbooks.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewWorkbooks.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewWorkbooks.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewWorkbooks.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewWorkbooks.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewWorkbooks.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewWorkbooks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colWorkbookImage,
            this.colWorkbookName});
            this.gridViewWorkbooks.CommonControls = this.commonListControlsWorkbooks;
            this.gridViewWorkbooks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewWorkbooks.GridControl = this.gridControlWorkbooks;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewWorkbooks.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewWorkbooks.IndicatorWidth = 32;
            this.gridViewWorkbooks.Name = "gridViewWorkbooks";
            this.gridViewWorkbooks.OptionsBehavior.Editable = false;
            this.gridViewWorkbooks.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewWorkbooks.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewWorkbooks.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewWorkbooks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewWorkbooks.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewWorkbooks.OptionsSelection.MultiSelect = true;
            this.gridViewWorkbooks.OptionsView.ShowColumnHeaders = false;
            this.gridViewWorkbooks.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewWorkbooks.OptionsView.ShowGroupPanel = false;
            this.gridViewWorkbooks.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewWorkbooks.OptionsView.ShowIndicator = false;
            this.gridViewWorkbooks.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewWorkbooks.RowHeight = 48;
            this.gridViewWorkbooks.RowSeparatorHeight = 2;
            this.gridViewWorkbooks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewWorkbooks_FocusedRowChanged);
            this.gridViewWorkbooks.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridViewWorkbooks_RowStyle);
            // 
            // commonListControlsWorkbooks
            // 
            this.commonListControlsWorkbooks.AllowCommentsButton = false;
            resources.ApplyResources(this.commonListControlsWorkbooks, "commonListControlsWorkbooks");
            this.commonListControlsWorkbooks.Caption = "Workbooks";
            this.commonListControlsWorkbooks.Name = "commonListControlsWorkbooks";
            this.commonListControlsWorkbooks.ShowCopyButton = false;
            this.commonListControlsWorkbooks.ShowMoveDownButton = false;
            this.commonListControlsWorkbooks.ShowMoveUpButton = false;
            this.commonListControlsWorkbooks.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.CommonListControlsWorkbooks_ActionRemoving);
            this.commonListControlsWorkbooks.ActionRemove += new System.EventHandler(this.CommonListControlsWorkbooks_ActionRemove);
            this.commonListControlsWorkbooks.ActionAdd += new System.EventHandler(this.CommonListControlsWorkbooks_ActionAdd);
            // 
            // gridControlWorkbooks
            // 
            this.gridControlWorkbooks.DataSource = this.externalWorkbooksBindingSource;
            resources.ApplyResources(this.gridControlWorkbooks, "gridControlWorkbooks");
            this.gridControlWorkbooks.MainView = this.gridViewWorkbooks;
            this.gridControlWorkbooks.Name = "gridControlWorkbooks";
            this.gridControlWorkbooks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridControlWorkbooks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWorkbooks});
            // 
            // ManagedWorkbooksList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlWorkbooks);
            this.Controls.Add(this.commonListControlsWorkbooks);
            this.Name = "ManagedWorkbooksList";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalWorkbooksBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWorkbooks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWorkbooks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
