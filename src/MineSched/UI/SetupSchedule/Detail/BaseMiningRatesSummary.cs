/*
 * Shows the rate rules of the current scenario in an editable grid, with Insert and Delete
 * buttons, and shows a read-only spreadsheet in place of the grid when advanced mode is on.
 * Subclasses supply the rule list through InitRateRules, new rows through CreateDataRow, the
 * location source and the advanced settings category; the base versions throw.
 * OnConnectScenarioReference gives the spreadsheet its category and scenario.
 * OnDeferredAfterInitialized then builds the list, stores it in intendedDataSource, binds it,
 * wires the editors and sizes the columns. Advanced-mode changes and disconnection pass through
 * UpdateDataSources, which binds either that list or the bare MiningRateRule type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using MineSched.Model;
using MineSched.UI.DX.Grids;
using MineSched.Util.Localization;
using DevExpress.XtraGrid.Columns;
using static MineSched.Model.AdvancedSettings;
using MineSched.UI.DX;
using MineSched.Model.Activities;
using MineSched.Logic.Parameters;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>
    /// A base class for describing rates in the System Settings tab.
    /// </summary>
    public class BaseMiningRatesSummary : CanvasAwareControl, ICustomDataRowFactory
    {
        /// <summary>
        /// The rule list the grid edits, assigned by the subclass in InitRateRules. The Add and
        /// Remove handlers change it directly, and its ItemAdded notifications drive row selection.
        /// It is null until OnDeferredAfterInitialized has run.
        /// </summary>
        protected FixedBindingList<MiningRateRule> rateRules;

        /// <summary>
        /// What the binding source should show when advanced mode is off: rateRules while connected
        /// and typeof(MiningRateRule) after disconnection. Advanced mode binds only the type, so
        /// this field holds the list that UpdateDataSources restores.
        /// </summary>
        private object intendedDataSource;

        #region Construction, destruction

        #region Constructor

        /// <summary>
        /// Sets the column and editor defaults that do not depend on a scenario; all binding to
        /// scenario data waits for OnDeferredAfterInitialized.
        /// </summary>
        public BaseMiningRatesSummary()
        {
            // Must run first, because every following line uses columns and editors that it
            // creates.
            InitializeComponent();

            // Disable the Activity column by default (it's only relevant for certain set-ups).
            this.ShowActivityColumn = false;
            // Read by gridView1_CustomRowCellEditForEditing each time a Value cell opens for
            // editing, so a change takes effect on the next edit without rebinding.
            this.IsOnlyNumericValueAllowed = false;

            // Buttons[1] is the second editor button, the one defined second in
            // InitializeComponent; reordering those buttons moves this tooltip.
            DateEventEdit.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Properties.Resources.DateEventEdit_ButtonEdit_Tooltip));

            // Sort numerically based on the user-editable order of the miners or resources, rather
            // than by alphabetical order.                              
            GridView.CustomColumnSort += (s, e) => GridHelper.OptionalNumericSortCallback(s, e, colUserOrder);
            // Custom sort mode is needed for the CustomColumnSort handler above to be called for
            // colUserOrder.
            colUserOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Virtual so each subclass can give its own heading; OnLoad copies it to the list caption.
        /// </summary>
        public virtual string ControlTitle
        {
            get { return Localizer.Format(() => Properties.Resources.DevelopmentPanel_BaseMiningRatesSummary_Caption); }           
        }

        /// <summary>
        /// OnLoad applies this to the location column header, replacing the caption loaded from
        /// resources.
        /// </summary>
        public virtual string LocationsColumnCaption
        {
            get { return Localizer.Format(() => Properties.Resources.Locations_Column_Caption); }
        }

        /// <summary>
        /// The caption in the Editable list
        /// </summary>
        public string Caption
        {
            // Passes through to the list controls; OnLoad overwrites it with ControlTitle, so a
            // value set before load does not survive.
            get { return commonListControls1.Caption; }
            set { commonListControls1.Caption = value; }
        }

        /// <summary>
        /// The attribute affects only designer serialization; the constructor still sets the value
        /// explicitly.
        /// </summary>
        [DefaultValue(false)]
        public bool IsOnlyNumericValueAllowed
        {
            get;
            set;
        }

        /// <summary>
        /// True to display the Activity column.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowActivityColumn
        {
            // Reads the column's own visibility, so it also reports changes made to colActivity
            // directly.
            get { return this.colActivity.Visible; }

            set
            {
                this.colActivity.Visible = value;                

                // Switching the column off only hides it; the pinning and column order set below
                // are left as they were.
                if (value == true)
                {
                    // BeginUpdate/EndUpdate batch the pinning and reordering into one repaint.
                    GridView.BeginUpdate();

                    // Pins Active and Activity and unpins both wildcard columns, so the left block
                    // holds exactly those two. The resulting order is Active, Activity, Location,
                    // Resource, Parameter, Value, Date or event, Lag, Comments, with Length
                    // hidden.
                    this.colActivity.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                    this.colActive.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;

                    this.colLocationWildcard.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.None;
                    this.colResourceWildcard.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.None;

                    this.colActive.VisibleIndex = 0;
                    this.colActivity.VisibleIndex = 1;
                    this.colLocationWildcard.VisibleIndex = 2;
                    this.colResourceWildcard.VisibleIndex = 3;
                    // VisibleIndex -1 hides the length column whenever the Activity column is
                    // shown.
                    this.colLength.VisibleIndex = -1;
                    this.colParameter.VisibleIndex = 4;
                    this.colValue.VisibleIndex = 5;
                    this.colDateOrEvent.VisibleIndex = 6;
                    this.colDateOrEventLag.VisibleIndex = 7;
                    this.colComments.VisibleIndex = 8;

                    GridView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Expose grid view locally so that derived classes can modify it.
        /// </summary>
        internal DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.gridView1; }
        }

        /// <summary>
        /// Expose list contorl for any derived classes.
        /// </summary>
        internal CommonListControls CommonListControls
        {
            get { return this.commonListControls1; }
        }

        #endregion

        #region Init

        /// <summary>
        /// This list must be implemented to initialize some field with the rate rule of particular type(MiningRateRule, MiningRateEffect, ProductionClosureRule or ResourceAvailabilityRule).
        /// </summary>
        protected virtual void InitRateRules()
        {
            // Throws instead of being abstract so the designer can still instantiate the base
            // control.
            throw new NotImplementedException("All sub classes must override this method.");
        }

        #endregion

        #region ICustomDataRowFactory Members

        /// <summary>
        /// Called by the grid through DataRowFactory for new rows and by
        /// CommonListControls1_ActionAdd; both uses expect a MiningRateRule.
        /// </summary>
        public virtual object CreateDataRow()
        {
            throw new NotImplementedException("All sub classes must override CreateDataRow().");
        }

        #endregion

        /// <summary>
        /// The columns fixed to the left of the grid.
        /// </summary>
        protected virtual DevExpress.XtraGrid.Columns.GridColumn[] FixedColumns
        {
            // A new array is built on every read, so a caller that changes it does not affect
            // later reads.
            get
            {
                // Subclasses can pin different columns; OnDeferredAfterInitialized applies this
                // list after best-fit.
                return new DevExpress.XtraGrid.Columns.GridColumn[] 
                {
                    this.colActive, this.colLocationWildcard                    
                };
            } 
        }

        #region Public Properties

        /// <summary>
        /// Expose locally to allow same semantics as main system settings views.
        /// </summary>
        public IBindingList BindingList
        {
            // Returns the same rateRules instance, so it is null until InitRateRules has run.
            get { return this.rateRules; }
        }

        /// <summary>
        /// Key under which details control layout must be stored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string GridLayoutKey
        {
            // The base getter throws, so a subclass that does not override it fails only when the
            // key is read.
            get
            {
                throw new NotImplementedException("All sub classes must override this method.");
            }
        }

        /// <summary>
        /// Gets the source of both rows and controls of the location mask.
        /// </summary>
        protected virtual INamedObject[] LocationWildcardSource
        {
            // Read only through the location editor's fetcher, so a missing override surfaces when
            // that editor requests its source, not during initialization.
            get { throw new NotImplementedException("All sub classes must override this property."); }
        }

        /// <summary>
        /// Advanced Settings category associated with this control.
        /// </summary>
        protected virtual Category? AdvancedSettingsCategory
        {
            // Read on scenario connection and in OnDeferredAfterInitialized; the result goes to
            // the spreadsheet and the advanced mode controller.
            get { throw new NotImplementedException("All sub classes must override this property."); }
        }

        #endregion

        #region Private  properties

        /// <summary>Gets the current rule.</summary>
        MiningRateRule CurrentMiningRateRule
        {
            get
            {
                // Returns null when no row is focused or the focused row is not a MiningRateRule.
                return gridView1.GetRow(gridView1.FocusedRowHandle) as MiningRateRule;
            }
        }

        #endregion

        /// <summary>
        /// Overriden to set the captions at load time.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The captions are set after base.OnLoad, so they replace the empty caption from
            // InitializeComponent and any value given earlier through Caption.
            base.OnLoad(e);

            // Set title
            commonListControls1.Caption = this.ControlTitle;
            colLocationWildcard.Caption = this.LocationsColumnCaption;
        }

        /// <summary>
        /// For refresh grid in this class and other derived classes.
        /// </summary>
        internal void RefreshGrid()
        {
            // Commits any value still in an open editor before the bindings are reset, so an
            // in-progress edit is not lost.
            gridView1.PostEditor();
            // Passing false tells bound controls to re-read the items only; the list's schema is
            // treated as unchanged.
            miningRateRuleBindingSource.ResetBindings(false);
            // Makes the grid re-read its rows after the binding source reset, so the rows shown
            // match the list.
            gridView1.RefreshData();
        }

        protected override void OnConnectScenarioReference()
        {
            // The category must be set before the scenario reference so the spreadsheet knows
            // which settings to show when it attaches.
            mineSchedSpreadsheet1.Category = AdvancedSettingsCategory;            
            mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// Layout stays suspended while the grid is rebound and its columns are resized, then
        /// ResumeLayout(true) lays out once at the end.
        /// </summary>
        protected override void OnDeferredAfterInitialized()
        {
            SuspendLayout();

            // Gives the spreadsheet and the controller the subclass category, replacing the
            // designer default of ProductionRates on the controller.
            mineSchedSpreadsheet1.Category = AdvancedSettingsCategory;
            advancedModeController1.Category = AdvancedSettingsCategory;

            // InitRateRules must run before rateRules is used below; the base implementation
            // throws, so every subclass has to assign rateRules here.
            InitRateRules();

            // The grid asks this control for new rows, which routes new-row creation through
            // CreateDataRow and so through the subclass.
            gridView1.DataRowFactory = this;
            // Recorded so UpdateDataSources can bind the live list again after advanced mode is
            // turned off.
            intendedDataSource = rateRules;
            // Selecting the added row relies on this handler, so a rule added through ActionAdd
            // becomes the only focused and selected row.
            AddVisibleScenarioListChanged(rateRules, MiningRateRules_ListChanged);

            // The fetchers are lambdas, so the resource and location lists are read when an editor
            // asks for them and reflect later schedule changes without rebinding.
            ResourceWildcardEdit.DataSourceFetcher = () => AvailableResources;
            LocationsWildcardEdit.DataSourceFetcher = () => LocationWildcardSource;

            // UpdateDataSources reads intendedDataSource, so it must follow the assignment above
            // or the grid would stay bound to the bare type.
            UpdateActivityDataSources();
            UpdateDataSources();
            // Runs after binding so the page shown, grid or spreadsheet, matches the current mode.
            advancedModeController1.UpdateActiveTab();

            // Best-fit measures at most 200 rows so large rule lists do not stall layout; rows
            // beyond that can be clipped.
            GridView.BestFitMaxRowCount = 200;
            GridView.BestFitColumns();
            // Pinning is applied after best-fit, so the widths are measured before the columns are
            // fixed.
            foreach (GridColumn column in FixedColumns)
            {
                column.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            }
            // Keeps the location column at least 120 pixels wide after best-fit, which may shrink
            // it when the visible wildcards are short, and lets the user narrow it no further than
            // 60.
            colLocationWildcard.Width = Math.Max(colLocationWildcard.Width, 120);
            colLocationWildcard.MinWidth = 60;

            // Passing true performs the layout deferred by SuspendLayout at the start.
            ResumeLayout(true);
        }

        /// <summary>
        /// Rebuilds the Activity lookup from the current schedule; it is called on initialization
        /// and again on each workflow change.
        /// </summary>
        void UpdateActivityDataSources()
        {
            // Setup activities are excluded, so rules can never target them through this lookup.
            repositoryItemActivityLookUpEdit.DataSource = CurrentSchedule.ActivitySetup.Activities.Where(a => a.Type != ActivityType.Setup).ToArray();
        }

        /// <summary>
        /// By default offers every mining resource of the current schedule as a new array built on
        /// each read, so the editor sees the current set each time it fetches.
        /// </summary>
        protected virtual Resource[] AvailableResources
        {
            // Subclasses may narrow or widen the resources offered in the resource wildcard
            // editor.
            get { return CurrentSchedule.MiningResources.Cast<Resource>().ToArray(); }
        }

        /// <summary>
        /// Releases the scenario's data from the grid and editors while keeping their columns valid
        /// for the next connection.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            // Pointing the binding source at the MiningRateRule type rather than null keeps the
            // grid's columns bound to the rule schema while no scenario list is attached, so the
            // designer-defined columns stay valid.
            intendedDataSource = typeof(MiningRateRule);
            // disconnecting forces UpdateDataSources to bind the type, ignoring advanced mode and
            // the intended list.
            UpdateDataSources(disconnecting: true);
            // Binding the lookup to the Activity type clears the scenario's activities while
            // keeping the lookup's columns valid.
            repositoryItemActivityLookUpEdit.DataSource = typeof(Activity);
            // The location fetcher is not cleared here; OnDeferredAfterInitialized reassigns both
            // fetchers on the next connection.
            ResourceWildcardEdit.DataSourceFetcher = null;
        }

        #region Non-public methods

        /// <summary>
        /// Example: advanced mode on gives the type; advanced mode off while connected gives
        /// rateRules; advanced mode off with intendedDataSource still null, before initialization,
        /// gives the type through the null fallback.
        /// </summary>
        void UpdateDataSources(bool disconnecting = false)
        {
            // In advanced mode the grid tab is replaced by the read-only spreadsheet, so the grid
            // is bound only to the MiningRateRule type and edits go nowhere while advanced mode is
            // on. When the mode is switched off, OnAdvancedSettingsChanged calls this again and
            // rebinds the live list.
            if (advancedModeController1.IsInAdvancedMode || disconnecting)
                miningRateRuleBindingSource.DataSource = typeof(MiningRateRule);
            else
                miningRateRuleBindingSource.DataSource = intendedDataSource ?? typeof(MiningRateRule);
        }

        /// <summary>
        /// A workflow change can alter the schedule's activities, so only the Activity lookup is
        /// rebuilt.
        /// </summary>
        protected override void OnWorkflowChanged()
        {
            UpdateActivityDataSources();
        }

        /// <summary>
        /// Rebinds first and then switches tabs, so the page that becomes visible is already bound
        /// for the new mode.
        /// </summary>
        protected override void OnAdvancedSettingsChanged()
        {
            UpdateDataSources();
            advancedModeController1.UpdateActiveTab();
        }

        /// <summary>
        /// Adding to rateRules raises ItemAdded, which MiningRateRules_ListChanged uses to focus
        /// and select the new row.
        /// </summary>
        protected void CommonListControls1_ActionAdd(object sender, EventArgs e)
        {
            // The as-cast yields null if a subclass's CreateDataRow returns something other than a
            // MiningRateRule, and that null is added to the list.
            rateRules.Add(CreateDataRow() as MiningRateRule);
        }

        /// <summary>
        /// Defines the list of parameter used in ComboBox
        /// Override it for description custom parameter
        /// </summary>
        /// <returns></returns>
        protected virtual IEnumerable<string> GetParametersList()
        {
            // The leading empty string gives the user a blank choice to clear the parameter.
            return new string[] { string.Empty }.Concat(ParametersManager.MiningRateRuleParametersList);
        }

        /// <summary>
        /// Fills the Parameter drop-down just before it opens.
        /// </summary>
        void ItemComboBoxParameters_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sender is the in-place editor, not the repository item, so only that editor's
            // item list is replaced.
            DevExpress.XtraEditors.ComboBoxEdit comboEdit = sender as DevExpress.XtraEditors.ComboBoxEdit;
            if (comboEdit != null)
            {
                // The list is rebuilt on every popup so an override of GetParametersList that
                // depends on current state is always reflected.
                comboEdit.Properties.Items.Clear();
                comboEdit.Properties.Items.AddRange(GetParametersList().ToArray());
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// RowUpdated fires once a row's edits are committed, not on each cell keystroke.
        /// </summary>
        void GridView1_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            // Raises a reset on the bound list after each committed row edit so other views bound
            // to rateRules see the change.
            rateRules.ResetBindings();
        }

        /// <summary>
        /// Supplies the date or event editor with the scenario and the candidate locations for the
        /// focused rule before it builds an event.
        /// </summary>
        void DateEventEdit_BuildingEvent(object sender, MineSched.UI.DX.Editors.BuildingEventEventArgs e)
        {
            // With no focused rule there is no location wildcard to filter by, so building an
            // event is cancelled.
            if (CurrentMiningRateRule != null)
            {
                e.Scenario = CurrentScenario;
                e.LocationFilter = CurrentMiningRateRule.LocationWildcard;
                // Only material holders matching the rule's location wildcard are offered as event
                // locations.
                e.Locations = CurrentScenario.ScheduleDefinition.MaterialHolders.Filter(e.LocationFilter).OfType<INamedObject>();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Subscribed through AddVisibleScenarioListChanged in OnDeferredAfterInitialized; only
        /// additions are handled, and every other change type is ignored.
        /// </summary>
        void MiningRateRules_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Clearing first matters because the grid allows multi-select; otherwise earlier
                // selected rows would stay selected next to the new one.
                GridView.ClearSelection();
                // e.NewIndex is a list index used as a row handle; this matches only while the
                // grid is not sorted or grouped differently from the list.
                GridView.FocusedRowHandle = e.NewIndex;
                GridView.SelectRow(GridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Removes every selected rule, then moves focus to the row GridHelper chose as the next to
        /// select.
        /// </summary>
        private void CommonListControls1_ActionRemove(object sender, EventArgs e)
        {
            // With an empty list there is nothing selected to remove.
            if (rateRules.Any())
            {
                // The update block batches the removals, so the grid does not refresh once per
                // deleted rule.
                using (rateRules.UpdateBlock(true))
                {
                    // Only an initial value; GetSelectedListObjects writes the real row through
                    // ref.
                    int newSelectedRow = 0;
                    // newSelectedRow receives the row to focus once the selected rules are gone.
                    IEnumerable<MiningRateRule> objectsToRemove = GridHelper.GetSelectedListObjects<MiningRateRule>(gridView1, ref newSelectedRow);
                    foreach (MiningRateRule rule in objectsToRemove)
                    {
                        rateRules.Remove(rule);
                    }
                    // After everything is deleted there is no row to focus, so focus is left
                    // alone.
                    if (rateRules.Any())
                    {
                        // Refreshing the row before selecting it makes the grid repaint it with
                        // its current data.
                        GridView.FocusedRowHandle = newSelectedRow;
                        GridView.RefreshRow(newSelectedRow);
                        GridView.SelectRow(GridView.FocusedRowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the Activity drop-down from the column's current width each time it opens, so the
        /// drop-down follows column resizing.
        /// </summary>
        void repositoryItemActivityLookUpEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.LookUpEdit editor = sender as DevExpress.XtraEditors.LookUpEdit;
            if (editor != null)
            {
                // The 13-pixel reduction appears in all three sizes; keep them equal so the popup
                // matches the Activity column width.
                editor.Properties.PopupWidth = (colActivity.Width - 13);
                editor.Properties.PopupFormMinSize = new System.Drawing.Size(colActivity.Width - 13, 0);
                editor.Properties.PopupFormWidth = (colActivity.Width - 13);
            }
        }

        /// <summary>
        /// Chooses the editor only for in-cell editing; display still uses the column's own
        /// ColumnEdit, the numeric-mask item. Example: with IsOnlyNumericValueAllowed false, the
        /// plain text editor opens.
        /// </summary>
        void gridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == colValue)
            {
                // The Value column switches editors per row at edit time; with
                // IsOnlyNumericValueAllowed false, free text is accepted even though the designer
                // default editor is the numeric mask.
                e.RepositoryItem = IsOnlyNumericValueAllowed ? repositoryItemNumericEdit : repositoryItemTextEdit;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
        /// <summary>
        /// The grid's data source; UpdateDataSources switches its DataSource between the rule list
        /// and the MiningRateRule type.
        /// </summary>
        private System.Windows.Forms.BindingSource miningRateRuleBindingSource;
        /// <summary>
        /// Protected, as are several columns below, so subclasses can reorder, hide or pin them.
        /// </summary>
        protected DevExpress.XtraGrid.Columns.GridColumn colLocationWildcard;
        protected DevExpress.XtraGrid.Columns.GridColumn colValue;
        protected DevExpress.XtraGrid.Columns.GridColumn colDateOrEvent;
        protected DevExpress.XtraGrid.Columns.GridColumn colDateOrEventLag;
        protected DevExpress.XtraGrid.Columns.GridColumn colActive;
        protected DevExpress.XtraGrid.Columns.GridColumn colComments;
        protected DevExpress.XtraGrid.Columns.GridColumn colResourceWildcard;
        protected DevExpress.XtraGrid.Columns.GridColumn colParameter;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxParameters;
        private MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit ItemSpinEditLag;
        /// <summary>
        /// Its Insert and Delete buttons raise ActionAdd and ActionRemove, which change rateRules
        /// directly.
        /// </summary>
        protected MineSched.UI.DX.CommonListControls commonListControls1;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit LocationsWildcardEdit;
        protected MineSched.UI.DX.Editors.RepositoryItemWildcardEdit ResourceWildcardEdit;
        private MineSched.UI.DX.Editors.RepositoryItemDateEventEdit DateEventEdit;
        /// <summary>
        /// Holds the grid page and the spreadsheet page; advancedModeController1 chooses which one
        /// is active.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageGrid;
        private DevExpress.XtraTab.XtraTabPage tabPageSpreadsheet;
        /// <summary>
        /// Set read-only, so advanced settings are shown here but not edited.
        /// </summary>
        private MineSched.UI.Spreadsheet.MineSchedSpreadsheet mineSchedSpreadsheet1;
        private MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
        protected MineSched.UI.DX.AdvancedModeController advancedModeController1;
        protected DevExpress.XtraGrid.Columns.GridColumn colLength;
        /// <summary>
        /// Private and hidden by default; ShowActivityColumn controls both its visibility and its
        /// pinning.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colActivity;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemActivityLookUpEdit;
        /// <summary>
        /// Uses an edit mask loaded from resources and is shared by the Value and UserOrder
        /// columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNumericEdit;
        /// <summary>
        /// Uses custom sort mode so the constructor's CustomColumnSort handler can sort by the
        /// user-defined order.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colUserOrder;
        /// <summary>
        /// Has no mask; used for Value cells when non-numeric text is allowed.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; the base class then releases
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the columns, editors and tab pages. Until UpdateDataSources runs, the grid is
        /// bound to the MiningRateRule type. At view level it turns off user sorting, grouping,
        /// filtering and column moving, allows multi-select, and adds two row formats keyed on
        /// whether Active is true or false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMiningRatesSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.miningRateRuleBindingSource = new System.Windows.Forms.BindingSource();
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colLocationWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LocationsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ResourceWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colParameter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemComboBoxParameters = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemNumericEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDateOrEvent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateEventEdit = new MineSched.UI.DX.Editors.RepositoryItemDateEventEdit();
            this.colDateOrEventLag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemSpinEditLag = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
            this.colActivity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemActivityLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colUserOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedSpreadsheet1 = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            this.advancedModeController1 = new MineSched.UI.DX.AdvancedModeController();
            this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.miningRateRuleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResourceWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemSpinEditLag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemActivityLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageGrid.SuspendLayout();
            this.tabPageSpreadsheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowFilter = false;

            this.gridControl1.DataSource = this.miningRateRuleBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.ItemComboBoxParameters,
                this.ItemSpinEditLag,
                this.repositoryItemMemoExEdit1,
                this.LocationsWildcardEdit,
                this.ResourceWildcardEdit,
                this.DateEventEdit,
                this.repositoryItemActivityLookUpEdit,
                this.repositoryItemNumericEdit,
                this.repositoryItemTextEdit});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridView1});

            this.miningRateRuleBindingSource.DataSource = typeof(MineSched.Model.MiningRateRule);

            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor2")));
            this.gridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Empty.GradientMode")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.colActive,
                this.colLocationWildcard,
                this.colLength,
                this.colResourceWildcard,
                this.colParameter,
                this.colValue,
                this.colDateOrEvent,
                this.colDateOrEventLag,
                this.colActivity,
                this.colUserOrder,
                this.colComments});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.DisableMouseWheelInEditors = true;
            this.gridView1.DisableVisualUpdatesWithMultipleSelectionEditing = false;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
            styleFormatCondition2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            this.gridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
                styleFormatCondition1,
                styleFormatCondition2});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Images = this.imageListHeaderIcons;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView1.IndicatorWidth = 32;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEditForEditing);
            this.gridView1.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.GridView1_RowUpdated);

            resources.ApplyResources(this.colLocationWildcard, "colLocationWildcard");
            this.colLocationWildcard.ColumnEdit = this.LocationsWildcardEdit;
            this.colLocationWildcard.FieldName = "LocationWildcard";
            this.colLocationWildcard.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLocationWildcard.Name = "colLocationWildcard";
            this.colLocationWildcard.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colLocationWildcard, true);

            this.LocationsWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.LocationsWildcardEdit, "LocationsWildcardEdit");
            this.LocationsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LocationsWildcardEdit.Buttons")))),
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LocationsWildcardEdit.Name = "LocationsWildcardEdit";
            this.LocationsWildcardEdit.ShowWildcardNothing = false;

            resources.ApplyResources(this.colLength, "colLength");
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";

            resources.ApplyResources(this.colResourceWildcard, "colResourceWildcard");
            this.colResourceWildcard.ColumnEdit = this.ResourceWildcardEdit;
            this.colResourceWildcard.FieldName = "ResourceWildcard";
            this.colResourceWildcard.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colResourceWildcard.Name = "colResourceWildcard";
            this.colResourceWildcard.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;

            this.ResourceWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.ResourceWildcardEdit, "ResourceWildcardEdit");
            this.ResourceWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ResourceWildcardEdit.Buttons")))),
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ResourceWildcardEdit.Name = "ResourceWildcardEdit";

            resources.ApplyResources(this.colParameter, "colParameter");
            this.colParameter.ColumnEdit = this.ItemComboBoxParameters;
            this.colParameter.FieldName = "Parameter";
            this.colParameter.Name = "colParameter";

            resources.ApplyResources(this.ItemComboBoxParameters, "ItemComboBoxParameters");
            this.ItemComboBoxParameters.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ItemComboBoxParameters.Buttons"))))});
            this.ItemComboBoxParameters.Name = "ItemComboBoxParameters";
            this.ItemComboBoxParameters.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ItemComboBoxParameters_QueryPopUp);

            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.ColumnEdit = this.repositoryItemNumericEdit;
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colValue, true);

            this.repositoryItemNumericEdit.Mask.EditMask = resources.GetString("repositoryItemNumericEdit.Mask.EditMask");
            this.repositoryItemNumericEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemNumericEdit.Mask.MaskType")));
            this.repositoryItemNumericEdit.Name = "repositoryItemNumericEdit";

            resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
            this.colDateOrEvent.ColumnEdit = this.DateEventEdit;
            this.colDateOrEvent.FieldName = "DateOrEvent";
            this.colDateOrEvent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colDateOrEvent.Name = "colDateOrEvent";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEvent, true);

            resources.ApplyResources(this.DateEventEdit, "DateEventEdit");
            this.DateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons"))), resources.GetString("DateEventEdit.Buttons1"), ((int)(resources.GetObject("DateEventEdit.Buttons2"))), ((bool)(resources.GetObject("DateEventEdit.Buttons3"))), ((bool)(resources.GetObject("DateEventEdit.Buttons4"))), ((bool)(resources.GetObject("DateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("DateEventEdit.Buttons8"), resources.GetObject("DateEventEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons10"))), ((bool)(resources.GetObject("DateEventEdit.Buttons11")))),
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons12"))), resources.GetString("DateEventEdit.Buttons13"), ((int)(resources.GetObject("DateEventEdit.Buttons14"))), ((bool)(resources.GetObject("DateEventEdit.Buttons15"))), ((bool)(resources.GetObject("DateEventEdit.Buttons16"))), ((bool)(resources.GetObject("DateEventEdit.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("DateEventEdit.Buttons20"), resources.GetObject("DateEventEdit.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons22"))), ((bool)(resources.GetObject("DateEventEdit.Buttons23"))))});
            this.DateEventEdit.Mask.EditMask = resources.GetString("DateEventEdit.Mask.EditMask");
            this.DateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("DateEventEdit.Mask.MaskType")));
            this.DateEventEdit.Name = "DateEventEdit";
            this.DateEventEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEventEdit.BuildingEvent += new System.EventHandler<MineSched.UI.DX.Editors.BuildingEventEventArgs>(this.DateEventEdit_BuildingEvent);

            resources.ApplyResources(this.colDateOrEventLag, "colDateOrEventLag");
            this.colDateOrEventLag.ColumnEdit = this.ItemSpinEditLag;
            this.colDateOrEventLag.FieldName = "DateOrEventLag";
            this.colDateOrEventLag.Name = "colDateOrEventLag";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEventLag, true);

            resources.ApplyResources(this.ItemSpinEditLag, "ItemSpinEditLag");
            this.ItemSpinEditLag.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ItemSpinEditLag.Buttons"))), resources.GetString("ItemSpinEditLag.Buttons1"), ((int)(resources.GetObject("ItemSpinEditLag.Buttons2"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons3"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons4"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("ItemSpinEditLag.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("ItemSpinEditLag.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("ItemSpinEditLag.Buttons8"), resources.GetObject("ItemSpinEditLag.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ItemSpinEditLag.Buttons10"))), ((bool)(resources.GetObject("ItemSpinEditLag.Buttons11"))))});
            this.ItemSpinEditLag.MaxValue = new decimal(new int[] {
                2147483647,
                0,
                0,
                0});
            this.ItemSpinEditLag.Name = "ItemSpinEditLag";

            this.colActivity.ColumnEdit = this.repositoryItemActivityLookUpEdit;
            this.colActivity.FieldName = "Activity";
            this.colActivity.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colActivity.Name = "colActivity";
            this.colActivity.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colActivity.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colActivity.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colActivity, true);
            resources.ApplyResources(this.colActivity, "colActivity");

            resources.ApplyResources(this.repositoryItemActivityLookUpEdit, "repositoryItemActivityLookUpEdit");
            this.repositoryItemActivityLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemActivityLookUpEdit.Buttons"))))});
            this.repositoryItemActivityLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemActivityLookUpEdit.Columns"), resources.GetString("repositoryItemActivityLookUpEdit.Columns1"))});
            this.repositoryItemActivityLookUpEdit.DisplayMember = "Name";
            this.repositoryItemActivityLookUpEdit.Name = "repositoryItemActivityLookUpEdit";
            this.repositoryItemActivityLookUpEdit.ShowFooter = false;
            this.repositoryItemActivityLookUpEdit.ShowHeader = false;
            this.repositoryItemActivityLookUpEdit.ShowLines = false;
            this.repositoryItemActivityLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemActivityLookUpEdit_QueryPopUp);

            resources.ApplyResources(this.colUserOrder, "colUserOrder");
            this.colUserOrder.ColumnEdit = this.repositoryItemNumericEdit;
            this.colUserOrder.FieldName = "UserOrder";
            this.colUserOrder.MaxWidth = 70;
            this.colUserOrder.MinWidth = 70;
            this.colUserOrder.Name = "colUserOrder";
            this.colUserOrder.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colUserOrder.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colUserOrder.OptionsColumn.FixedWidth = true;

            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.ColumnEdit = this.repositoryItemMemoExEdit1;
            this.colComments.FieldName = "Comments";
            this.colComments.MinWidth = 90;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;

            resources.ApplyResources(this.repositoryItemMemoExEdit1, "repositoryItemMemoExEdit1");
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            this.repositoryItemMemoExEdit1.PopupFormSize = new System.Drawing.Size(300, 150);
            this.repositoryItemMemoExEdit1.ShowIcon = false;

            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            this.commonListControls1.ActionAdd += new System.EventHandler(this.CommonListControls1_ActionAdd);
            this.commonListControls1.ActionRemove += new System.EventHandler(this.CommonListControls1_ActionRemove);

            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");

            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";

            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageGrid;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.tabPageGrid,
                this.tabPageSpreadsheet});

            this.tabPageGrid.Controls.Add(this.gridControl1);
            this.tabPageGrid.Controls.Add(this.commonListControls1);
            this.tabPageGrid.Name = "tabPageGrid";
            resources.ApplyResources(this.tabPageGrid, "tabPageGrid");

            this.tabPageSpreadsheet.Controls.Add(this.mineSchedSpreadsheet1);
            this.tabPageSpreadsheet.Name = "tabPageSpreadsheet";
            resources.ApplyResources(this.tabPageSpreadsheet, "tabPageSpreadsheet");

            this.mineSchedSpreadsheet1.Category = null;
            resources.ApplyResources(this.mineSchedSpreadsheet1, "mineSchedSpreadsheet1");
            this.mineSchedSpreadsheet1.Name = "mineSchedSpreadsheet1";
            this.mineSchedSpreadsheet1.ReadOnly = true;
            this.mineSchedSpreadsheet1.Title = "";
            this.mineSchedSpreadsheet1.ViewRange = null;

            this.advancedModeController1.AdvancedPage = this.tabPageSpreadsheet;
            this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.ProductionRates;
            this.advancedModeController1.NormalControlBindingSource = null;
            this.advancedModeController1.NormalPage = this.tabPageGrid;
            this.advancedModeController1.ScenarioAwareControl = this;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "BaseMiningRatesSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.miningRateRuleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResourceWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemSpinEditLag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemActivityLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageGrid.ResumeLayout(false);
            this.tabPageSpreadsheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
