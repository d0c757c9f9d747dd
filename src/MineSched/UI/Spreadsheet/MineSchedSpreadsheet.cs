/*
 * A Windows Forms control hosts a SpreadsheetGear WorkbookView that shows only the part of the
 * current scenario's workbook that belongs to one Category. The view is built lazily once the
 * control is visible and a scenario is connected, and it is torn down on construction, on
 * disconnect, or when the category stops being spreadsheet driven. Setting Category, or reparsing
 * the workbook, finds the category's viewable range through WorkbookInfo and stores it in
 * ViewRange, which points the view at that range, and then copies advanced settings from the
 * workbook into the scenario. Cell edits inside the view push settings the same way and are
 * re-raised through RangeChanged, while the context menu gates insert and delete by what is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.Logic.Spreadsheet;
using MineSched.Logic.IO.ExcelWorkbook;
using static MineSched.Model.AdvancedSettings;
using MineSched.Util;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace MineSched.UI.Spreadsheet
{
    [ToolboxItem(true)]
    public class MineSchedSpreadsheet : ScenarioAwareControl
    {
        /// <summary>
        /// Paste command that pastes values only, with no arithmetic operation, so formulas and
        /// formatting from the source are not carried into the target cells.
        /// </summary>
        class MineSchedPaste : SpreadsheetGear.Windows.Forms.CommandRange.PasteSpecial
        {
            public MineSchedPaste(IRange range) :
                base(range, PasteType.Values, PasteOperation.None, false, false)
            { }

            protected override bool Execute()
            {
                return base.Execute();
            }
        }

        class MineSchedCommandManager : CommandManager
        {
            public MineSchedCommandManager(IWorkbookSet workbookSet) : base(workbookSet) { }

            /// <summary>
            /// Replaces the standard paste command, so a paste through a workbook set managed by
            /// this manager goes through the values-only command.
            /// </summary>
            public override Command CreateCommandPaste(IRange range)
            {
                return new MineSchedPaste(range);
            }
        }

        /// <summary>
        /// Context menu items of the current view, keyed by ToolStripItem.Name; rebuilt on each
        /// CreateWorkbookView.
        /// </summary>
        private Dictionary<string, ToolStripItem> contextMenuItems;
        /// <summary>
        /// Range shown by the view; a null value clears the display reference.
        /// </summary>
        private IRange viewRange;
        /// <summary>
        /// Null until Category is first set, and the setter ignores null, so once set it can only
        /// be changed, never cleared.
        /// </summary>
        Category? _Category = null;

        public MineSchedSpreadsheet()
            : base()
        {
            // InitializeComponent builds a designer WorkbookView that is disposed straight away,
            // so no view exists until OnVisibleChanged, OnConnectScenario or
            // OnAdvancedSettingsChanged creates one.
            using (MSLog.Block("Constructing MineSchedSpreadsheet instance on {0}", Name))
            {
                InitializeComponent();

                // Don't allow the user to accidentally edit the workbook
                using (MSLog.Block("Calling DisposeWorkbookView", Name))
                {
                    DisposeWorkbookView();
                }
            }
        }

        /// <summary>
        /// Allow link to advanced settings system.
        /// </summary>
        protected override void OnAdvancedSettingsChanged()
        {
            using (MSLog.Block("OnAdvancedSettingsChanged on {0}", Name))
            {
                if (_Category != null)
                {
                    // A view is created only when the control is visible, none exists yet and the
                    // category is spreadsheet driven; an existing view is dropped as soon as the
                    // category is no longer spreadsheet driven.
                    if (Visible && workbookView == null && CurrentScenario.AdvancedSettings.IsSpreadsheetDriven((Category)_Category))
                    {
                        CreateWorkbookView();
                    }
                    else if (workbookView != null && !CurrentScenario.AdvancedSettings.IsSpreadsheetDriven((Category)_Category))
                    {
                        DisposeWorkbookView();
                    }
                }
            }
        }

        /// <summary>
        /// This event will fire when the parsing phase of the underlying schedule's associated 
        /// workbook is completed. This means it will fire when a new workbook is loaded into the 
        /// schedule definition, or when a loaded workbook has been modified.
        /// </summary>
        protected override void OnAdvancedWorkbookSettingsChanged()
        {
            // Reparsing can move the category's region in the workbook, so the view range is
            // recomputed rather than kept.
            RefreshViewForCategory();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            using (MSLog.Block("OnVisibleChanged on {0}", Name))
            {
                // Creation happens before base.OnVisibleChanged, so handlers of VisibleChanged
                // already see the new view.
                if (Visible && workbookView == null && CurrentScenario != null)
                {
                    CreateWorkbookView();
                }

                base.OnVisibleChanged(e);
            }
        }

        private void CreateWorkbookView()
        {
            using (MSLog.Block("CreateWorkbookView on {0}", Name))
            {
                // Any earlier view is disposed first, so at most one view is ever in Controls and
                // subscribed to events.
                if (workbookView != null)
                {
                    DisposeWorkbookView();
                }

                workbookView = new WorkbookView();
                workbookView.AllowRangeExplorer = false;
                workbookView.AllowShapeExplorer = false;
                workbookView.AllowWorkbookDesigner = false;
                workbookView.AllowWorkbookExplorer = false;
                workbookView.BackgroundCalculation = false;
                workbookView.Dock = DockStyle.Fill;
                // With Dock set to Fill, the parent's layout overrides this location and size.
                workbookView.Location = new Point(0, 78);
                workbookView.Name = "workbookView";
                workbookView.Size = new Size(707, 370);
                workbookView.TabIndex = 0;
                // The handler must be attached again for each new instance, since the old one went
                // away with the disposed view.
                workbookView.RangeChanged += new SpreadsheetGear.Windows.Forms.RangeChangedEventHandler(workbookView_RangeChanged);

                spreadsheetToolbar1.WorkbookView = workbookView;

                Controls.Add(workbookView);
                // Bringing the fill-docked view to the front of the z-order makes it take only the
                // space left by any other docked children.
                workbookView.BringToFront();

                // These steps need the new view: the menu map reads its ContextMenuStrip,
                // ResetViewRange reapplies any stored viewRange, and RefreshViewForCategory then
                // recomputes the range from the category.
                InitContextMenuItems();
                ResetViewRange();

                RefreshViewForCategory();
            }
        }

        private void DisposeWorkbookView()
        {
            using (MSLog.Block("DisposeWorkbookView on {0}", Name))
            {
                if (workbookView != null)
                {
                    // The finally block clears the field even if cancelling or disposing throws,
                    // so later checks for null still lead to a fresh view.
                    try
                    {
                        spreadsheetToolbar1.WorkbookView = null;
                        // Any cell edit still in progress is discarded before the view leaves the
                        // control.
                        workbookView.CancelEdit();
                        Controls.Remove(workbookView);
                        workbookView.Dispose();
                    }
                    finally
                    {
                        workbookView = null;
                    }
                }
            }
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool visible = false;

            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms != null)
            {
                // The menu's screen location is turned into view client coordinates to find the
                // range under it; when no range is found, the menu is cancelled.
                Point l = workbookView.PointToClient(cms.Bounds.Location);
                IRange r = workbookView.LocationToRange(l);

                if (r != null)
                {
                    // A range of one row across several columns counts as a row header, and one
                    // column across several rows counts as a column header; a single cell is
                    // neither.
                    bool row = r.RowCount == 1 && r.ColumnCount > 1;
                    bool col = r.ColumnCount == 1 && r.RowCount > 1;
                    SetVisibleContextMenuItems(row, col);
                    visible = true;
                }
            }

            if (!visible)
            {
                e.Cancel = true;
            }
        }

        private void InitContextMenuItems()
        {
            contextMenuItems = new Dictionary<string, ToolStripItem>();

            // Only ToolStripMenuItem entries are kept, so separators are skipped, and a later item
            // with a duplicate name overwrites an earlier one.
            foreach (ToolStripItem t in workbookView.ContextMenuStrip.Items.OfType<ToolStripItem>())
            {
                if (t is ToolStripMenuItem)
                {
                    contextMenuItems[t.Name] = t;
                }
            }

            // Each new view has its own strip, so this subscribes once per view.
            workbookView.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
        }

        private void SetVisibleContextMenuItems(bool sourceIsRowHeader, bool sourceIsColumnHeader)
        {
            // This check detects context menu offering is for the entire row or column of header
            // rather than (e.g.) a single cell. Such a scenario use to insert an entire row or column.
            bool visible = !IsEntireVisibleRange(workbookView.RangeSelection);

            // This "Visibility By Category" will block editing of row/col column headers as expected...
            // When the icon letters are presented, or the data column headers like "Holing". It does not
            // limit sheets that should NOT allow inserting entire rows or columns.
            if (visible && CurrentScenario != null)
            {
                // Example: with a category set, a right-click on a column header whose column
                // crosses the viewable range, or on a row header whose row crosses the title
                // range, disables insert and delete.
                if (Category != null)
                {
                    var info = WorkbookInfo.GetDefaultSheetInfo((Category)Category);
                    var viewableRange = info.GetViewableRange(CurrentScenario.ScheduleDefinition.Workbook);
                    var titleRange = viewableRange.Worksheet.Cells[info.TitleRange];
                    bool columnSelectionInView = workbookView.RangeSelection.Intersect(viewableRange) != null && sourceIsColumnHeader;
                    bool rowSelectionInTitle = workbookView.RangeSelection.Intersect(titleRange) != null && sourceIsRowHeader;
                    visible = !columnSelectionInView && !rowSelectionInTitle;
                }
            }

            // Only the insert and delete items are affected, and a name missing from the map is
            // skipped.
            if (contextMenuItems.ContainsKey("insertCellsMenuItem"))
            {
                contextMenuItems["insertCellsMenuItem"].Enabled = visible;
            }

            if (contextMenuItems.ContainsKey("deleteCellsMenuItem"))
            {
                contextMenuItems["deleteCellsMenuItem"].Enabled = visible;
            }
        }

        /// <summary>
        /// Only the dimensions are compared, not the position: a 20×5 selection matches 20×5 bounds
        /// wherever it sits on the sheet.
        /// </summary>
        private bool IsEntireVisibleRange(IRange r)
        {
            bool isEntire = false;
            IRange b = null;
            if (Category != null)
            {
                var info = WorkbookInfo.GetDefaultSheetInfo((Category)Category);
                // With a category, the bounds are its viewable range grown to maximal extents;
                // without one, they are all cells of the active sheet.
                b = info.GetViewableRange(CurrentSchedule.Workbook).GrowRangeToMaxExtents();
            }
            else
            {
                b = workbookView.ActiveWorksheet.Cells;
            }
            if (r.RowCount == b.RowCount && r.ColumnCount == b.ColumnCount)
            {
                isEntire = true;
            }
            return isEntire;
        }

        protected override void OnConnectScenarioReference()
        {
            // The toolbar is given the same scenario reference as this control.
            spreadsheetToolbar1.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            using (MSLog.Block("OnConnectScenario on {0}", Name))
            {
                if (Visible && workbookView == null && CurrentScenario != null)
                {
                    CreateWorkbookView();
                }
            }
        }

        /// <summary>
        /// The view is disposed on disconnect, so no view remains bound to the previous scenario's
        /// workbook.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            using (MSLog.Block("OnDisconnectScenario on {0}", Name))
            {
                DisposeWorkbookView();
            }
        }


        //Filters active visibility by category - this must be unique per visible sheet!
        public Category? Category
        {
            get
            {
                return _Category;
            }
            set
            {
                // Setting the same value again still refreshes the view.
                using (MSLog.Block("Category_set on {0}", Name))
                {
                    if (value != null)
                    {
                        _Category = value;
                        RefreshViewForCategory();
                    }
                }
            }
        }

        /// <summary>
        /// This function uses the _Category type to define 
        /// required display range.
        /// </summary>
        public void RefreshViewForCategory()
        {
            using (MSLog.Block("RefreshViewForCategory on {0}", Name))
            {
                // With no category yet, this does nothing.
                if (_Category != null)
                {
                    InitViewForCategory((Category)_Category);
                }
            }
        }

        public void EndEdit()
        {
            // Commits any cell edit in progress; does nothing when no view exists.
            if (workbookView != null)
            {
                workbookView.EndEdit();
            }
        }

        private void InitViewForCategory(Category c)
        {
            using (MSLog.Block("InitViewForCategory on {0}", Name))
            {
                // Without a view or a scenario this does nothing; CreateWorkbookView calls
                // RefreshViewForCategory later, so the work happens once both are present.
                if (workbookView != null && CurrentScenario != null)
                {
                    var info = WorkbookInfo.GetDefaultSheetInfo(c);
                    var range = info.GetViewableRange(CurrentScenario.ScheduleDefinition.Workbook);
                    // Setting ViewRange updates the display before settings are copied from the
                    // workbook into the scenario.
                    ViewRange = range.GrowRangeToMaxExtents();

                    // Transfer advanced settings current scenario that are possibly reset by
                    // how the worksheet has defined ranges displayed within a visible spreadsheet
                    WorkbookSync.TransferAdvancedSettings(
                        CurrentScenario,
                        WorkbookSync.Source.Workbook,
                        c);
                }
            }
        }

        public IRange ViewRange
        {
            get
            {
                return viewRange;
            }
            // The value is stored even when no view exists, and CreateWorkbookView applies it
            // through ResetViewRange.
            set
            {
                using (MSLog.Block("ViewRange_set on {0}", Name))
                {
                    viewRange = value;
                    ResetViewRange();
                }
            }
        }

        private void ResetViewRange()
        {
            using (MSLog.Block("ResetViewRange on {0}", Name))
            {
                if (workbookView != null)
                {
                    if (viewRange != null)
                    {
                        // The address is absolute and external, so it names the workbook and
                        // sheet, in a form like [Workbook]Sheet!$A$1:$F$40, and the view can show
                        // that range whichever workbook was active before.
                        workbookView.DisplayReference = viewRange.GetAddress(true, true, ReferenceStyle.A1, true, null);
                        workbookView.ActiveWorkbookSet = viewRange.WorkbookSet;
                        workbookView.ActiveWorkbook = viewRange.Worksheet.Workbook;
                        // Sheet tabs are hidden, so the user cannot move to another sheet through
                        // the tabs.
                        workbookView.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;
                        if (!(workbookView.ActiveCommandManager is MineSchedCommandManager))
                        {
                            var cmd = new MineSchedCommandManager(workbookView.ActiveWorkbookSet);
                        }

                        var ws = workbookView.ActiveWorksheet;
                    }
                    else
                    {
                        workbookView.DisplayReference = "";
                    }
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Reads as read-only when no view exists; the setter has no effect then, and a
                // view created later does not get the earlier value.
                return workbookView == null || !workbookView.AllowEditCommands;
            }
            set
            {
                if (workbookView != null)
                {
                    workbookView.AllowEditCommands = !value;
                }
            }
        }

        /// <summary>
        /// Raised only for changes that intersect ViewRange or the active worksheet's Range.
        /// </summary>
        public event RangeChangedEventHandler RangeChanged;

        private void workbookView_RangeChanged(object sender, SpreadsheetGear.Windows.Forms.RangeChangedEventArgs e)
        {
            if (InViewableRange(e.Range))
            {
                // While the scenario is updating, settings are not copied from the workbook, but
                // the event is still raised.
                if (_Category != null && !CurrentScenario.IsUpdating)
                {
                    WorkbookSync.TransferAdvancedSettings(CurrentScenario, WorkbookSync.Source.Workbook, (Category)_Category);
                }

                RaiseRangeChanged(e);
            }
        }

        private bool InViewableRange(IRange r)
        {
            // False when no view exists; otherwise true when the range meets ViewRange or the
            // active worksheet's Range.
            return workbookView != null && ((ViewRange != null && r.Intersect(ViewRange) != null) || (workbookView.ActiveWorksheet != null && r.Intersect(workbookView.ActiveWorksheet.Range) != null));
        }

        private void RaiseRangeChanged(RangeChangedEventArgs e)
        {
            if (RangeChanged != null)
            {
                RangeChanged(this, e);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MineSchedSpreadsheet));
            this.workbookView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.spreadsheetToolbar1 = new MineSched.UI.Spreadsheet.SpreadsheetToolbar();
            this.panel2 = new SpreadsheetGear.Windows.Forms.FormulaBar();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // workbookView
            // 
            this.workbookView.AllowRangeExplorer = false;
            this.workbookView.AllowShapeExplorer = false;
            this.workbookView.AllowWorkbookDesigner = false;
            this.workbookView.AllowWorkbookExplorer = false;
            resources.ApplyResources(this.workbookView, "workbookView");
            this.workbookView.Name = "workbookView";
            this.workbookView.WorkbookSetState = resources.GetString("workbookView.WorkbookSetState");
            this.workbookView.RangeChanged += new SpreadsheetGear.Windows.Forms.RangeChangedEventHandler(this.workbookView_RangeChanged);
            // 
            // spreadsheetToolbar1
            // 
            resources.ApplyResources(this.spreadsheetToolbar1, "spreadsheetToolbar1");
            this.spreadsheetToolbar1.Name = "spreadsheetToolbar1";
            this.spreadsheetToolbar1.Title = "";
            this.spreadsheetToolbar1.WorkbookView = this.workbookView;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.TabStop = false;
            // 
            // MineSchedSpreadsheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.workbookView);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.spreadsheetToolbar1);
            this.DoubleBuffered = true;
            this.Name = "MineSchedSpreadsheet";
            this.helpProviderComponent.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Replaced by each CreateWorkbookView and null while no view exists.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.WorkbookView workbookView;
        private MineSched.UI.Spreadsheet.SpreadsheetToolbar spreadsheetToolbar1;
        /// <summary>
        /// Formula bar shown with the view.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.FormulaBar panel2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // The components container holds the designer's non-control components; child controls
            // such as the view are disposed by the base Control disposal.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
