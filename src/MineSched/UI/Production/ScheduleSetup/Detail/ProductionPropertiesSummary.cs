/*
 * Shows a list of production property rules in an editable grid on one tab and in a read-only
 * spreadsheet on another, with an advanced-mode controller choosing which tab is active. The rules
 * reach the grid through a binding source: SetPropertiesList swaps the list in, OnConnectScenario
 * binds it again, and OnDisconnectScenario unbinds it. When a schema diagram is attached through
 * SetSchema, the objects selected in the diagram feed the filter-mode controller, which hides
 * rules whose location wildcard matches none of them. A selection synchronizer also maps rows to
 * diagram elements and back, and rows may drive the diagram only in the default mode. The location
 * editor and the parameter menu get their choices from the host through two events. The grid
 * layout, toolbar layout and filter state are saved as XML under a key built from the control's
 * Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.Logic.Parameters;
using MineSched.UI;
using MineSched.UI.Properties;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Spreadsheet;
using MineSched.Util.Localization;
using MineSched.UI.DX.Editors;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    [ToolboxItem(true)]
    public partial class ProductionPropertiesSummary : ScenarioAwareControl
    {
        /// <summary>
        /// Links grid rows and diagram elements through each rule's location wildcard, by
        /// overriding the two lookups of the base synchronizer.
        /// </summary>
        private class ProductionPropertiesSelectionSyncronizer : GridSchemaSelectionSyncronizer
        {
            public ProductionPropertiesSelectionSyncronizer(SchemaPanel schema, GridView grid) :
                base(schema, grid)
            {
            }

            /// <summary>
            /// Maps a diagram element to every grid row whose location wildcard accepts it. Null
            /// elements and elements that are not material holders map to no rows.
            /// </summary>
            protected override IList<int> FindGridRowsForSchemaElement(Diagram.IDiagramElement elem)
            {
                List<int> result = new List<int>();
                if (elem != null && elem.UserObject is IMaterialHolder)
                {
                    result.AddRange(GetMaterialHolderRows(elem.UserObject as IMaterialHolder));
                }

                return result;
            }

            protected override IEnumerable<Diagram.IDiagramElement> GetDiagramElementsForRowHandle(int row)
            {
                // The as-cast gives null for any row that is not a rule, and the else branch then
                // returns an empty array rather than null.
                ProductionPropertyRule prop = Grid.GetRow(row) as ProductionPropertyRule;
                if (prop != null)
                {
                    // One rule can map to several diagram elements, because its wildcard may match
                    // many holders.
                    return Schema.GetMaterialHolderElementsMatching(prop.LocationsWildcard);
                }
                else
                {
                    return new Diagram.IDiagramElement[0];
                }
            }

            /// <summary>
            /// Returns row handles in ascending order, one for each rule whose wildcard accepts the
            /// holder. For example, if rows 0 and 2 accept holder H and row 1 does not, the result
            /// is [0, 2].
            /// </summary>
            private IList<int> GetMaterialHolderRows(IMaterialHolder holder)
            {
                List<int> result = new List<int>();
                if (holder != null)
                {
                    // Scans row handles 0 to RowCount - 1, so only rows the view currently exposes
                    // are checked.
                    for (int i = 0; i < Grid.RowCount; i++)
                    {
                        ProductionPropertyRule prop = Grid.GetRow(i) as ProductionPropertyRule;
                        if (prop != null)
                        {
                            if (prop.LocationsWildcard.AcceptItem(holder))
                            {
                                result.Add(i);
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Null means no category was assigned, which switches OnConnectScenario to choosing the
        /// tab from data.
        /// </summary>
        private Nullable<AdvancedSettings.Category> _AdvancedSettingsCategory = null;

        /// <summary>
        /// The diagram given to the last SetSchema call that changed it. It is null until then.
        /// </summary>
        SchemaPanel _Schema;
        /// <summary>
        /// Set only when SetSchema attaches a non-null schema while auto filter mode is on.
        /// Otherwise it is null, which UpdateSelectionSyncSettings checks for.
        /// </summary>
        GridSchemaSelectionSyncronizer gridSchemaSync;

        public ProductionPropertiesSummary()
        {
            // Creates gridView1, commonListControls1 and the editors that the following lines use,
            // so it has to run first.
            InitializeComponent();

            // Must run before the property assignments below, since AllowAutoFilterMode writes
            // through to modeController.ShowCustomListControls.
            modeController = new ProductionPropertiesGridFilterModeController(gridView1, commonListControls1);
            // Subscribed so that each change of filter mode updates whether grid rows may drive
            // the diagram selection.
            modeController.FilterModeChanged += modeController_FilterModeChanged;

            // Each of these four setters acts only when the value differs from its backing field,
            // and those fields start false. Assigning true here is what actually shows the
            // date/event columns, the filter toolbar controls and the move buttons. modeController
            // must already exist, because the AllowAutoFilterMode setter uses it.
            ShowDateEventColumns = true;
            AllowAutoFilterMode = true;
            AllowListOrderButtons = true;
            AllowEmptyLocationSelection = true;
            ((DateEventEdit.Buttons[1])).SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.DateEventEdit_ButtonEdit_Tooltip));
        }

        /// <summary>
        /// Only stores the category. It takes effect at the next OnConnectScenario, which passes it
        /// to the spreadsheet and to the advanced-mode controller.
        /// </summary>
        internal void SetAdvancedSettingsCategory(AdvancedSettings.Category category)
        {
            this._AdvancedSettingsCategory = category;
        }

        /// <summary>
        /// The spreadsheet tab needs the same scenario reference as this control.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            this.mineSchedSpreadsheet1.ScenarioReference = this.ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // The location editor gets its choices through OnBuildingMaterialHoldersList, which
            // raises BuildingMaterialHoldersList. OnDisconnectScenario clears this again.
            this.LocationsWildcardEdit.DataSourceFetcher = this.OnBuildingMaterialHoldersList;

            // A null category overwrites the ProductionParameters value that the designer gives
            // the controller.
            this.mineSchedSpreadsheet1.Category = this._AdvancedSettingsCategory;
            this.advancedModeController1.Category = this._AdvancedSettingsCategory;
            // Without a category the advanced-mode controller has nothing to key on, so the tab is
            // picked from the data instead.
            if (!this._AdvancedSettingsCategory.HasValue)
            {
                // no category set, so 
                // use the older approach to select tab, based on source data
                XtraTabControlHelper.ChooseActivePage(this.xtraTabControl1, this.tabPageGrid, this.tabPageSpreadsheet, true);
            }

            // Rebinds on every connect, so a list given through SetPropertiesList before
            // connecting is the one shown.
            this.propertyRuleBindingSource.DataSource = this.propertiesList;

            this.UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // With the fetcher cleared, the editor cannot reach OnBuildingMaterialHoldersList
            // until the next connect.
            this.LocationsWildcardEdit.DataSourceFetcher = null;
            // Binding to the type rather than null keeps the grid's column schema while it shows
            // no rows.
            this.propertyRuleBindingSource.DataSource = typeof(ProductionPropertyRule);
        }

        protected override void OnAdvancedSettingsChanged()
        {
            this.UpdateView();
        }

        /// <summary>
        /// Called both on connect and whenever the advanced settings change.
        /// </summary>
        private void UpdateView()
        {
            // UpdateActiveTab is driven by the category, so it is skipped when none was set.
            if (this._AdvancedSettingsCategory.HasValue)
            {
                this.advancedModeController1.UpdateActiveTab();
            }
        }

        /// <summary>
        /// Writes one element under SettingsName with three children: the grid layout, the
        /// filter-mode state and the toolbar layout.
        /// </summary>
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // The element names written here must match those read in OnLoadSettings.
            settings.Set(new System.Xml.Linq.XElement(SettingsName,
                 new System.Xml.Linq.XElement("grid", this.gridView1.GetLayoutXML()),
                 new System.Xml.Linq.XElement("autofilter", this.modeController.SaveSettings()),
                 new System.Xml.Linq.XElement("commonListControls", this.commonListControls1.GetLayoutXML())
             ));
        }

        /// <summary>
        /// Needs the settings indexer to return an element for SettingsName, because its children
        /// are read without a null check.
        /// </summary>
        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            System.Xml.Linq.XElement setting = settings[this.SettingsName];
            // The toolbar layout is restored first, then the grid layout, then the filter mode.
            // The filter mode applies on top of the restored grid.
            this.commonListControls1.SetLayoutXML(setting.Element("commonListControls"));
            this.gridView1.SetLayoutXML(setting.Element("grid"));
            this.modeController.LoadSettings(setting.Element("autofilter"));
        }

        /// <summary>
        /// This property has no backing field. It reads and writes the location editor directly, so
        /// the getter shows whatever the editor holds.
        /// </summary>
        [DefaultValue(true)]
        [Description("Get/set whether the location wildcard in the parameters grid will contain the option to select the (empty) option.")]
        public bool AllowEmptyLocationSelection
        {
            get { return this.LocationsWildcardEdit.ShowWildcardNothing; }
            set { this.LocationsWildcardEdit.ShowWildcardNothing = value; }
        }

        #region Settings

        private string SettingsName
        {
            // The key includes the control's Name, so two instances with the same Name share one
            // saved layout.
            get { return "ProductionPropertiesSummary_" + this.Name; }
        }

        #endregion

        /// <summary>
        /// Starts as an empty list, so binding on connect before any SetPropertiesList call shows
        /// an empty grid. After SetPropertiesList, the grid edits the caller's list.
        /// </summary>
        private BindingList<ProductionPropertyRule> propertiesList = new BindingList<ProductionPropertyRule>();

        /// <summary>
        /// Replaces the bound list immediately, even if no scenario is connected yet.
        /// </summary>
        public void SetPropertiesList(BindingList<ProductionPropertyRule> properties)
        {
            this.propertiesList = properties;
            this.propertyRuleBindingSource.DataSource = this.propertiesList;
        }

        public ProductionPropertyRule CurrentProperty
        {
            get
            {
                // Returns null when the focused handle is not a data row, for example a new-item
                // or group row.
                return this.gridView1.GetRow(this.gridView1.FocusedRowHandle) as ProductionPropertyRule;
            }
        }

        /// <summary>
        /// Opens a menu of parameter names for the focused rule. If no rule is focused, nothing
        /// happens.
        /// </summary>
        private void PropertyButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var prop = this.CurrentProperty;
            if (prop != null)
            {
                ButtonEdit edit = sender as ButtonEdit;
                // The selected parameter name is written into the open cell editor, not straight
                // into the rule. It is committed like any typed value.
                var act = new Action<string>(t => edit.EditValue = t);
                var gridMenu = new ContextMenuGrid(act);
                // Host handlers fill the menu before it is shown.
                this.OnBuildingParametersList(gridMenu, prop);
                // Anchors the menu at the editor's bottom-right corner.
                var pos = new Point(edit.Width, edit.Height);
                var side = System.Windows.Forms.LeftRightAlignment.Left;

                gridMenu.Show(edit, pos, side);
            }
        }

        /// <summary>
        /// Gives the date/event editor the current scenario and the holders it may offer as event
        /// locations for the focused rule.
        /// </summary>
        private void DateEventEdit_BuildingEvent(object sender, BuildingEventEventArgs e)
        {
            if (this.CurrentProperty != null)
            {
                e.Scenario = this.CurrentScenario;
                e.LocationFilter = this.CurrentProperty.LocationsWildcard;
                // Only holders accepted by the rule's wildcard are offered as event locations.
                e.Locations = this.CurrentScenario.ScheduleDefinition.MaterialHolders
                    .Filter(e.LocationFilter).OfType<INamedObject>();
            }
            else
            {
                // Without a focused rule there is no location filter to build events from, so the
                // editor's event list is not built.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hooks the grid to a schema diagram so selection there filters the grid. Passing the same
        /// schema again does nothing. Passing null, or having auto filter mode off, drops the
        /// synchronizer and unsubscribes from the previous schema.
        /// </summary>
        public void SetSchema(SchemaPanel schema)
        {
            if (this._Schema != schema)
            {
                if (this.AllowAutoFilterMode && schema != null)
                {
                    // The handler reads _Schema, which is assigned further down. This is fine
                    // because the event only fires after this method returns.
                    schema.SelectedObjectChanged += SchemaSelectedObjectChangedHandler;
                    // The new synchronizer pairs this grid view with the new schema. Its
                    // row-selection flag is then set from the current filter mode.
                    this.gridSchemaSync = new ProductionPropertiesSelectionSyncronizer(schema, gridView1);
                    UpdateSelectionSyncSettings();
                }
                else
                {
                    gridSchemaSync = null;

                    if (this._Schema != null)
                    {
                        this._Schema.SelectedObjectChanged -= SchemaSelectedObjectChangedHandler;
                    }
                }

                // Stored in every branch, so the next call can tell whether the schema changed and
                // which one to unsubscribe from.
                this._Schema = schema;
            }
        }

        /// <summary>
        /// The flag is checked again because turning auto filter mode off does not unsubscribe from
        /// an attached schema.
        /// </summary>
        protected void SchemaSelectedObjectChangedHandler(object sender, EventArgs e)
        {
            if (this.AllowAutoFilterMode)
            {
                // Only named objects count for filtering. Any other diagram selection is ignored,
                // and an empty selection gives an empty array.
                this.modeController.FilteredObjects = this._Schema.SelectedObjects.OfType<INamedObject>().ToArray();
            }
        }

        private void modeController_FilterModeChanged(object sender, EventArgs e)
        {
            UpdateSelectionSyncSettings();
        }

        /// <summary>
        /// Runs after a synchronizer is created and on every filter-mode change, so
        /// AllowRowSelection always follows the current mode.
        /// </summary>
        private void UpdateSelectionSyncSettings()
        {
            if (gridSchemaSync != null)
            {
                // Clicking rows selects diagram elements only in the default filter mode. In the
                // filtered mode the grid follows the diagram and must not drive it back.
                gridSchemaSync.AllowRowSelection = (modeController.FilterMode == ProductionPropertiesGridFilterModeController.FilterType.Default);
            }
        }

        /// <summary>
        /// Passes straight through to the toolbar. The designer sets the caption to "Parameters".
        /// </summary>
        [Description("Sets the caption displayed in grid toolbar.")]
        public string ToolbarCaption
        {
            get { return this.commonListControls1.Caption; }
            set { this.commonListControls1.Caption = value; }
        }

        #region Date/event column management

        /// <summary>
        /// The two date/event columns are shown or hidden only through this property's setter.
        /// Setting their Visible flags anywhere else would leave this field out of step.
        /// </summary>
        private bool _ShowDateEventColumns;

        [Description("Determines whether date/event related columns should be shown.")]
        [DefaultValue(true)]
        public bool ShowDateEventColumns
        {
            get { return _ShowDateEventColumns; }
            set
            {
                if (_ShowDateEventColumns != value)
                {
                    _ShowDateEventColumns = value;
                    colDateOrEvent.Visible = _ShowDateEventColumns;
                    colDateOrEventLag.Visible = _ShowDateEventColumns;
                }
            }
        }

        #endregion

        #region AutoFilter management

        /// <summary>
        /// Created in the constructor rather than the designer. AllowAutoFilterMode, settings save
        /// and load, the schema handler and UpdateSelectionSyncSettings all dereference it.
        /// </summary>
        ProductionPropertiesGridFilterModeController modeController;

        private bool _AllowAutoFilterMode;

        /// <summary>
        /// Adds rule-specific visibility and new-row defaults to the generic filter controller. It
        /// is built with grouping allowed, starting in Default mode, with the DontShowInNewGroup
        /// button style.
        /// </summary>
        private class ProductionPropertiesGridFilterModeController : GridFilterModeController<ProductionPropertyRule>
        {
            public ProductionPropertiesGridFilterModeController(GridView gridView, CommonListControls listControls)
                : base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
            {
                // Do nothing
            }

            /// <summary>
            /// For example, with holders A and B selected, a rule whose wildcard accepts only B
            /// stays visible, and a rule accepting neither is hidden.
            /// </summary>
            protected override bool ShouldObjectBeVisible(ProductionPropertyRule r, IDictionary<object, bool> selectedObjects)
            {
                // A rule stays visible when at least one selected object matches its location
                // wildcard. With nothing selected, no rule matches.
                return selectedObjects.Keys.OfType<INamedObject>().AnyMatchFilter(r.LocationsWildcard);
            }

            /// <summary>
            /// For example, if holder P1 was selected first, the new rule's wildcard becomes a
            /// SpecificItemFilter that accepts P1 alone.
            /// </summary>
            protected override void InitNewFilterModeRow(ProductionPropertyRule rule)
            {
                // A row added while filtering starts out targeting the first selected holder, so
                // it stays visible under the current filter. If the first selection is not a
                // holder, the rule keeps its default wildcard.
                if (FilteredObjects.FirstOrDefault() is IMaterialHolder)
                {
                    var firstSelection = FilteredObjects.FirstOrDefault() as IMaterialHolder;
                    rule.LocationsWildcard = new SpecificItemFilter(firstSelection);
                }
            }
        }

        [Description("Determines whether auto filter mode, and the associated toolbar button, are enabled.")]
        [DefaultValue(true)]
        public bool AllowAutoFilterMode
        {
            get { return _AllowAutoFilterMode; }
            // Only the toolbar controls are switched here. A schema already attached through
            // SetSchema keeps its subscription, and its handler checks this flag again.
            set
            {
                if (_AllowAutoFilterMode != value)
                {
                    _AllowAutoFilterMode = value;
                    this.modeController.ShowCustomListControls = _AllowAutoFilterMode;
                }
            }
        }

        #endregion

        #region Allow List Order Buttons

        private bool _AllowListOrderButtons;

        [Description("Determines whether the move up/down buttons are available in the common list controls toolbar")]
        [DefaultValue(true)]
        public bool AllowListOrderButtons
        {
            get { return _AllowListOrderButtons; }
            set
            {
                if (_AllowListOrderButtons != value)
                {
                    _AllowListOrderButtons = value;
                    this.commonListControls1.ShowMoveUpButton = _AllowListOrderButtons;
                    this.commonListControls1.ShowMoveDownButton = _AllowListOrderButtons;
                }
            }
        }

        #endregion

        #region BuildingParametersList Event

        /// <summary>
        /// Raised each time the parameter button is clicked while a rule is focused. Handlers
        /// supply the column names and the parameters for each column.
        /// </summary>
        public event BuildingParametersListEventHandler BuildingParametersList;

        public delegate void BuildingParametersListEventHandler(object sender, BuildingParametersListEventArgs e);

        private void OnBuildingParametersList(ContextMenuGrid gridMenu, ProductionPropertyRule rule)
        {
            // With no subscriber the menu stays empty.
            if (this.BuildingParametersList != null)
            {
                // A new args object carries the focused rule, so handlers can build the list for
                // that rule.
                BuildingParametersListEventArgs e = new BuildingParametersListEventArgs(rule);
                this.BuildingParametersList(this, e);
                foreach (string columnName in e.ColumnNames)
                {
                    // Adds one submenu column per name the handler supplied, in the order the
                    // handler gave.
                    gridMenu.AddItemColumn(columnName, e.GetColumnParameters(columnName), true, e.IsColumnSorted(columnName));
                }
            }
        }

        #endregion

        #region BuildingMaterialHoldersList Event

        /// <summary>
        /// Raised on each fetch by the location editor, and a new result list is built for each
        /// call.
        /// </summary>
        public event BuildingMaterialHoldersListEventHandler BuildingMaterialHoldersList;

        /// <summary>
        /// Collects holders from handlers. AddMaterialHolders appends, so the results of several
        /// subscribers are joined, duplicates included.
        /// </summary>
        public class BuildingMaterialHoldersListEventArgs : EventArgs
        {
            private List<IMaterialHolder> _MaterialHolders;

            /// <summary>
            /// Handled starts false and holders start empty, so a handler that adds nothing yields
            /// no locations.
            /// </summary>
            public BuildingMaterialHoldersListEventArgs()
            {
                this._MaterialHolders = new List<IMaterialHolder>();
                this.Handled = false;
            }

            public IEnumerable<IMaterialHolder> MaterialHolders
            {
                get { return _MaterialHolders; }
            }

            /// <summary>
            /// List.AddRange throws ArgumentNullException when given a null sequence.
            /// </summary>
            public void AddMaterialHolders(IEnumerable<IMaterialHolder> holders)
            {
                this._MaterialHolders.AddRange(holders);
            }

            public bool Handled { get; set; }
        }

        public delegate void BuildingMaterialHoldersListEventHandler(object sender, BuildingMaterialHoldersListEventArgs e);

        /// <summary>
        /// Supplies the location editor's choices. With no subscriber it returns an empty list.
        /// Handled is not consulted here.
        /// </summary>
        private IEnumerable<IMaterialHolder> OnBuildingMaterialHoldersList()
        {
            var result = new List<IMaterialHolder>();

            if (this.BuildingMaterialHoldersList != null)
            {
                var e = new BuildingMaterialHoldersListEventArgs();
                // Invoke runs every subscriber in turn against the same args object before the
                // holders are copied out.
                this.BuildingMaterialHoldersList.Invoke(this, e);
                result.AddRange(e.MaterialHolders);
            }

            return result;
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Holds the components built with it: the binding source, the header image list, the
        /// advanced-mode controller and the natural-sorting modifier.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The container is disposed only when disposing is true. The base call runs in both cases.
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
        /// Builds two tab pages: the grid page holds the toolbar and the grid, and the spreadsheet
        /// page holds the read-only spreadsheet. The grid has seven columns, each bound by
        /// FieldName to a rule property. Two format conditions key on Active: rows where it is
        /// false are drawn gray on light gray. BeginInit/EndInit and SuspendLayout/ResumeLayout
        /// bracket the setup so that the settings apply together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionPropertiesSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx11 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx12 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition3 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition4 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx13 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.propertyRuleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colLocationsWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LocationsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colProperty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PropertyButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateOrEvent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateEventEdit = new MineSched.UI.DX.Editors.RepositoryItemDateEventEdit();
            this.colDateOrEventLag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CommentsMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedSpreadsheet1 = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            this.advancedModeController1 = new MineSched.UI.DX.AdvancedModeController(this.components);
            this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyRuleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentsMemoExEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageGrid.SuspendLayout();
            this.tabPageSpreadsheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            this.colActive.FieldName = "Active";
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colActive, false);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.propertyRuleBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.LocationsWildcardEdit,
            this.PropertyButtonEdit,
            this.DateEventEdit,
            this.CommentsMemoExEdit,
            this.repositoryItemSpinEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // propertyRuleBindingSource
            // 
            this.propertyRuleBindingSource.DataSource = typeof(ProductionPropertyRule);
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx11;
            this.gridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx12.ForeColor = Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx12.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx12;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colLocationsWildcard,
            this.colProperty,
            this.colValue,
            this.colDateOrEvent,
            this.colDateOrEventLag,
            this.colComments});
            this.gridView1.CommonControls = this.commonListControls1;
            styleFormatCondition3.ApplyToRow = true;
            styleFormatCondition3.Column = this.colActive;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition3.Value1 = true;
            styleFormatCondition4.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            styleFormatCondition4.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition4.Appearance.Options.UseBackColor = true;
            styleFormatCondition4.Appearance.Options.UseForeColor = true;
            styleFormatCondition4.ApplyToRow = true;
            styleFormatCondition4.Column = this.colActive;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition4.Value1 = false;
            this.gridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition3,
            styleFormatCondition4});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Images = this.imageListHeaderIcons;
            appearanceObjectEx13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx13.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx13.Options.UseBackColor = true;
            appearanceObjectEx13.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx13;
            this.gridView1.IndicatorWidth = 32;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colLocationsWildcard
            // 
            this.colLocationsWildcard.ColumnEdit = this.LocationsWildcardEdit;
            this.colLocationsWildcard.FieldName = "LocationsWildcard";
            resources.ApplyResources(this.colLocationsWildcard, "colLocationsWildcard");
            this.colLocationsWildcard.Name = "colLocationsWildcard";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colLocationsWildcard, false);
            // 
            // LocationsWildcardEdit
            // 
            this.LocationsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LocationsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LocationsWildcardEdit.Name = "LocationsWildcardEdit";
            this.LocationsWildcardEdit.SortedNatural = true;
            resources.ApplyResources(this.LocationsWildcardEdit, "LocationsWildcardEdit");
            // 
            // colProperty
            // 
            this.colProperty.ColumnEdit = this.PropertyButtonEdit;
            this.colProperty.FieldName = "Property";
            resources.ApplyResources(this.colProperty, "colProperty");
            this.colProperty.Name = "colProperty";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colProperty, false);
            // 
            // PropertyButtonEdit
            // 
            this.PropertyButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PropertyButtonEdit.Buttons"))))});
            this.PropertyButtonEdit.Name = "PropertyButtonEdit";
            this.PropertyButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.PropertyButtonEdit_ButtonClick);
            resources.ApplyResources(this.PropertyButtonEdit, "PropertyButtonEdit");
            // 
            // colValue
            // 
            this.colValue.FieldName = "Value";
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.Name = "colValue";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colValue, true);
            // 
            // colDateOrEvent
            // 
            this.colDateOrEvent.ColumnEdit = this.DateEventEdit;
            this.colDateOrEvent.FieldName = "DateOrEvent";
            this.colDateOrEvent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
            this.colDateOrEvent.Name = "colDateOrEvent";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEvent, false);
            // 
            // DateEventEdit
            // 
            this.DateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons"))), resources.GetString("DateEventEdit.Buttons1"), ((int)(resources.GetObject("DateEventEdit.Buttons2"))), ((bool)(resources.GetObject("DateEventEdit.Buttons3"))), ((bool)(resources.GetObject("DateEventEdit.Buttons4"))), ((bool)(resources.GetObject("DateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject10, resources.GetString("DateEventEdit.Buttons8"), null, null, ((bool)(resources.GetObject("DateEventEdit.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons10"))), resources.GetString("DateEventEdit.Buttons11"), ((int)(resources.GetObject("DateEventEdit.Buttons12"))), ((bool)(resources.GetObject("DateEventEdit.Buttons13"))), ((bool)(resources.GetObject("DateEventEdit.Buttons14"))), ((bool)(resources.GetObject("DateEventEdit.Buttons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons16"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject11, resources.GetString("DateEventEdit.Buttons17"), null, null, ((bool)(resources.GetObject("DateEventEdit.Buttons18"))))});
            this.DateEventEdit.Mask.EditMask = resources.GetString("DateEventEdit.Mask.EditMask");
            this.DateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("DateEventEdit.Mask.MaskType")));
            this.DateEventEdit.Name = "DateEventEdit";
            this.DateEventEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEventEdit.BuildingEvent += new System.EventHandler<MineSched.UI.DX.Editors.BuildingEventEventArgs>(this.DateEventEdit_BuildingEvent);
            resources.ApplyResources(this.DateEventEdit, "DateEventEdit");
            // 
            // colDateOrEventLag
            // 
            this.colDateOrEventLag.ColumnEdit = this.repositoryItemSpinEdit1;
            this.colDateOrEventLag.FieldName = "DateOrEventLag";
            resources.ApplyResources(this.colDateOrEventLag, "colDateOrEventLag");
            this.colDateOrEventLag.Name = "colDateOrEventLag";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEventLag, false);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))), resources.GetString("repositoryItemSpinEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemSpinEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemSpinEdit1.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject12, resources.GetString("repositoryItemSpinEdit1.Buttons7"), null, null, ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons8"))))});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            // 
            // colComments
            // 
            this.colComments.ColumnEdit = this.CommentsMemoExEdit;
            this.colComments.FieldName = "Comments";
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colComments, false);
            // 
            // CommentsMemoExEdit
            // 
            this.CommentsMemoExEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("CommentsMemoExEdit.Buttons"))))});
            this.CommentsMemoExEdit.Name = "CommentsMemoExEdit";
            this.CommentsMemoExEdit.PopupFormSize = new System.Drawing.Size(300, 150);
            this.CommentsMemoExEdit.ShowIcon = false;
            resources.ApplyResources(this.CommentsMemoExEdit, "CommentsMemoExEdit");
            // 
            // commonListControls1
            // 
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Parameters";
            this.commonListControls1.Name = "commonListControls1";
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabPageGrid;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                    this.tabPageGrid,
                    this.tabPageSpreadsheet});
            // 
            // tabPageGrid
            // 
            this.tabPageGrid.Controls.Add(this.gridControl1);
            this.tabPageGrid.Controls.Add(this.commonListControls1);
            resources.ApplyResources(this.tabPageGrid, "tabPageGrid");
            this.tabPageGrid.Name = "tabPageGrid";
            // 
            // tabPageSpreadsheet
            // 
            this.tabPageSpreadsheet.Controls.Add(this.mineSchedSpreadsheet1);
            resources.ApplyResources(this.tabPageSpreadsheet, "tabPageSpreadsheet");
            this.tabPageSpreadsheet.Name = "tabPageSpreadsheet";
            // 
            // mineSchedSpreadsheet1
            // 
            this.mineSchedSpreadsheet1.Category = null;
            resources.ApplyResources(this.mineSchedSpreadsheet1, "mineSchedSpreadsheet1");
            this.mineSchedSpreadsheet1.Name = "mineSchedSpreadsheet1";
            this.mineSchedSpreadsheet1.ReadOnly = true;
            this.mineSchedSpreadsheet1.Title = "";
            this.mineSchedSpreadsheet1.ViewRange = null;
            // 
            // advancedModeController1
            // 
            this.advancedModeController1.AdvancedPage = this.tabPageSpreadsheet;
            this.advancedModeController1.Category =  AdvancedSettings.Category.ProductionParameters;
            this.advancedModeController1.NormalPage = this.tabPageGrid;
            this.advancedModeController1.ScenarioAwareControl = this;
            // 
            // ProductionPropertiesSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ProductionPropertiesSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyRuleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentsMemoExEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPageGrid.ResumeLayout(false);
            this.tabPageSpreadsheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            this.ResumeLayout(false);

        }

        private MineSchedGridControl gridControl1;
        /// <summary>
        /// Bound to the rule list while a scenario is connected and to the rule type otherwise.
        /// </summary>
        private BindingSource propertyRuleBindingSource;
        private MineSchedGridView gridView1;
        private CommonListControls commonListControls1;
        /// <summary>
        /// Editor for the location column. Its ShowWildcardNothing backs
        /// AllowEmptyLocationSelection, and its DataSourceFetcher is set on connect.
        /// </summary>
        private RepositoryItemWildcardEdit LocationsWildcardEdit;
        private RepositoryItemButtonEdit PropertyButtonEdit;
        /// <summary>
        /// The constructor gives its second button a localized super tip. Its BuildingEvent is
        /// handled by DateEventEdit_BuildingEvent.
        /// </summary>
        private RepositoryItemDateEventEdit DateEventEdit;
        private RepositoryItemMemoExEdit CommentsMemoExEdit;
        private ImageList imageListHeaderIcons;
        /// <summary>
        /// The row format conditions key on this column: rows with Active false are drawn gray on
        /// light gray.
        /// </summary>
        private GridColumn colActive;
        private GridColumn colLocationsWildcard;
        private GridColumn colProperty;
        private GridColumn colValue;
        private GridColumn colDateOrEvent;
        private GridColumn colDateOrEventLag;
        private GridColumn colComments;
        /// <summary>
        /// Editor for the lag column, with a maximum of int.MaxValue.
        /// </summary>
        private RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageGrid;
        private DevExpress.XtraTab.XtraTabPage tabPageSpreadsheet;
        /// <summary>
        /// Read-only. It receives the scenario reference and the category on connect.
        /// </summary>
        private MineSchedSpreadsheet mineSchedSpreadsheet1;
        /// <summary>
        /// Switches between the grid page (normal) and the spreadsheet page (advanced) according to
        /// its Category.
        /// </summary>
        private AdvancedModeController advancedModeController1;
        /// <summary>
        /// Natural sorting is turned on for colValue only. Every other column has it turned off.
        /// </summary>
        private NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;

        #endregion
    }
}
