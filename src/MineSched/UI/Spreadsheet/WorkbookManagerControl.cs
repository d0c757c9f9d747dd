/*
 * Hosts a scenario's spreadsheet editor: a list of workbooks, a list of the selected workbook's
 * worksheets, and a tab control holding one view per worksheet, plus a second page for messages.
 * When a scenario connects, it builds views for the scenario's own workbook and for each external
 * workbook, keeps them per workbook in managedWorksheetsMap, and restores the last selected
 * workbook and sheet from the scenario's advanced workbook settings. Selection changes in either
 * list flow through UpdateCurrentWorksheetsList, SetActiveWorksheet and UpdateVisibleControls,
 * which keep the lists, the shown tab and lastActiveWorksheetMap in step. Edits in a sheet view
 * mark the selected workbook changed. Save and reopen requests on the scenario's own workbook are
 * passed on as TriggeredSaveScenario and TriggeredRevertScenario.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using MineSched.Logic.Spreadsheet;
using MineSched.Model;
using MineSched.UI.Core;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace MineSched.UI.Spreadsheet
{
    /// <summary>
    /// While AllowUserInput is false, advanced-settings changes and external-workbook list changes
    /// do not mark the scenario's workbook as changed.
    /// </summary>
    public class WorkbookManagerControl : ScenarioAwareControl
    {
        #region Scenario Event Delegates
        /// <summary>
        /// Raised when the workbooks list reports a save of the scenario's own workbook; this
        /// control does no saving itself.
        /// </summary>
        public event EventHandler TriggeredSaveScenario;
        /// <summary>
        /// Raised when a reopen is requested for the scenario's own workbook; its views are not
        /// rebuilt here.
        /// </summary>
        public event EventHandler TriggeredRevertScenario;
        #endregion

        #region Member Variables
        /// <summary>
        /// For each workbook, its worksheet views in creation order; this is the list the
        /// worksheets list binds to when that workbook is selected. A workbook with no entry is
        /// treated as having no sheets.
        /// </summary>
        private Dictionary<ManagedWorkbook, BindingList<ManagedWorksheet>> managedWorksheetsMap;
        /// <summary>
        /// For each workbook, the sheet last made active. A key holding null means no sheet is
        /// remembered, and GetLastActiveSheet then falls back to the workbook's first view.
        /// </summary>
        private Dictionary<ManagedWorkbook, ManagedWorksheet> lastActiveWorksheetMap;
        /// <summary>
        /// True only while UpdateCurrentWorksheetsList rebinds the worksheets list, so that
        /// SetActiveWorksheet does not overwrite the remembered sheet during the rebind.
        /// </summary>
        private bool initialisingWorksheetList;
        #endregion

        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private XtraTabControl xtraTabControlSheetViews;
        private SplitContainerControl splitContainerControl1;
        private SplitContainerControl splitContainerControl2;
        private XtraTabControl xtraTabControlMain;
        private XtraTabPage xtraTabPageSheetViewsContainer;
        private XtraTabPage xtraTabPageErrorMessages;
        private PanelControl panelControl1;
        private ManagedWorkbooksList managedWorkbooksList;
        private ManagedWorksheetsList managedWorksheetsList;
        private MessagePanel messagePanel1;
        #endregion

        #region Constructors
        public WorkbookManagerControl() : base()
        {
            InitializeComponent();
            // Starts false so that the initial load does not mark the workbook as changed.
            AllowUserInput = false;
            // Tab headers are hidden; only UpdateVisibleControls switches between the sheet-views
            // page and the message page.
            xtraTabControlMain.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            managedWorksheetsMap = new Dictionary<ManagedWorkbook, BindingList<ManagedWorksheet>>();
            lastActiveWorksheetMap = new Dictionary<ManagedWorkbook, ManagedWorksheet>();
        }
        #endregion

        #region Overridden Methods
        protected override void OnConnectScenarioReference()
        {
            // Both child lists share this control's scenario reference.
            managedWorkbooksList.ScenarioReference = ScenarioReference;
            managedWorksheetsList.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // These two subscriptions are undone in OnDisconnectScenario; the other list events
            // are wired once in InitializeComponent.
            managedWorkbooksList.ManagedWorkbookSaved += ManagedWorkbooksList_ManagedWorkbookSaved;
            managedWorkbooksList.ExternalWorkbooks.ListChanged += ExternalWorkbooks_ListChanged;

            // This entry must exist before LoadMineSchedWorksheetViews runs, because
            // InitMonitoringForManagedSheet adds each view under its workbook and
            // MineSchedWorkbookSheets indexes the map directly.
            managedWorksheetsMap[MineSchedManagedWorkbook] = new BindingList<ManagedWorksheet>();
            LoadMineSchedWorksheetViews();

            // OpenExternalWorkbook gives each external workbook its own new sheet list.
            foreach (ManagedWorkbook wb in managedWorkbooksList.ExternalWorkbooks)
            {
                OpenExternalWorkbook(wb);
            }

            // The first workbook is selected when no name is saved or when the saved name matches
            // no workbook in the list.
            int workbookIdx = 0;

            string lastWorkbookName = CurrentScenario.AdvancedWorkbookSettings.LastSelectedWorkbookName;
            if (string.IsNullOrEmpty(lastWorkbookName) == false)
            {
                var wb = managedWorkbooksList.AllWorkbooks.FirstOrDefault(w => w.FullName == lastWorkbookName);
                if (wb != null)
                {
                    // For example, if AllWorkbooks holds the scenario workbook and two external
                    // ones, and the saved name matches the third, index 2 is selected.
                    workbookIdx = managedWorkbooksList.AllWorkbooks.IndexOf(wb);
                }
            }
            managedWorkbooksList.SelectedWorkbookIndex = workbookIdx;
            // The scenario workbook's remembered sheet is read from the scenario's settings; every
            // other workbook uses the LastSelectedSheetName it already holds.
            MineSchedManagedWorkbook.LastSelectedSheetName = CurrentScenario.AdvancedWorkbookSettings.LastSelectedInternalSheetName;

            foreach (ManagedWorkbook workbook in managedWorkbooksList.AllWorkbooks)
            {
                if (string.IsNullOrEmpty(workbook.LastSelectedSheetName) == false)
                {
                    // If a saved name matches no view, null is stored, and GetLastActiveSheet
                    // turns that into the workbook's first view.
                    lastActiveWorksheetMap[workbook] = managedWorksheetsMap[workbook].FirstOrDefault(s => s.Name == workbook.LastSelectedSheetName);
                }
            }

            // These calls run last, after all views and remembered sheets exist, so the selected
            // workbook's sheets are bound and its remembered sheet is shown.
            UpdateCurrentWorksheetsList();
            UpdateVisibleControls();
        }

        protected override void OnDisconnectScenario()
        {
            // Views and map entries are not cleared here; the next OnConnectScenario clears the
            // sheet-view tabs and replaces the scenario workbook's list.
            managedWorkbooksList.ExternalWorkbooks.ListChanged -= ExternalWorkbooks_ListChanged;
            managedWorkbooksList.ManagedWorkbookSaved -= ManagedWorkbooksList_ManagedWorkbookSaved;
        }

        protected override void OnAdvancedSettingsChanged()
        {
            UpdateVisibleControls();

            // A settings change counts as an edit of the scenario workbook only once user input is
            // allowed.
            if (AllowUserInput)
            {
                MineSchedManagedWorkbook.Changed = true;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns an empty string rather than null when no workbook is selected.
        /// </summary>
        public string SelectedWorkbookName
        {
            get
            {
                if (SelectedWorkbook == null)
                {
                    return String.Empty;
                }
                return SelectedWorkbook.FullName;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no worksheet is selected.
        /// </summary>
        public string SelectedInternalSheetName
        {
            get
            {
                if (SelectedWorksheet == null)
                {
                    return string.Empty;
                }
                return SelectedWorksheet.Name;
            }
        }

        public bool AutoReloadExternalWorkBook => managedWorkbooksList.AutoReloadExternalWorkbook;
        #endregion

        #region Event Handlers
        void ExternalWorkbooks_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions and removals of external workbooks mark the scenario workbook
            // changed, and only once user input is allowed; other change types such as ItemChanged
            // are ignored.
            if (AllowUserInput)
            {
                if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)
                {
                    MineSchedManagedWorkbook.Changed = true;
                }
            }
        }

        private void ManagedWorkbooksList_ManagedWorkbookRemoved(object sender, ManagedWorkbooksList.ManagedWorkbookEventArgs e)
        {
            ManagedWorkbook workbook = e.Workbook;

            // The guard skips workbooks for which no sheet list was ever built.
            if (managedWorksheetsMap.ContainsKey(workbook))
            {
                DestroyManagedWorksheetList(workbook);
            }
        }

        private void ManagedWorkbooksList_ManagedWorkbookAdded(object sender, ManagedWorkbooksList.ManagedWorkbookEventArgs e)
        {
            // Builds views and tabs for the new workbook; the worksheets list is rebound only when
            // the workbook selection changes.
            OpenExternalWorkbook(e.Workbook);
        }

        private void ManagedWorkbooksList_ManagedWorkbookReopened(object sender, ManagedWorkbooksList.ManagedWorkbookEventArgs e)
        {
            ManagedWorkbook workbook = e.Workbook;

            // A reopen of the scenario's own workbook is passed to subscribers of
            // TriggeredRevertScenario; only external workbooks are rebuilt here.
            if (workbook.IsMineSched == true)
            {
                OnTriggeredRevertScenario();
            }
            else
            {
                ReopenExternalWorkbook(workbook);
            }
        }

        /// <summary>
        /// Reloads the specified workbook discarding all changes.
        /// </summary>
        private void ReopenExternalWorkbook(ManagedWorkbook workbook)
        {
            using (MSLog.Block("Reopening workbook " + workbook.FullName))
            {
                // Only a workbook already open in this control is rebuilt. Destroying its list
                // first removes its old views and its remembered sheet, so the reopened workbook
                // has no lastActiveWorksheetMap entry.
                if (managedWorksheetsMap.ContainsKey(workbook) == true)
                {
                    DestroyManagedWorksheetList(workbook);
                    OpenExternalWorkbook(workbook);
                }
            }
        }

        private void ManagedWorkbooksList_SelectionChanged(object sender, EventArgs e)
        {
            using (MSLog.Block("Handle ManagedWorkbooksList SelectionChanged event"))
            {
                // The sheets list must be rebound before UpdateVisibleControls reads
                // SelectedWorksheet.
                UpdateCurrentWorksheetsList();
                UpdateVisibleControls();
            }
        }

        /// <summary>
        /// Rebinds the worksheets list to the selected workbook's views and then shows that
        /// workbook's remembered sheet.
        /// </summary>
        private void UpdateCurrentWorksheetsList()
        {
            // The flag covers only the rebind; the selection set below runs with the flag cleared,
            // so that choice is remembered.
            initialisingWorksheetList = true;
            managedWorksheetsList.ManagedWorksheets = SelectedWorkbookSheets;
            initialisingWorksheetList = false;

            if (SelectedWorkbookSheets.Count > 0)
            {
                // This is null when the workbook has no lastActiveWorksheetMap entry;
                // SetActiveWorksheet then changes nothing and the index falls back to 0.
                ManagedWorksheet lastActiveSheet = GetLastActiveSheet(SelectedWorkbook);
                SetActiveWorksheet(lastActiveSheet);

                int lastActiveIdx = SelectedWorkbookSheets.IndexOf(lastActiveSheet);
                // For example, a remembered sheet at position 3 gives index 3. A null sheet, or
                // one not in the list, gives IndexOf -1, so index 0 is used.
                managedWorksheetsList.SelectedWorksheetIndex = lastActiveIdx == -1 ? 0 : lastActiveIdx;
            }
            else
            {
                SetActiveWorksheet(null);
                // Index 0 is set even when the list is empty.
                managedWorksheetsList.SelectedWorksheetIndex = 0;
            }
        }
        #endregion

        #region Properties
        public ManagedWorkbook MineSchedManagedWorkbook => managedWorkbooksList.MineSchedManagedWorkbook;

        /// <summary>
        /// The scenario workbook is the workbook of the current schedule definition; it is null
        /// when no scenario is connected.
        /// </summary>
        public IWorkbook ScenarioWorkbook => CurrentScenario != null ? CurrentScenario.ScheduleDefinition.Workbook : null;

        public IWorkbookSet WorkbookSet => CurrentScenario != null ? ScenarioWorkbook.WorkbookSet : null;

        public BindingList<ManagedWorkbook> ExternalWorkbooks => managedWorkbooksList.ExternalWorkbooks;

        public IEnumerable<string> ClosedWorkbookFiles => managedWorkbooksList.ClosedWorkbookFiles;

        public bool AllowUserInput { get; set; }

        private ManagedWorksheet SelectedWorksheet => managedWorksheetsList.SelectedWorksheet;

        internal string SelectedWorksheetName
        {
            get { return managedWorksheetsList.SelectedWorksheetName; }
            set { managedWorksheetsList.SelectedWorksheetName = value; }
        }

        private ManagedWorkbook SelectedWorkbook => managedWorkbooksList.SelectedWorkbook;

        /// <summary>
        /// When nothing is selected, or the workbook has no map entry, this returns a new empty
        /// list that is not stored, so changes made to it are not kept.
        /// </summary>
        private BindingList<ManagedWorksheet> SelectedWorkbookSheets
        {
            get
            {
                if ((SelectedWorkbook == null) || (managedWorksheetsMap.ContainsKey(SelectedWorkbook) == false))
                {
                    return new BindingList<ManagedWorksheet>();
                }
                return managedWorksheetsMap[SelectedWorkbook];
            }
        }

        /// <summary>
        /// Unlike SelectedWorkbookSheets, this indexes the map directly, so it relies on
        /// OnConnectScenario having created the scenario workbook's entry.
        /// </summary>
        private BindingList<ManagedWorksheet> MineSchedWorkbookSheets
        {
            get
            {
                if (MineSchedManagedWorkbook == null)
                {
                    return new BindingList<ManagedWorksheet>();
                }
                return managedWorksheetsMap[MineSchedManagedWorkbook];
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns null when the workbook has no entry. When the entry holds null, it returns the
        /// first view in that workbook's list.
        /// </summary>
        private ManagedWorksheet GetLastActiveSheet(ManagedWorkbook workbook)
        {
            ManagedWorksheet lastActiveSheet = null;
            if (lastActiveWorksheetMap.ContainsKey(workbook))
            {
                lastActiveSheet = lastActiveWorksheetMap[workbook] ?? managedWorksheetsMap[workbook].First();
            }

            return lastActiveSheet;
        }

        /// <summary>
        /// Chooses the page shown by the main tab control. It shows an information message when the
        /// selected sheet is inactive, and a warning when a workbook is selected but no sheet is
        /// selected, for example because the workbook yielded no views. Otherwise it shows the
        /// sheet views.
        /// </summary>
        private void UpdateVisibleControls()
        {
            bool showErrorPage = false;

            ManagedWorksheet selectedSheet = SelectedWorksheet;

            if (selectedSheet != null)
            {
                if (selectedSheet.Active == false)
                {
                    messagePanel1.MessageType = MessagePanel.MessageTypes.Information;
                    // The message is the advanced-settings-disabled resource, formatted with the
                    // sheet's display name.
                    messagePanel1.MessageText = Localizer.Format(() => Resources.CustomiseWorkbooks_AdvSettingsDisabled, SelectedWorksheet.DisplayName);
                    showErrorPage = true;
                }
            }
            else if (SelectedWorkbook != null)
            {
                messagePanel1.MessageType = MessagePanel.MessageTypes.Warning;
                // The message is the workbook-open-failed resource, formatted with the workbook's
                // full name.
                messagePanel1.MessageText = Localizer.Format(() => Resources.CustomiseWorkbooks_WorkbookOpenFailed, SelectedWorkbook.FullName);
                showErrorPage = true;
            }

            xtraTabControlMain.SelectedTabPage = showErrorPage == false ? xtraTabPageSheetViewsContainer : xtraTabPageErrorMessages;
        }

        /// <summary>
        /// Builds the scenario workbook's views: first one view per persistent-sheet category, then
        /// a user view for each remaining sheet that is not hidden.
        /// </summary>
        private void LoadMineSchedWorksheetViews()
        {
            using (MSLog.Block("Load MineSched workbook"))
            {
                // Clears every sheet-view tab, including those of external workbooks;
                // OnConnectScenario recreates the external ones after this call.
                xtraTabControlSheetViews.TabPages.Clear();
                
                foreach (MineSched.Model.AdvancedSettings.Category category in MineSched.Model.AdvancedSettings.PersistentSheets)
                {
                    CreateMandatoryWorksheetView(category);
                }
                IWorkbook scenarioWB = ScenarioWorkbook;

                // This query is lazy and is evaluated again on each Contains call, so it sees the
                // category views created above; sheets with a matching name are skipped.
                IEnumerable<string> mineSchedSheetNames = MineSchedWorkbookSheets.Where(ws => ws.IsMineSched == true).Select(ws => ws.Name);

                foreach (IWorksheet sheet in scenarioWB.Worksheets)
                {
                    if (mineSchedSheetNames.Contains(sheet.Name) == false)
                    {
                        // Sheets that WorkbookHelper reports as hidden get no view.
                        bool isMineSchedHiddenSheet = WorkbookHelper.IsMineSchedHiddenSheet(sheet);

                        if (isMineSchedHiddenSheet == false)
                        {
                            CreateUserWorksheetView(MineSchedManagedWorkbook, sheet);
                        }        
                    }
                }
            }
        }

        private ManagedWorksheet CreateMandatoryWorksheetView(MineSched.Model.AdvancedSettings.Category category)
        {
            ManagedWorksheet spreadsheetView = null;

            using (MSLog.Block("Create mandatory worksheet view for category " + category))
            {
                // The helper creates the view; InitMonitoringForManagedSheet then hooks its
                // changes, gives it a tab and registers it in the map.
                spreadsheetView = WorkbookManagerHelper.CreateMineSchedManagedWorksheet(ScenarioReference, MineSchedManagedWorkbook, category);
                InitMonitoringForManagedSheet(spreadsheetView);
            }

            return spreadsheetView;
        }

        private ManagedWorksheet CreateUserWorksheetView(ManagedWorkbook extWorkbook, IWorksheet sheet)
        {
            ManagedWorksheet spreadsheetView = null;

            using (MSLog.Block("Create user worksheet view for category " + (sheet != null? sheet.Name : string.Empty)))
            {
                spreadsheetView = WorkbookManagerHelper.CreateUserManagedWorksheet(ScenarioReference, extWorkbook, sheet);
                InitMonitoringForManagedSheet(spreadsheetView);
            }

            return spreadsheetView; 
        }

        /// <summary>
        /// Hooks range changes, adds a tab if the view has none, and appends the view to its
        /// workbook's list. The map must already hold an entry for sheet.Workbook, otherwise the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        private void InitMonitoringForManagedSheet(ManagedWorksheet sheet)
        {
            sheet.SpreadsheetView.RangeChanged += SheetView_RangeChanged;

            // A view that already owns a tab page does not get a second tab.
            if (sheet.TabPage == null)
            {
                WorkbookManagerHelper.AddTabForManagedWorksheet(xtraTabControlSheetViews, sheet);
            }

            managedWorksheetsMap[sheet.Workbook].Add(sheet);
        }

        /// <summary>
        /// Follows edits made in any sheet view: it moves both list selections to the edited sheet,
        /// then marks the selected workbook changed.
        /// </summary>
        private void SheetView_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            ManagedWorksheet selectedSheet = SelectedWorksheet;
            // Changes are ignored when no sheet is selected or while the scenario is updating.
            if ((selectedSheet != null) && (CurrentScenario.IsUpdating == false))
            {
                using (MSLog.Block("Handle SheetView RangeChanged event"))
                {
                    IWorksheet activeSheet = selectedSheet.Worksheet;

                    // The check runs only when the selected sheet has window info.
                    if (activeSheet.WindowInfo != null)
                    {
                        // The keys have the form [workbook]sheet. For example, [Plan.xlsx]Sheet1
                        // and [Plan.xlsx]Sheet2 differ, so an edit in Sheet2 while Sheet1 is
                        // selected moves the selection to Sheet2.
                        string eventName = string.Format("[{0}]{1}", e.Range.Worksheet.Workbook.FullName, e.Range.Worksheet.Name);
                        string selectedName = string.Format("[{0}]{1}", activeSheet.Workbook.FullName, activeSheet.Name);
                        if (eventName != selectedName)
                        {
                            // If the edited sheet's workbook is not in AllWorkbooks, the workbook
                            // selection stays as it is.
                            int newSelectedWorkbookIdx = managedWorkbooksList.AllWorkbooks.FindIndex(ex => ex.Workbook == e.Range.Worksheet.Workbook);
                            if (newSelectedWorkbookIdx >= 0)
                            {
                                // Set SelectedWorkbookIndex to raise events
                                managedWorkbooksList.SelectedWorkbookIndex = newSelectedWorkbookIdx;
                            }

                            // SelectedWorkbookSheets is read after the workbook index changes, so
                            // it already reflects the newly selected workbook.
                            var sheetToSelect = SelectedWorkbookSheets.FirstOrDefault(m => m.Worksheet == e.Range.Worksheet);
                            if (sheetToSelect != null)
                            {
                                // Set SelectedWorksheetIndex to raise events
                                managedWorksheetsList.SelectedWorksheetIndex = SelectedWorkbookSheets.IndexOf(sheetToSelect);
                            }
                        }

                        // If the worksheet has any change, the workbook must be set to changed
                        SelectedWorkbook.Changed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Removes a view's content and removes the view from the currently selected workbook's
        /// list. If it was that workbook's remembered sheet, the remembered sheet and its name are
        /// cleared.
        /// </summary>
        private void DestroyManagedWorksheet(ManagedWorksheet sheet)
        {
            using (MSLog.Block("DestroyManagedWorksheet"))
            {
                WorkbookManagerHelper.DestroyManagedWorksheetContent(sheet);
                SelectedWorkbookSheets.Remove(sheet);

                if (lastActiveWorksheetMap.ContainsKey(SelectedWorkbook) && (lastActiveWorksheetMap[SelectedWorkbook] == sheet))
                {
                    lastActiveWorksheetMap[SelectedWorkbook] = null;
                    SelectedWorkbook.LastSelectedSheetName = string.Empty;
                }
            }
        }

        private void DestroyManagedWorksheetList(ManagedWorkbook workbook)
        {
            // Loops over a snapshot, because DestroyManagedWorksheet may remove entries from this
            // same list during the loop.
            foreach (ManagedWorksheet spreadsheet in managedWorksheetsMap[workbook].ToList())
            {
                DestroyManagedWorksheet(spreadsheet);
            }

            // After removal, SelectedWorkbookSheets returns an empty list for this workbook.
            managedWorksheetsMap.Remove(workbook);
            lastActiveWorksheetMap.Remove(workbook);
        }

        /// <summary>
        /// Shows the sheet's tab and, outside a rebind, remembers the sheet for the selected
        /// workbook; a null sheet does nothing.
        /// </summary>
        private void SetActiveWorksheet(ManagedWorksheet sheet)
        {
            if (sheet != null)
            {
                xtraTabControlSheetViews.SelectedTabPage = sheet.TabPage;
                if (initialisingWorksheetList == false)
                {
                    lastActiveWorksheetMap[SelectedWorkbook] = sheet;
                    SelectedWorkbook.LastSelectedSheetName = sheet.Name;
                }
            }
        }

        private void ManagedWorksheetsList_SelectionChanged(object sender, EventArgs e)
        {
            // Remembers the newly selected sheet, then refreshes which page is shown.
            SetActiveWorksheet(managedWorksheetsList.SelectedWorksheet);
            UpdateVisibleControls();
        }

        private void ManagedWorksheetsList_ManagedWorksheetAdded(object sender, ManagedWorksheetsList.ManagedWorksheetEventArgs e)
        {
            // Null sheets are ignored.
            if (e.Sheet != null)
            {
                InitMonitoringForManagedSheet(e.Sheet);
            }
        }

        private void ManagedWorksheetsList_ManagedWorksheetRemoved(object sender, ManagedWorksheetsList.ManagedWorksheetEventArgs e)
        {
            DestroyManagedWorksheet(e.Sheet);
        }

        /// <summary>
        /// Replaces the workbook's sheet list with a new empty one, then adds a view for each
        /// sheet. A workbook whose Workbook is null keeps an empty list, which
        /// UpdateVisibleControls reports with the warning message.
        /// </summary>
        private void OpenExternalWorkbook(ManagedWorkbook external)
        {
            using (MSLog.Block("Open external workbook " + external.DisplayName))
            {
                managedWorksheetsMap[external] = new BindingList<ManagedWorksheet>();

                // The workbook set stays locked while the sheets are read and is released when the
                // using block ends.
                using (var locker = SpreadsheetLock.Lock(WorkbookSet))
                {
                    if (external.Workbook != null)
                    {
                        bool hasMineSchedSheet = WorkbookHelper.HasMineSchedWorkbookContent(external.Workbook);
                        foreach (IWorksheet sheet in external.Workbook.Worksheets)
                        {
                            // Sheets are checked for the hidden flag only when the workbook has
                            // MineSched content; otherwise every sheet gets a view.
                            bool isHiddenMineSchedSheet = hasMineSchedSheet && WorkbookHelper.IsMineSchedHiddenSheet(sheet);
                            if (isHiddenMineSchedSheet == false)
                            {
                                CreateUserWorksheetView(external, sheet);
                            }
                        }
                    }
                }
            }
        }

        private void ManagedWorkbooksList_ManagedWorkbookSaved(object sender, ManagedWorkbooksList.ManagedWorkbookEventArgs e)
        {
            // Saves of external workbooks raise nothing here.
            if ((e.Workbook != null) && e.Workbook.IsMineSched)
            {
                OnTriggeredSaveScenario();
            }
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// With no subscribers, nothing happens.
        /// </summary>
        private void OnTriggeredSaveScenario()
        {
            if (TriggeredSaveScenario != null)
            {
                TriggeredSaveScenario(this, EventArgs.Empty);
            }
        }

        private void OnTriggeredRevertScenario()
        {
            if (TriggeredRevertScenario != null)
            {
                TriggeredRevertScenario(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Dispose Overrides
        /// <summary>
        /// Disposes the designer container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the layout: the left split holds the workbooks list above the worksheets list,
        /// and the right side holds the main tab control with the sheet-views page and the message
        /// page. Each list's selection, add and remove events are wired here once, along with the
        /// workbooks list's reopen event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkbookManagerControl));
            this.splitContainerControl1 = new SplitContainerControl();
            this.splitContainerControl2 = new SplitContainerControl();
            this.managedWorkbooksList = new ManagedWorkbooksList();
            this.managedWorksheetsList = new ManagedWorksheetsList();
            this.xtraTabControlMain = new XtraTabControl();
            this.xtraTabPageSheetViewsContainer = new XtraTabPage();
            this.xtraTabControlSheetViews = new XtraTabControl();
            this.xtraTabPageErrorMessages = new XtraTabPage();
            this.panelControl1 = new PanelControl();
            this.messagePanel1 = new MessagePanel();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMain)).BeginInit();
            this.xtraTabControlMain.SuspendLayout();
            this.xtraTabPageSheetViewsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlSheetViews)).BeginInit();
            this.xtraTabPageErrorMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControlMain);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 269;
            // 
            // splitContainerControl2
            // 
            resources.ApplyResources(this.splitContainerControl2, "splitContainerControl2");
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.managedWorkbooksList);
            resources.ApplyResources(this.splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
            this.splitContainerControl2.Panel2.Controls.Add(this.managedWorksheetsList);
            resources.ApplyResources(this.splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
            this.splitContainerControl2.SplitterPosition = 280;
            // 
            // managedWorkbooksList
            // 
            resources.ApplyResources(this.managedWorkbooksList, "managedWorkbooksList");
            this.managedWorkbooksList.Name = "managedWorkbooksList";
            this.managedWorkbooksList.SelectedWorkbook = null;
            this.managedWorkbooksList.SelectedWorkbookIndex = int.MinValue;
            this.managedWorkbooksList.Title = "";
            this.managedWorkbooksList.SelectionChanged += new System.EventHandler(this.ManagedWorkbooksList_SelectionChanged);
            this.managedWorkbooksList.ManagedWorkbookAdded += new ManagedWorkbooksList.ManagedWorkbookEventHandler(this.ManagedWorkbooksList_ManagedWorkbookAdded);
            this.managedWorkbooksList.ManagedWorkbookRemoved += new ManagedWorkbooksList.ManagedWorkbookEventHandler(this.ManagedWorkbooksList_ManagedWorkbookRemoved);
            this.managedWorkbooksList.ManagedWorkbookReopened += new ManagedWorkbooksList.ManagedWorkbookEventHandler(this.ManagedWorkbooksList_ManagedWorkbookReopened);
            // 
            // managedWorksheetsList
            // 
            resources.ApplyResources(this.managedWorksheetsList, "managedWorksheetsList");
            this.managedWorksheetsList.ManagedWorksheets = null;
            this.managedWorksheetsList.Name = "managedWorksheetsList";
            this.managedWorksheetsList.Title = "";
            this.managedWorksheetsList.SelectionChanged += new System.EventHandler(this.ManagedWorksheetsList_SelectionChanged);
            this.managedWorksheetsList.ManagedWorksheetAdded += new ManagedWorksheetsList.ManagedWorksheetEventHandler(this.ManagedWorksheetsList_ManagedWorksheetAdded);
            this.managedWorksheetsList.ManagedWorksheetRemoved += new ManagedWorksheetsList.ManagedWorksheetEventHandler(this.ManagedWorksheetsList_ManagedWorksheetRemoved);
            // 
            // xtraTabControlMain
            // 
            resources.ApplyResources(this.xtraTabControlMain, "xtraTabControlMain");
            this.xtraTabControlMain.Name = "xtraTabControlMain";
            this.xtraTabControlMain.SelectedTabPage = this.xtraTabPageSheetViewsContainer;
            this.xtraTabControlMain.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPageSheetViewsContainer,
            this.xtraTabPageErrorMessages});
            // 
            // xtraTabPageSheetViewsContainer
            // 
            this.xtraTabPageSheetViewsContainer.Controls.Add(this.xtraTabControlSheetViews);
            this.xtraTabPageSheetViewsContainer.Name = "xtraTabPageSheetViewsContainer";
            resources.ApplyResources(this.xtraTabPageSheetViewsContainer, "xtraTabPageSheetViewsContainer");
            // 
            // xtraTabControlSheetViews
            // 
            resources.ApplyResources(this.xtraTabControlSheetViews, "xtraTabControlSheetViews");
            this.xtraTabControlSheetViews.Name = "xtraTabControlSheetViews";
            // 
            // xtraTabPageErrorMessages
            // 
            this.xtraTabPageErrorMessages.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("xtraTabPageErrorMessages.Appearance.PageClient.BackColor")));
            this.xtraTabPageErrorMessages.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPageErrorMessages.Controls.Add(this.panelControl1);
            this.xtraTabPageErrorMessages.Name = "xtraTabPageErrorMessages";
            resources.ApplyResources(this.xtraTabPageErrorMessages, "xtraTabPageErrorMessages");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.messagePanel1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // messagePanel1
            // 
            resources.ApplyResources(this.messagePanel1, "messagePanel1");
            this.messagePanel1.MinLabelSize = new System.Drawing.Size(50, 0);
            this.messagePanel1.Name = "messagePanel1";
            this.messagePanel1.PreferredLabelSize = new System.Drawing.Size(450, 0);
            // 
            // WorkbookManagerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "WorkbookManagerControl";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMain)).EndInit();
            this.xtraTabControlMain.ResumeLayout(false);
            this.xtraTabPageSheetViewsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlSheetViews)).EndInit();
            this.xtraTabPageErrorMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
