/*
 * Shows a scenario's managed worksheets in a DevExpress grid bound through a BindingSource, and
 * lets the user add, remove and rename sheets and switch built-in sheets between
 * spreadsheet-driven and normal mode. Assigning ManagedWorksheets or connecting a scenario runs
 * InitManagedSheetsList. That method focuses the first row, copies each built-in sheet's
 * spreadsheet-driven setting into its Active flag, sets the grouping and raises SelectionChanged.
 * The Add and Remove buttons of the CommonListControls strip call WorkbookManagerHelper and then
 * raise ManagedWorksheetAdded or ManagedWorksheetRemoved. The Active checkbox writes back to the
 * scenario's advanced settings. UpdateVisibleControls runs after each change to refresh the
 * grouping and the enabled state of the buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;

using MineSched.Model;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.UI.DX;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using MineSched.Util;
using MineSched.Util.Localization;
using PSTaskDialog;
using MineSched.UI.Core;
using DevExpress.Utils;

namespace MineSched.UI.Spreadsheet
{
    /// <summary>
    /// Panel listing a scenario's managed worksheets, grouped by kind. Built-in sheets
    /// (IsMineSched) can only be toggled between spreadsheet-driven and normal mode; user sheets
    /// can be added, renamed and removed.
    /// </summary>
    public class ManagedWorksheetsList : ScenarioAwareControl
    {
        /// <summary>
        /// Raised with empty args after the list is initialised, after every focused-row change and
        /// after a removal; handlers read SelectedWorksheet or SelectedWorksheetName to learn the
        /// new selection.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised after WorkbookManagerHelper.AddManagedWorksheet returns, carrying the sheet it
        /// returned.
        /// </summary>
        public event ManagedWorksheetEventHandler ManagedWorksheetAdded;
        /// <summary>
        /// Raised after the sheet has been deleted through the helper, taken out of the bound list
        /// and its workbook marked changed.
        /// </summary>
        public event ManagedWorksheetEventHandler ManagedWorksheetRemoved;

        /// <summary>
        /// Null until the Load handler creates it; CustomRowCellEdit hands it to Active cells of
        /// user-sheet rows.
        /// </summary>
        private RepositoryItem emptyEditor;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetActive;
        private RepositoryItemCheckEdit repositoryItemCheckEditAdvancedEnabled;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripWorksheets;
        private System.Windows.Forms.ToolStripMenuItem renameSheetToolStripMenuItem;
        private MineSchedGridControl gridControlWorksheets;
        private System.Windows.Forms.BindingSource managedWorksheetBindingSource;
        private MineSchedGridView gridViewWorksheets;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSheetMandatory;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetName;
        private RepositoryItemTextEdit repositoryItemTextSheetNameEdit;
        private CommonListControls commonListControlsWorksheets;

        public ManagedWorksheetsList()
        {
            InitializeComponent();
            // The designer sets MultiSelect to true; this overrides it. SelectedWorksheet reads
            // only the focused row, so a single selection keeps the actions in line with what is
            // highlighted.
            gridViewWorksheets.OptionsSelection.MultiSelect = false;

            // The caption is resolved once here, so the Add button reads as the localized create
            // caption instead of the strip's default.
            commonListControlsWorksheets.AddButtonCaption = Localizer.Format(() => MineSched.UI.Core.Properties.Resources.ListButtonCaptionCreate);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The default tooltip controller is static and shared, so the handler is attached on
            // handle creation and detached on handle destruction. Without the detach, the shared
            // controller would keep calling into a destroyed control.
            DevExpress.Utils.ToolTipController.DefaultController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            DevExpress.Utils.ToolTipController.DefaultController.GetActiveObjectInfo -= ToolTipController_GetActiveObjectInfo;

            base.OnHandleDestroyed(e);
        }

        #region Properties.

        /// <summary>
        /// Called when a scenario is connected; re-reading the list here makes the Active flags
        /// reflect the new scenario's settings. Nothing happens if no list has been assigned yet.
        /// </summary>
        protected override void OnConnectScenario()
        {
            InitManagedSheetsList();
        }

        public BindingList<ManagedWorksheet> ManagedWorksheets
        {
            // Returns null while the data source is anything other than a BindingList of
            // worksheets, including the type-only schema the designer assigns.
            get { return managedWorksheetBindingSource.DataSource as BindingList<ManagedWorksheet>; }
            set
            {
                // Only a different list resets focus and grouping. Assigning the same list still
                // refreshes the button states.
                if (value != ManagedWorksheets)
                {
                    managedWorksheetBindingSource.DataSource = value;
                    InitManagedSheetsList();
                }

                UpdateVisibleControls();
            }
        }

        /// <summary>
        /// Null whenever the focused row does not yield a ManagedWorksheet; every caller below
        /// checks for that before using it.
        /// </summary>
        internal ManagedWorksheet SelectedWorksheet
        {
            get { return gridViewWorksheets.GetRow(gridViewWorksheets.FocusedRowHandle) as ManagedWorksheet; }
        }

        internal string SelectedWorksheetName
        {
            get
            {
                // An empty string, not null, is returned when no worksheet is focused.
                ManagedWorksheet ws = SelectedWorksheet;
                if (ws == null)
                {
                    return string.Empty;
                }
                return ws.Name;
            }
            set
            {
                if (ManagedWorksheets != null)
                {
                    for (int i = 0; i < ManagedWorksheets.Count; i++)
                    {
                        ManagedWorksheet ws = ManagedWorksheets[i];
                        // Names are matched ignoring case under the current culture, and the first
                        // match wins. If nothing matches, or the list is null, focus stays where
                        // it was.
                        if (string.Equals(ws.Name, value, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The list index is converted to a row handle because sorting and
                            // grouping make the visible order differ from the list order.
                            gridViewWorksheets.FocusedRowHandle = gridViewWorksheets.GetRowHandle(i);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is a grid row handle, not an index into ManagedWorksheets. Group rows have negative
        /// handles.
        /// </summary>
        internal int SelectedWorksheetIndex
        {
            // Returns the raw handle, so a focused group row gives a negative value rather than a
            // sheet position.
            get
            {
                return gridViewWorksheets.FocusedRowHandle;
            }
            set
            {
                gridViewWorksheets.FocusedRowHandle = value;
            }
        }

        #endregion

        /// <summary>
        /// The steps run in order: focus a row, sync Active flags, pick the grouping from the
        /// focused sheet's workbook, then notify listeners. Grouping needs the focused row, and
        /// listeners need the final state. A null list skips all of it.
        /// </summary>
        private void InitManagedSheetsList()
        {
            using (MSLog.Block("Init managed sheets list"))
            {
                if (ManagedWorksheets != null)
                {
                    // Focus moves to the first row before refreshing so SelectedWorksheet has a
                    // row when grouping is decided.
                    gridViewWorksheets.FocusedRowHandle = 0;
                    RefreshSheetActiveStatus();
                    UpdateWorksheetGridGrouping();
                    OnSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Example: with two user sheets and one focused, Remove is enabled; after one is removed,
        /// Count is 1 and Remove turns off. Add stays enabled while any sheet exists, because
        /// ActionAdd takes its workbook from the focused sheet.
        /// </summary>
        private void UpdateVisibleControls()
        {
            UpdateWorksheetGridGrouping();

            // Buttons are looked up by item name; a missing item is skipped rather than failing.
            BarItem actionRemove = commonListControlsWorksheets.GetItem("ActionRemove");
            if (actionRemove != null)
            {
                // Remove is enabled only for a user sheet, and only while more than one sheet is
                // in the list.
                actionRemove.Enabled = (SelectedWorksheet != null && !SelectedWorksheet.IsMineSched) && ManagedWorksheets.Count > 1;
            }

            BarItem actionAdd = commonListControlsWorksheets.GetItem("ActionAdd");
            if (actionAdd != null)
            {
                actionAdd.Enabled = ManagedWorksheets != null && ManagedWorksheets.Count > 0;
            }
        }

        /// <summary>
        /// With no focused sheet the current grouping is left as it is. The grouped column is bound
        /// to WorksheetGroupOrder and is sorted ascending by the designer, so groups appear in that
        /// order.
        /// </summary>
        private void UpdateWorksheetGridGrouping()
        {
            if (SelectedWorksheet != null)
            {
                // Built-in workbooks are grouped by WorksheetGroupOrder. Other workbooks drop the
                // grouping and hide that column.
                if (SelectedWorksheet.Workbook.IsMineSched)
                {
                    colIsSheetMandatory.Group();
                }
                else
                {
                    colIsSheetMandatory.UnGroup();
                    colIsSheetMandatory.Visible = false;
                }
            }
        }

        /// <summary>
        /// Only built-in sheets are touched; user sheets keep whatever Active value they already
        /// hold. Each built-in sheet must have a Category, since its Value is read.
        /// </summary>
        private void RefreshSheetActiveStatus()
        {
            if (ManagedWorksheets != null)
            {
                foreach (var mineSchedSheet in ManagedWorksheets.Where(s => s.IsMineSched))
                {
                    // For built-in sheets, Active mirrors the scenario's spreadsheet-driven
                    // setting for the sheet's category. RefreshData repaints the active/inactive
                    // row styles.
                    mineSchedSheet.Active = CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(mineSchedSheet.Category.Value);
                }

                gridViewWorksheets.RefreshData();
            }
        }

        /// <summary>
        /// Used both to decide whether the context menu appears and to guard entering rename mode;
        /// null and built-in sheets are refused.
        /// </summary>
        private bool CanRenameSheet(ManagedWorksheet sheet)
        {
            return sheet != null && !sheet.IsMineSched;
        }

        private void EnableActiveSheetNameEditing()
        {
            if (CanRenameSheet(SelectedWorksheet))
            {
                // The name column is unfocusable by default. It is opened only for renaming and
                // closed again on a focus change or a successful rename.
                colSheetName.OptionsColumn.AllowFocus = true;
                // AllowFocus is turned on first because the grid will not move focus to a column
                // that disallows it. The editor then opens with all text selected, so typing
                // replaces the old name.
                gridViewWorksheets.FocusedColumn = colSheetName;
                gridViewWorksheets.SelectCell(gridViewWorksheets.FocusedRowHandle, colSheetName);
                gridViewWorksheets.ShowEditor();
                gridViewWorksheets.ActiveEditor.SelectAll();
            }
        }

        /// <summary>
        /// Runs on every focused-row change and after an accepted rename, so the name column is
        /// only focusable during an explicit rename.
        /// </summary>
        private void DisableActiveSheetNameEditing()
        {
            colSheetName.OptionsColumn.AllowFocus = false;
        }

        /// <summary>
        /// Keeps the checkboxes in step when the advanced settings change from outside this
        /// control.
        /// </summary>
        protected override void OnAdvancedSettingsChanged()
        {
            RefreshSheetActiveStatus();
        }

        /// <summary>
        /// The new sheet goes into the workbook of the focused sheet. With no focused sheet, for
        /// example when a group row is focused, the action does nothing.
        /// </summary>
        private void CommonListControlsWorksheets_ActionAdd(object sender, EventArgs e)
        {
            using (MSLog.Block("User added worksheet"))
            {
                ManagedWorkbook wb = SelectedWorksheet != null ? SelectedWorksheet.Workbook : null;
                if (wb != null)
                {
                    var addedWorksheet = WorkbookManagerHelper.AddManagedWorksheet(ScenarioReference, wb);
                    UpdateVisibleControls();
                    OnManagedWorksheetAdded(addedWorksheet);
                }
            }
        }

        /// <summary>
        /// Runs before ActionRemove; setting e.Cancel stops the removal. With no focused sheet,
        /// e.Cancel is left unchanged.
        /// </summary>
        private void CommonListControlsWorksheets_ActionRemoving(object sender, CancelEventArgs e)
        {
            var sheet = SelectedWorksheet;
            if (sheet != null)
            {
                if (sheet.IsMineSched)
                {
                    // The Remove action is disabled for built-in sheets, so reaching this point
                    // means the button state and the selection disagree.
                    throw new InvalidOperationException("MineSched illegally attempted to delete a mandatory MineSched sheet.");
                }
                // The confirmation text is filled in with the sheet's DisplayName, the same field
                // the name column shows.
                DialogResult answer = VistaDialog.ShowFromXML(
                    new VistaDialogResource(() => DialogResources.WorkbookManager_ConfirmDeleteWorksheet), sheet.DisplayName);
                // Only Cancel aborts the removal; any other answer lets it go ahead.
                e.Cancel = (answer == DialogResult.Cancel);
            }
        }

        /// <summary>
        /// Rereads SelectedWorksheet instead of trusting state from ActionRemoving, so the sheet
        /// removed is the one focused when the action fires.
        /// </summary>
        private void CommonListControlsWorksheets_ActionRemove(object sender, EventArgs e)
        {
            using (MSLog.Block("User removed worksheet"))
            {
                var sheetToRemove = SelectedWorksheet;
                if (sheetToRemove != null)
                {
                    // The sheet is deleted through the helper before it leaves the bound list.
                    // After that the workbook is marked changed and listeners are told, and
                    // selection listeners are notified because focus has moved to another row.
                    WorkbookManagerHelper.DeleteManagedWorksheet(sheetToRemove);

                    ManagedWorksheets.Remove(sheetToRemove);

                    sheetToRemove.Workbook.Changed = true;
                    UpdateVisibleControls();
                    OnManagedWorksheetRemoved(sheetToRemove);
                    OnSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Only right clicks on a data cell are handled; clicks on group rows or empty space leave
        /// focus unchanged.
        /// </summary>
        private void GridControlWorksheets_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var point = new Point(e.X, e.Y);
                var hitInfo = gridViewWorksheets.CalcHitInfo(point);

                if (hitInfo.InRowCell)
                {
                    // The clicked row is focused first so that SelectedWorksheet, and a later
                    // rename, refer to it. The menu is shown only for sheets that can be renamed.
                    gridViewWorksheets.FocusedRowHandle = hitInfo.RowHandle;
                    if (CanRenameSheet(SelectedWorksheet))
                    {
                        // The point is in grid client coordinates, and ContextMenuStrip.Show with
                        // a single point expects screen coordinates, hence the conversion.
                        contextMenuStripWorksheets.Show(gridControlWorksheets.PointToScreen(point));
                    }
                }
            }
        }

        private void RenameSheetToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // The context menu is only shown for renamable sheets, and
            // EnableActiveSheetNameEditing checks again against the focused row.
            EnableActiveSheetNameEditing();
        }

        /// <summary>
        /// Pops up a confirmation dialog if an enabled sheet is being disabled.
        /// </summary>
        private void RepositoryItemCheckEditAdvancedEnabled_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Only switching a sheet off asks for confirmation; switching it on goes through
            // directly. Any answer other than Yes keeps the old value.
            if (!(bool)e.NewValue)
            {
                DialogResult dr = VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.SpreadsheetModeChange));
                e.Cancel = (dr != DialogResult.Yes);
            }
        }

        /// <summary>
        /// Settings are written only for built-in sheets, with the committed Active value and the
        /// sheet's category. For user sheets only the button states are refreshed.
        /// </summary>
        private void RepositoryItemCheckEditAdvancedEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // PostEditor commits the checkbox value into SelectedWorksheet.Active before that
            // value is written to the scenario settings.
            gridViewWorksheets.PostEditor();
            if (SelectedWorksheet != null && SelectedWorksheet.IsMineSched)
            {
                CurrentScenario.AdvancedSettings.SetSpreadsheetDriven(SelectedWorksheet.Active, SelectedWorksheet.Category.Value);
            }
            UpdateVisibleControls();
        }

        /// <summary>
        /// Leaving a row ends any rename in progress, so the name column cannot stay editable on a
        /// different sheet.
        /// </summary>
        private void GridViewWorksheets_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DisableActiveSheetNameEditing();
            UpdateVisibleControls();
            OnSelectionChanged();
        }

        /// <summary>
        /// The new name is applied to the focused sheet through the helper. A true result ends
        /// rename mode, and a false result cancels validation.
        /// </summary>
        private void RepositoryItemTextSheetNameEdit_Validating(object sender, CancelEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.TextEdit textEdit)
            {
                if (WorkbookManagerHelper.RenameManagedWorksheet(SelectedWorksheet, textEdit.EditValue.ToString()))
                {
                    DisableActiveSheetNameEditing();
                    UpdateVisibleControls();
                }
                else
                {
                    // A rejected name keeps the editor open, so the user must enter an accepted
                    // name or leave the edit.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Registered with the grid's repository so the grid can use it as a cell editor.
        /// </summary>
        private void ManagedWorksheetList_Load(object sender, EventArgs e)
        {
            // A non-focusable blank editor, used so that user-sheet rows show no toggle in the
            // Active column.
            emptyEditor = new RepositoryItem();
            emptyEditor.AllowFocused = false;
            gridControlWorksheets.RepositoryItems.Add(emptyEditor);
        }

        /// <summary>
        /// Runs for each cell as it is edited or drawn; columns other than Active keep the editor
        /// set by the designer.
        /// </summary>
        private void GridViewWorksheets_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            ManagedWorksheet ws = gridViewWorksheets.GetRow(e.RowHandle) as ManagedWorksheet;
            if (e.Column == colSheetActive)
            {
                // Only built-in sheets get the mode toggle.
                e.RepositoryItem = ws.IsMineSched ? repositoryItemCheckEditAdvancedEnabled : emptyEditor;
            }
        }

        /// <summary>
        /// The null check lets the control run with no subscribers; the same pattern guards the two
        /// worksheet events below.
        /// </summary>
        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wraps the sheet in ManagedWorksheetEventArgs so handlers receive the affected sheet
        /// through Sheet.
        /// </summary>
        private void OnManagedWorksheetAdded(ManagedWorksheet worksheet)
        {
            if (ManagedWorksheetAdded != null)
            {
                ManagedWorksheetAdded(this, new ManagedWorksheetEventArgs(worksheet));
            }
        }

        /// <summary>
        /// Called after the sheet has left the bound list, so handlers see the sheet but not as a
        /// row of this grid.
        /// </summary>
        private void OnManagedWorksheetRemoved(ManagedWorksheet worksheet)
        {
            if (ManagedWorksheetRemoved != null)
            {
                ManagedWorksheetRemoved(this, new ManagedWorksheetEventArgs(worksheet));
            }
        }

        /// <summary>
        /// Applies only while the WorksheetGroupOrder column is grouped (GroupIndex 0 or more).
        /// Example: group row handle -1 maps to the handle of its first data row, and that sheet's
        /// WorksheetGroupString becomes the header text.
        /// </summary>
        private void GridViewWorksheets_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "WorksheetGroupOrder" &&
                e.Column.GroupIndex >= 0)
            {
                int rowHandle = e.RowHandle;
                if (gridViewWorksheets.IsGroupRow(rowHandle))
                {
                    // Group rows carry no worksheet, so the group's first data row supplies the
                    // caption text.
                    rowHandle = gridViewWorksheets.GetDataRowHandleByGroupRowHandle(rowHandle);
                }

                var ws = gridViewWorksheets.GetRow(rowHandle) as ManagedWorksheet;
                if (ws != null)
                {
                    // The group header shows the sheet's group string instead of the raw
                    // WorksheetGroupOrder value that is used for sorting.
                    e.DisplayText = ws.WorksheetGroupString;
                }
            }
        }

        /// <summary>
        /// Shows the enable sheet super tip if hovering over the
        /// toggle in a MineSched sheet row.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The default controller serves every control in the process, so requests for other
            // controls are left untouched.
            if (object.ReferenceEquals(e.SelectedControl, gridControlWorksheets))
            {
                // Clears any tooltip over this grid. A tip is shown only for the Active toggle on
                // a built-in sheet row.
                e.Info = null;

                var view = gridControlWorksheets.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;
                if (view != null)
                {
                    // The hit test uses the view under the mouse, but the row is read from
                    // gridViewWorksheets; the check on colSheetActive then limits the tip to the
                    // toggle cell.
                    var hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
                    {
                        ManagedWorksheet sheets = gridViewWorksheets.GetRow(hitInfo.RowHandle) as ManagedWorksheet;
                        if (sheets != null && sheets.IsMineSched && hitInfo.Column == colSheetActive)
                        {
                            SuperToolTip superTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.WorkbookManager_EnableSheetSuperTip_Body),
                                                                                  Localizer.Format(() => Resources.WorkbookManager_EnableSheetSuperTip_Title));
                            e.Info = SuperTipHelper.CreateSuperTipInfo(superTip, colSheetActive);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// components owns the context menu and the binding source, which were created with it; the
        /// grid and button strip are child controls disposed by the base class.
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
        /// Designer setup. Two row-level format conditions on Active gray out rows whose value is
        /// false. GroupCount 1 with an ascending sort on the WorksheetGroupOrder column produces
        /// the grouping, and the name column starts unfocusable. The multi-select setting made here
        /// is overridden in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagedWorksheetsList));
            DevExpress.Utils.AppearanceObjectEx activeColumnStyleAppearance = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx cellValueDefaultAppearance = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition activeCondition = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition inactiveCondition = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx inactiveColumnStyleAppearance = new DevExpress.Utils.AppearanceObjectEx();
            this.colSheetActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditAdvancedEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.contextMenuStripWorksheets = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameSheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlWorksheets = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.managedWorksheetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewWorksheets = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colIsSheetMandatory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextSheetNameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.commonListControlsWorksheets = new MineSched.UI.DX.CommonListControls();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAdvancedEnabled)).BeginInit();
            this.contextMenuStripWorksheets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWorksheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.managedWorksheetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWorksheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextSheetNameEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // colSheetActive
            // 
            resources.ApplyResources(this.colSheetActive, "colSheetActive");
            this.colSheetActive.ColumnEdit = this.repositoryItemCheckEditAdvancedEnabled;
            this.colSheetActive.FieldName = "Active";
            this.colSheetActive.Name = "colSheetActive";
            this.colSheetActive.OptionsColumn.AllowSize = false;
            this.colSheetActive.OptionsColumn.FixedWidth = true;
            this.colSheetActive.OptionsColumn.ShowCaption = false;
            // 
            // repositoryItemCheckEditAdvancedEnabled
            // 
            this.repositoryItemCheckEditAdvancedEnabled.Name = "repositoryItemCheckEditAdvancedEnabled";
            this.repositoryItemCheckEditAdvancedEnabled.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.RepositoryItemCheckEditAdvancedEnabled_EditValueChanging);
            this.repositoryItemCheckEditAdvancedEnabled.CheckedChanged += new System.EventHandler(this.RepositoryItemCheckEditAdvancedEnabled_CheckedChanged);
            // 
            // contextMenuStripWorksheets
            // 
            this.contextMenuStripWorksheets.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameSheetToolStripMenuItem});
            this.contextMenuStripWorksheets.Name = "contextMenuStripWorksheets";
            resources.ApplyResources(this.contextMenuStripWorksheets, "contextMenuStripWorksheets");
            // 
            // renameSheetToolStripMenuItem
            // 
            this.renameSheetToolStripMenuItem.Name = "renameSheetToolStripMenuItem";
            resources.ApplyResources(this.renameSheetToolStripMenuItem, "renameSheetToolStripMenuItem");
            this.renameSheetToolStripMenuItem.Click += new System.EventHandler(this.RenameSheetToolStripMenuItem_Click);
            // 
            // gridControlWorksheets
            // 
            this.gridControlWorksheets.DataSource = this.managedWorksheetBindingSource;
            resources.ApplyResources(this.gridControlWorksheets, "gridControlWorksheets");
            this.gridControlWorksheets.MainView = this.gridViewWorksheets;
            this.gridControlWorksheets.Name = "gridControlWorksheets";
            this.gridControlWorksheets.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextSheetNameEdit,
            this.repositoryItemCheckEditAdvancedEnabled});
            this.gridControlWorksheets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWorksheets});
            this.gridControlWorksheets.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GridControlWorksheets_MouseClick);
            // 
            // managedWorksheetBindingSource
            // 
            this.managedWorksheetBindingSource.DataSource = typeof(ManagedWorksheet);
            // 
            // gridViewWorksheets
            // 
            this.gridViewWorksheets.ActiveColumnStyleAppearance = activeColumnStyleAppearance;
            this.gridViewWorksheets.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewWorksheets.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewWorksheets.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewWorksheets.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewWorksheets.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewWorksheets.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewWorksheets.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewWorksheets.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewWorksheets.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewWorksheets.Appearance.SelectedRow.Options.UseBackColor = true;
            cellValueDefaultAppearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            cellValueDefaultAppearance.Options.UseForeColor = true;
            this.gridViewWorksheets.CellValueDefaultAppearance = cellValueDefaultAppearance;
            this.gridViewWorksheets.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsSheetMandatory,
            this.colSheetActive,
            this.colSheetName});
            this.gridViewWorksheets.CommonControls = this.commonListControlsWorksheets;
            this.gridViewWorksheets.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            activeCondition.ApplyToRow = true;
            activeCondition.Column = this.colSheetActive;
            activeCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            activeCondition.Value1 = true;
            inactiveCondition.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            inactiveCondition.Appearance.ForeColor = System.Drawing.Color.Gray;
            inactiveCondition.Appearance.Options.UseBackColor = true;
            inactiveCondition.Appearance.Options.UseForeColor = true;
            inactiveCondition.ApplyToRow = true;
            inactiveCondition.Column = this.colSheetActive;
            inactiveCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            inactiveCondition.Value1 = false;
            this.gridViewWorksheets.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            activeCondition,
            inactiveCondition});
            this.gridViewWorksheets.GridControl = this.gridControlWorksheets;
            this.gridViewWorksheets.GroupCount = 1;
            resources.ApplyResources(this.gridViewWorksheets, "gridViewWorksheets");
            inactiveColumnStyleAppearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            inactiveColumnStyleAppearance.ForeColor = System.Drawing.Color.Gray;
            inactiveColumnStyleAppearance.Options.UseBackColor = true;
            inactiveColumnStyleAppearance.Options.UseForeColor = true;
            this.gridViewWorksheets.InactiveColumnStyleAppearance = inactiveColumnStyleAppearance;
            this.gridViewWorksheets.IndicatorWidth = 32;
            this.gridViewWorksheets.Name = "gridViewWorksheets";
            this.gridViewWorksheets.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewWorksheets.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridViewWorksheets.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewWorksheets.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewWorksheets.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewWorksheets.OptionsSelection.MultiSelect = true;
            this.gridViewWorksheets.OptionsView.ShowColumnHeaders = false;
            this.gridViewWorksheets.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewWorksheets.OptionsView.ShowGroupPanel = false;
            this.gridViewWorksheets.OptionsView.ShowIndicator = false;
            this.gridViewWorksheets.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewWorksheets.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridViewWorksheets.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colIsSheetMandatory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewWorksheets.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewWorksheets_FocusedRowChanged);
            this.gridViewWorksheets.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridViewWorksheets_CustomColumnDisplayText);
            this.gridViewWorksheets.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridViewWorksheets_CustomRowCellEdit);
            // 
            // colIsSheetMandatory
            // 
            resources.ApplyResources(this.colIsSheetMandatory, "colIsSheetMandatory");
            this.colIsSheetMandatory.FieldName = "WorksheetGroupOrder";
            this.colIsSheetMandatory.Name = "colIsSheetMandatory";
            this.colIsSheetMandatory.OptionsColumn.ReadOnly = true;
            // 
            // colSheetName
            // 
            resources.ApplyResources(this.colSheetName, "colSheetName");
            this.colSheetName.ColumnEdit = this.repositoryItemTextSheetNameEdit;
            this.colSheetName.FieldName = "DisplayName";
            this.colSheetName.Name = "colSheetName";
            this.colSheetName.OptionsColumn.AllowFocus = false;
            // 
            // repositoryItemTextSheetNameEdit
            // 
            resources.ApplyResources(this.repositoryItemTextSheetNameEdit, "repositoryItemTextSheetNameEdit");
            this.repositoryItemTextSheetNameEdit.Name = "repositoryItemTextSheetNameEdit";
            this.repositoryItemTextSheetNameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.RepositoryItemTextSheetNameEdit_Validating);
            // 
            // commonListControlsWorksheets
            // 
            this.commonListControlsWorksheets.AllowCommentsButton = false;
            resources.ApplyResources(this.commonListControlsWorksheets, "commonListControlsWorksheets");
            this.commonListControlsWorksheets.Caption = "Sheets";
            this.commonListControlsWorksheets.Name = "commonListControlsWorksheets";
            this.commonListControlsWorksheets.ShowCopyButton = false;
            this.commonListControlsWorksheets.ShowMoveDownButton = false;
            this.commonListControlsWorksheets.ShowMoveUpButton = false;
            this.commonListControlsWorksheets.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.CommonListControlsWorksheets_ActionRemoving);
            this.commonListControlsWorksheets.ActionRemove += new System.EventHandler(this.CommonListControlsWorksheets_ActionRemove);
            this.commonListControlsWorksheets.ActionAdd += new System.EventHandler(this.CommonListControlsWorksheets_ActionAdd);
            // 
            // ManagedWorksheetsList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlWorksheets);
            this.Controls.Add(this.commonListControlsWorksheets);
            this.Name = "ManagedWorksheetsList";
            this.Load += new System.EventHandler(this.ManagedWorksheetList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAdvancedEnabled)).EndInit();
            this.contextMenuStripWorksheets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWorksheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.managedWorksheetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWorksheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextSheetNameEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Carries the worksheet that was added or removed.
        /// </summary>
        public class ManagedWorksheetEventArgs : EventArgs
        {
            /// <summary>
            /// The sheet is stored as given, with no null check; Sheet stays settable after
            /// construction.
            /// </summary>
            public ManagedWorksheetEventArgs(ManagedWorksheet worksheet)
            {
                Sheet = worksheet;
            }
            public ManagedWorksheet Sheet { get; set; }
        }

        /// <summary>
        /// Signature shared by ManagedWorksheetAdded and ManagedWorksheetRemoved; the sender is the
        /// list control.
        /// </summary>
        public delegate void ManagedWorksheetEventHandler(object sender, ManagedWorksheetEventArgs e);
    }
}
