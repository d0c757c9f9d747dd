/*
 * Shows the material ratio target rules of the current schedule in a banded grid and keeps that
 * grid tied to a diagram panel. When a scenario connects, the grid is bound to the schedule's rule
 * list and the wildcard editors get item sources that are looked up each time they are asked; when
 * it disconnects, both are cleared. A panel attached through SetSchema feeds two helpers. A
 * selection synchronizer maps diagram elements to rows through the rules' location wildcards, and
 * a filter mode controller takes the diagram's selected objects and hides rules that match none of
 * them. The controller's mode decides whether the synchronizer may select rows, so schema changes
 * and mode changes both go through UpdateSelectionSyncSettings. The grid and list control layouts
 * are saved and restored as XML under one settings element.
 */
namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    using Diagram;
    using MineSched.Logic;
    using MineSched.Model;
    using MineSched.Model.Validation;
    using MineSched.UI.DX;
    using MineSched.UI.DX.Editors;
    using MineSched.UI.DX.Grids;
    using MineSched.Util.Localization;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Rule rows come from CurrentSchedule.MaterialRatioTargetRules only while a scenario is
    /// connected; otherwise the grid is bound to the rule type and shows no rows.
    /// </summary>
    public class MaterialRatioTargetsSummary : ScenarioAwareControl
    {
        /// <summary>
        /// The diagram panel currently attached. SetSchema compares against it to skip repeat
        /// calls, and uses it to find the previous panel when detaching.
        /// </summary>
        private SchemaPanel _Schema = null;
        /// <summary>
        /// Null until a panel is attached and again after SetSchema(null).
        /// UpdateSelectionSyncSettings checks for null before using it.
        /// </summary>
        private GridSchemaSelectionSyncronizer gridSchemaSync = null;
        /// <summary>
        /// Holds the filter mode and the filtered objects. Its mode decides whether gridSchemaSync
        /// may select rows.
        /// </summary>
        private MaterialRatioTargetsGridFilterModeController modeController = null;

        /// <summary>
        /// Owns the binding sources, image list and sorting modifier created with it; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MineSchedGridControl gridControl1;
        private System.Windows.Forms.BindingSource materialRatioTargetRuleBindingSource;
        private CommonListControls commonListControls1;
        private MineSchedAdvBandedGridView bandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colActive;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRatioFromLocationsWildcard;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFromMaterialClassesWildcard;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand5;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRatioToLocationsWildcard;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colToMaterialClassesWildcard;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetValue;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetLowerThreshold;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTargetUpperThreshold;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriority;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRatioUnit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDateOrEvent;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDateOrEventLag;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colComments;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private RepositoryItemWildcardEdit FromLocationsWildcardEdit;
        private RepositoryItemWildcardEdit MaterialsWildcardEdit;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private RepositoryItemWildcardEdit ToLocationsWildcardEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit CommentsMemoExEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RatioUnitButtonEdit;
        private RepositoryItemDateEventEdit DateEventEdit;
        private System.Windows.Forms.BindingSource iMaterialHoldersBindingSource;
        private RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit1;
        /// <summary>
        /// Set per column in InitializeComponent: natural sorting is on for the target, threshold
        /// and priority columns and off for every other column it is set on.
        /// </summary>
        private NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;

        public MaterialRatioTargetsSummary()
        {
            this.InitializeComponent();

            // Created after InitializeComponent because it needs the view and list controls to
            // exist.
            modeController = new MaterialRatioTargetsGridFilterModeController(bandedGridView1, commonListControls1);
            modeController.FilterModeChanged += new EventHandler(modeController_FilterModeChanged);

            // Buttons[1] is the second button that InitializeComponent adds to DateEventEdit, so
            // this line must run after that call.
            this.DateEventEdit.Buttons[1].SuperTip = SuperTipHelper.CreateSuperTip(
                Localizer.Format(() => global::MineSched.UI.Properties.Resources.DateEventEdit_ButtonEdit_Tooltip));
        }

        /// <summary>
        /// Reads CurrentSchedule at connect time, so the binding follows the schedule of the
        /// scenario just connected.
        /// </summary>
        protected override void OnConnectScenario()
        {
            // Edits made in grid cells are written to the rule objects in this list.
            this.materialRatioTargetRuleBindingSource.DataSource = this.CurrentSchedule.MaterialRatioTargetRules;
            // Lambdas defer the lookup until an editor asks for items, so holders added after
            // connecting still appear. Source and destination both use the same destination list.
            this.FromLocationsWildcardEdit.DataSourceFetcher = () => { return this.DestinationLocations; };
            this.ToLocationsWildcardEdit.DataSourceFetcher = () => { return this.DestinationLocations; };
            // Evaluates CurrentSchedule.MaterialClasses on each request, in the same way as the
            // location lists.
            this.MaterialsWildcardEdit.DataSourceFetcher = () => { return this.CurrentSchedule.MaterialClasses; };
        }

        protected override void OnDisconnectScenario()
        {
            // Binding to the type rather than null keeps the grid's columns while showing no rows.
            this.materialRatioTargetRuleBindingSource.DataSource = typeof(MaterialRatioTargetRule);
            // With the fetchers cleared, no editor reads CurrentSchedule while no scenario is
            // connected.
            this.FromLocationsWildcardEdit.DataSourceFetcher = null;
            this.ToLocationsWildcardEdit.DataSourceFetcher = null;
            this.MaterialsWildcardEdit.DataSourceFetcher = null;
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Writes one element with a grid child and a commonListControls child. OnLoadSettings
            // reads the same names, so renaming one side breaks restoring.
            settings.Set(new XElement("MaterialRatioTargetsSummary",
                new XElement("grid", GridLayoutHelper.GetLayoutXML(this.bandedGridView1)),
                new XElement("commonListControls", this.commonListControls1.GetLayoutXML())
            ));
        }

        /// <summary>
        /// Restores the list control layout first and then the grid layout.
        /// </summary>
        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // The layout is read back under the same element names that OnSaveSettings writes.
            XElement e = settings["MaterialRatioTargetsSummary"];
            this.commonListControls1.SetLayoutXML(e.Element("commonListControls"));
            GridLayoutHelper.SetLayoutXML(this.bandedGridView1, e.Element("grid"));
        }

        public MaterialRatioTargetRule CurrentRule
        {
            // Null when the focused row is not a rule, for example with no rows or on the new-item
            // row.
            get { return bandedGridView1.GetRow(bandedGridView1.FocusedRowHandle) as MaterialRatioTargetRule; }
        }

        /// <summary>
        /// Built again on every call, so the wildcard pickers offer the current schedule's holders
        /// minus mining locations, development definitions and mining-location collections.
        /// </summary>
        private List<IMaterialHolder> DestinationLocations
        {
            get
            {
                // Each holder must fail all three checks to be kept. For example, if a holder list
                // has one holder that is a mining location, one that is a development definition
                // and one that is neither, only the third is returned.
                return CurrentSchedule.MaterialHolders.Where(h =>
                    !Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsMiningLocation(h)
                &&  !Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsDevelopmentDefinition(h)
                &&  !Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsMiningLocationsCollection(h)).ToList();
            }
        }

        private void RatioUnitButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // A new menu is built on each click, so its entries reflect the schedule at that
            // moment.
            ContextMenuGrid gContextMenuGrid = new ContextMenuGrid();
            var buttonEdit = sender as DevExpress.XtraEditors.ButtonEdit;
            // The chosen menu entry is written straight into the editor that raised the click.
            Action<string> actionLinkedTOButtonEdit = (t => (sender as DevExpress.XtraEditors.ButtonEdit).EditValue = t);
            // Both helpers get the same callback, so choosing a reporting type or a material
            // quality sets the editor value in the same way.
            ContextMenuGridHelper.AddQualityReportingTypes(gContextMenuGrid, CurrentSchedule, actionLinkedTOButtonEdit);
            ContextMenuGridHelper.AddMaterialQualitiesByReportingType(gContextMenuGrid, ValueAggregation.Added, CurrentSchedule, actionLinkedTOButtonEdit);
            // Opens the menu at the editor's bottom-right corner, extending leftward.
            gContextMenuGrid.Show(buttonEdit, new Point(buttonEdit.Width, buttonEdit.Height), System.Windows.Forms.LeftRightAlignment.Left);
        }

        /// <summary>
        /// Supplies the event editor with the scenario and only the holders matched by the focused
        /// rule's source or destination wildcard.
        /// </summary>
        private void DateEventEdit_BuildingEvent(object sender, BuildingEventEventArgs e)
        {
            if (this.CurrentRule != null)
            {
                e.Scenario = this.CurrentScenario;
                // Example: if the source wildcard matches holders A1 and A2 and the destination
                // wildcard matches B, the editor is offered A1, A2 and B.
                OrFilter filter = new OrFilter();
                filter.Add(this.CurrentRule.RatioFromLocationsWildcard);
                filter.Add(this.CurrentRule.RatioToLocationsWildcard);
                e.LocationFilter = filter;
                // Filters with the same OrFilter that is handed to the editor, and exposes the
                // holders as INamedObject.
                e.Locations = this.CurrentSchedule.MaterialHolders.Filter(e.LocationFilter).OfType<INamedObject>();
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Passing the panel already attached does nothing; passing null drops the synchronizer and
        /// unhooks the previous panel's selection handler.
        /// </summary>
        public void SetSchema(SchemaPanel schema)
        {
            if (schema != _Schema)
            {
                if (schema != null)
                {
                    schema.SelectedObjectChanged += SchemaSelectedObjectChangedHandler;
                    // The synchronizer is bound to this panel and to the grid view, and a new one
                    // is made for each panel attached.
                    gridSchemaSync = new MaterialRatioTargetsSelectionSyncronizer(schema, bandedGridView1);
                    // Applies the current filter mode at once so the new synchronizer does not
                    // start with selection allowed in a non-default mode.
                    this.UpdateSelectionSyncSettings();
                }
                else
                {
                    // Without a synchronizer, diagram selection no longer maps to grid rows.
                    gridSchemaSync = null;
                    if (_Schema != null)
                    {
                        _Schema.SelectedObjectChanged -= SchemaSelectedObjectChangedHandler;
                    }
                }
                // Stored last, so the branch above could still reach the previous panel to unhook
                // it.
                _Schema = schema;
            }
        }

        protected void SchemaSelectedObjectChangedHandler(object sender, EventArgs e)
        {
            // Only selected objects that are INamedObject are passed on. The controller uses them
            // in ShouldObjectBeVisible and InitNewFilterModeRow.
            this.modeController.FilteredObjects = _Schema.SelectedObjects.OfType<INamedObject>().ToArray();
        }

        void modeController_FilterModeChanged(object sender, System.EventArgs e)
        {
            // Runs on every mode change, so row selection by the synchronizer is switched on or
            // off to match the new mode.
            this.UpdateSelectionSyncSettings();
        }

        private void UpdateSelectionSyncSettings()
        {
            // There is nothing to update before a panel is attached; SetSchema calls this method
            // again once one is.
            if (gridSchemaSync != null)
            {
                // Diagram-driven row selection is on only in the Default filter mode; any other
                // mode turns it off so the two mechanisms do not both steer which rows show as
                // selected.
                gridSchemaSync.AllowRowSelection = modeController.FilterMode == GridFilterModeController<MaterialRatioTargetRule>.FilterType.Default;
            }
        }

        /// <summary>
        /// Disposes the designer container; the base class then handles the child controls added to
        /// Controls.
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
        /// Builds the grid in six bands: the active flag; source location and materials; an empty
        /// fixed-width band; destination location and materials; target, thresholds, unit and
        /// priority; and date or event with lag and comments. Two row format conditions on the
        /// Active column draw inactive rules in grey. The view turns off sorting, grouping,
        /// filtering and column moving, and the wildcard editors route mouse wheel input to
        /// IgnoreMouseWheel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialRatioTargetsSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridControl1 = new MineSchedGridControl();
            this.materialRatioTargetRuleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bandedGridView1 = new MineSchedAdvBandedGridView();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colRatioFromLocationsWildcard = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.FromLocationsWildcardEdit = new RepositoryItemWildcardEdit();
            this.colFromMaterialClassesWildcard = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.MaterialsWildcardEdit = new RepositoryItemWildcardEdit();
            this.gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colRatioToLocationsWildcard = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ToLocationsWildcardEdit = new RepositoryItemWildcardEdit();
            this.colToMaterialClassesWildcard = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colTargetValue = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTargetLowerThreshold = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTargetUpperThreshold = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRatioUnit = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.RatioUnitButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colPriority = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDateOrEvent = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.DateEventEdit = new RepositoryItemDateEventEdit();
            this.colDateOrEventLag = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemSpinEdit1 = new RepositoryItemMineSchedSpinEdit();
            this.colComments = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.CommentsMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.commonListControls1 = new CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.iMaterialHoldersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.naturalSortingGridColumnModifier1 = new NaturalSortingGridColumnModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialRatioTargetRuleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromLocationsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToLocationsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RatioUnitButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentsMemoExEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMaterialHoldersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.materialRatioTargetRuleBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.bandedGridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.FromLocationsWildcardEdit,
            this.MaterialsWildcardEdit,
            this.CommentsMemoExEdit,
            this.ToLocationsWildcardEdit,
            this.RatioUnitButtonEdit,
            this.DateEventEdit,
            this.repositoryItemSpinEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView1});
            // 
            // materialRatioTargetRuleBindingSource
            // 
            this.materialRatioTargetRuleBindingSource.DataSource = typeof(MaterialRatioTargetRule);
            // 
            // bandedGridView1
            // 
            this.bandedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.bandedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.bandedGridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            this.bandedGridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.bandedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.bandedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.bandedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.bandedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand4,
            this.gridBand1,
            this.gridBand5,
            this.gridBand2,
            this.gridBand3,
            this.gridBand6});
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            appearanceObjectEx2.Options.UseForeColor = true;
            this.bandedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colActive,
            this.colRatioFromLocationsWildcard,
            this.colFromMaterialClassesWildcard,
            this.colRatioToLocationsWildcard,
            this.colToMaterialClassesWildcard,
            this.colTargetValue,
            this.colTargetLowerThreshold,
            this.colTargetUpperThreshold,
            this.colPriority,
            this.colRatioUnit,
            this.colDateOrEvent,
            this.colDateOrEventLag,
            this.colComments});
            this.bandedGridView1.CommonControls = this.commonListControls1;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            this.bandedGridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.bandedGridView1.GridControl = this.gridControl1;
            this.bandedGridView1.Images = this.imageListHeaderIcons;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.bandedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.bandedGridView1.IndicatorWidth = 32;
            this.bandedGridView1.Name = "bandedGridView1";
            this.bandedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.bandedGridView1.OptionsCustomization.AllowColumnMoving = false;
            this.bandedGridView1.OptionsCustomization.AllowFilter = false;
            this.bandedGridView1.OptionsCustomization.AllowGroup = false;
            this.bandedGridView1.OptionsCustomization.AllowSort = false;
            this.bandedGridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.bandedGridView1.OptionsSelection.MultiSelect = true;
            this.bandedGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.bandedGridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand4
            // 
            resources.ApplyResources(this.gridBand4, "gridBand4");
            this.gridBand4.Columns.Add(this.colActive);
            this.gridBand4.OptionsBand.AllowHotTrack = false;
            this.gridBand4.OptionsBand.AllowPress = false;
            this.gridBand4.OptionsBand.ShowCaption = false;
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.Columns.Add(this.colRatioFromLocationsWildcard);
            this.gridBand1.Columns.Add(this.colFromMaterialClassesWildcard);
            this.gridBand1.OptionsBand.AllowHotTrack = false;
            this.gridBand1.OptionsBand.AllowPress = false;
            // 
            // colRatioFromLocationsWildcard
            // 
            resources.ApplyResources(this.colRatioFromLocationsWildcard, "colRatioFromLocationsWildcard");
            this.colRatioFromLocationsWildcard.ColumnEdit = this.FromLocationsWildcardEdit;
            this.colRatioFromLocationsWildcard.FieldName = "RatioFromLocationsWildcard";
            this.colRatioFromLocationsWildcard.Name = "colRatioFromLocationsWildcard";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colRatioFromLocationsWildcard, false);
            // 
            // FromLocationsWildcardEdit
            // 
            resources.ApplyResources(this.FromLocationsWildcardEdit, "FromLocationsWildcardEdit");
            this.FromLocationsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("FromLocationsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FromLocationsWildcardEdit.Name = "FromLocationsWildcardEdit";
            this.FromLocationsWildcardEdit.ShowWildcardNothing = false;
            this.FromLocationsWildcardEdit.SortedNatural = true;
            this.FromLocationsWildcardEdit.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel);
            // 
            // colFromMaterialClassesWildcard
            // 
            resources.ApplyResources(this.colFromMaterialClassesWildcard, "colFromMaterialClassesWildcard");
            this.colFromMaterialClassesWildcard.ColumnEdit = this.MaterialsWildcardEdit;
            this.colFromMaterialClassesWildcard.FieldName = "FromMaterialClassesWildcard";
            this.colFromMaterialClassesWildcard.Name = "colFromMaterialClassesWildcard";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colFromMaterialClassesWildcard, false);
            // 
            // MaterialsWildcardEdit
            // 
            resources.ApplyResources(this.MaterialsWildcardEdit, "MaterialsWildcardEdit");
            this.MaterialsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MaterialsWildcardEdit.Name = "MaterialsWildcardEdit";
            this.MaterialsWildcardEdit.ShowWildcardNothing = false;
            this.MaterialsWildcardEdit.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel);
            // 
            // gridBand5
            // 
            this.gridBand5.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand5.AppearanceHeader.Options.UseFont = true;
            this.gridBand5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand5, "gridBand5");
            this.gridBand5.OptionsBand.AllowHotTrack = false;
            this.gridBand5.OptionsBand.AllowPress = false;
            this.gridBand5.OptionsBand.AllowSize = false;
            this.gridBand5.OptionsBand.FixedWidth = true;
            // 
            // gridBand2
            // 
            this.gridBand2.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand2.AppearanceHeader.Options.UseFont = true;
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand2, "gridBand2");
            this.gridBand2.Columns.Add(this.colRatioToLocationsWildcard);
            this.gridBand2.Columns.Add(this.colToMaterialClassesWildcard);
            this.gridBand2.OptionsBand.AllowHotTrack = false;
            this.gridBand2.OptionsBand.AllowPress = false;
            // 
            // colRatioToLocationsWildcard
            // 
            resources.ApplyResources(this.colRatioToLocationsWildcard, "colRatioToLocationsWildcard");
            this.colRatioToLocationsWildcard.ColumnEdit = this.ToLocationsWildcardEdit;
            this.colRatioToLocationsWildcard.FieldName = "RatioToLocationsWildcard";
            this.colRatioToLocationsWildcard.Name = "colRatioToLocationsWildcard";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colRatioToLocationsWildcard, false);
            // 
            // ToLocationsWildcardEdit
            // 
            resources.ApplyResources(this.ToLocationsWildcardEdit, "ToLocationsWildcardEdit");
            this.ToLocationsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ToLocationsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ToLocationsWildcardEdit.Buttons1"))), resources.GetString("ToLocationsWildcardEdit.Buttons2"), ((int)(resources.GetObject("ToLocationsWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("ToLocationsWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("ToLocationsWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("ToLocationsWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("ToLocationsWildcardEdit.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("ToLocationsWildcardEdit.Buttons8"), null, null, ((bool)(resources.GetObject("ToLocationsWildcardEdit.Buttons9"))))});
            this.ToLocationsWildcardEdit.Name = "ToLocationsWildcardEdit";
            this.ToLocationsWildcardEdit.ShowWildcardNothing = false;
            this.ToLocationsWildcardEdit.SortedNatural = true;
            this.ToLocationsWildcardEdit.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel);
            // 
            // colToMaterialClassesWildcard
            // 
            resources.ApplyResources(this.colToMaterialClassesWildcard, "colToMaterialClassesWildcard");
            this.colToMaterialClassesWildcard.ColumnEdit = this.MaterialsWildcardEdit;
            this.colToMaterialClassesWildcard.FieldName = "ToMaterialClassesWildcard";
            this.colToMaterialClassesWildcard.Name = "colToMaterialClassesWildcard";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colToMaterialClassesWildcard, false);
            // 
            // gridBand3
            // 
            this.gridBand3.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand3.AppearanceHeader.Options.UseFont = true;
            this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand3, "gridBand3");
            this.gridBand3.Columns.Add(this.colTargetValue);
            this.gridBand3.Columns.Add(this.colTargetLowerThreshold);
            this.gridBand3.Columns.Add(this.colTargetUpperThreshold);
            this.gridBand3.Columns.Add(this.colRatioUnit);
            this.gridBand3.Columns.Add(this.colPriority);
            this.gridBand3.OptionsBand.AllowHotTrack = false;
            this.gridBand3.OptionsBand.AllowPress = false;
            // 
            // colTargetValue
            // 
            this.colTargetValue.AppearanceCell.Options.UseTextOptions = true;
            this.colTargetValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.colTargetValue, "colTargetValue");
            this.colTargetValue.FieldName = "TargetValue";
            this.colTargetValue.Name = "colTargetValue";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colTargetValue, true);
            // 
            // colTargetLowerThreshold
            // 
            this.colTargetLowerThreshold.AppearanceCell.Options.UseTextOptions = true;
            this.colTargetLowerThreshold.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.colTargetLowerThreshold, "colTargetLowerThreshold");
            this.colTargetLowerThreshold.FieldName = "TargetLowerThreshold";
            this.colTargetLowerThreshold.Name = "colTargetLowerThreshold";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colTargetLowerThreshold, true);
            // 
            // colTargetUpperThreshold
            // 
            this.colTargetUpperThreshold.AppearanceCell.Options.UseTextOptions = true;
            this.colTargetUpperThreshold.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.colTargetUpperThreshold, "colTargetUpperThreshold");
            this.colTargetUpperThreshold.FieldName = "TargetUpperThreshold";
            this.colTargetUpperThreshold.Name = "colTargetUpperThreshold";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colTargetUpperThreshold, true);
            // 
            // colRatioUnit
            // 
            resources.ApplyResources(this.colRatioUnit, "colRatioUnit");
            this.colRatioUnit.ColumnEdit = this.RatioUnitButtonEdit;
            this.colRatioUnit.FieldName = "RatioUnit";
            this.colRatioUnit.Name = "colRatioUnit";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colRatioUnit, false);
            // 
            // RatioUnitButtonEdit
            // 
            resources.ApplyResources(this.RatioUnitButtonEdit, "RatioUnitButtonEdit");
            this.RatioUnitButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RatioUnitButtonEdit.Buttons"))))});
            this.RatioUnitButtonEdit.Name = "RatioUnitButtonEdit";
            this.RatioUnitButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RatioUnitButtonEdit_ButtonClick);
            // 
            // colPriority
            // 
            resources.ApplyResources(this.colPriority, "colPriority");
            this.colPriority.FieldName = "Priority";
            this.colPriority.Name = "colPriority";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colPriority, true);
            // 
            // gridBand6
            // 
            this.gridBand6.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridBand6.AppearanceHeader.Options.UseFont = true;
            this.gridBand6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand6, "gridBand6");
            this.gridBand6.Columns.Add(this.colDateOrEvent);
            this.gridBand6.Columns.Add(this.colDateOrEventLag);
            this.gridBand6.Columns.Add(this.colComments);
            this.gridBand6.OptionsBand.AllowHotTrack = false;
            this.gridBand6.OptionsBand.AllowPress = false;
            // 
            // colDateOrEvent
            // 
            resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
            this.colDateOrEvent.ColumnEdit = this.DateEventEdit;
            this.colDateOrEvent.FieldName = "DateOrEvent";
            this.colDateOrEvent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colDateOrEvent.Name = "colDateOrEvent";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEvent, false);
            // 
            // DateEventEdit
            // 
            resources.ApplyResources(this.DateEventEdit, "DateEventEdit");
            this.DateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons"))), resources.GetString("DateEventEdit.Buttons1"), ((int)(resources.GetObject("DateEventEdit.Buttons2"))), ((bool)(resources.GetObject("DateEventEdit.Buttons3"))), ((bool)(resources.GetObject("DateEventEdit.Buttons4"))), ((bool)(resources.GetObject("DateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("DateEventEdit.Buttons8"), null, null, ((bool)(resources.GetObject("DateEventEdit.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons10"))), resources.GetString("DateEventEdit.Buttons11"), ((int)(resources.GetObject("DateEventEdit.Buttons12"))), ((bool)(resources.GetObject("DateEventEdit.Buttons13"))), ((bool)(resources.GetObject("DateEventEdit.Buttons14"))), ((bool)(resources.GetObject("DateEventEdit.Buttons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons16"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("DateEventEdit.Buttons17"), null, null, ((bool)(resources.GetObject("DateEventEdit.Buttons18"))))});
            this.DateEventEdit.Mask.EditMask = resources.GetString("DateEventEdit.Mask.EditMask");
            this.DateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("DateEventEdit.Mask.MaskType")));
            this.DateEventEdit.Name = "DateEventEdit";
            this.DateEventEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEventEdit.BuildingEvent += new System.EventHandler<BuildingEventEventArgs>(this.DateEventEdit_BuildingEvent);
            // 
            // colDateOrEventLag
            // 
            resources.ApplyResources(this.colDateOrEventLag, "colDateOrEventLag");
            this.colDateOrEventLag.ColumnEdit = this.repositoryItemSpinEdit1;
            this.colDateOrEventLag.FieldName = "DateOrEventLag";
            this.colDateOrEventLag.Name = "colDateOrEventLag";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEventLag, false);
            // 
            // repositoryItemSpinEdit1
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))), resources.GetString("repositoryItemSpinEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemSpinEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemSpinEdit1.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("repositoryItemSpinEdit1.Buttons7"), null, null, ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons8"))))});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // colComments
            // 
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.ColumnEdit = this.CommentsMemoExEdit;
            this.colComments.FieldName = "Comments";
            this.colComments.MinWidth = 90;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colComments, false);
            // 
            // CommentsMemoExEdit
            // 
            resources.ApplyResources(this.CommentsMemoExEdit, "CommentsMemoExEdit");
            this.CommentsMemoExEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("CommentsMemoExEdit.Buttons"))))});
            this.CommentsMemoExEdit.Name = "CommentsMemoExEdit";
            this.CommentsMemoExEdit.PopupFormSize = new System.Drawing.Size(300, 150);
            this.CommentsMemoExEdit.ShowIcon = false;
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Material ratio targets";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // iMaterialHoldersBindingSource
            // 
            this.iMaterialHoldersBindingSource.DataSource = typeof(IMaterialHolder);
            // 
            // MaterialRatioTargetsSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "MaterialRatioTargetsSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialRatioTargetRuleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromLocationsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToLocationsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RatioUnitButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentsMemoExEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMaterialHoldersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Maps between diagram elements and grid rows through the rules' source and destination
        /// location wildcards only; the material class wildcards play no part.
        /// </summary>
        private class MaterialRatioTargetsSelectionSyncronizer : GridSchemaSelectionSyncronizer
        {
            public MaterialRatioTargetsSelectionSyncronizer(SchemaPanel schema, DevExpress.XtraGrid.Views.Grid.GridView grid)
                : base(schema, grid) { }


            /// <summary>
            /// Only diagram elements whose user object is a material holder select rows; any other
            /// element, or null, selects none.
            /// </summary>
            protected override IList<int> FindGridRowsForSchemaElement(IDiagramElement elem)
            {
                List<int> rows = new List<int>();
                if (elem != null)
                {
                    if (elem.UserObject is IMaterialHolder)
                    {
                        rows.AddRange(GetMaterialHolderRows(elem.UserObject as IMaterialHolder));
                    }
                }
                return rows;
            }

            /// <summary>
            /// The diagram elements for a row are those matching the rule's source wildcard
            /// followed by those matching its destination wildcard; an element matching both
            /// appears twice.
            /// </summary>
            protected override IEnumerable<IDiagramElement> GetDiagramElementsForRowHandle(int row)
            {
                // Grid and Schema are the view and panel passed to the constructor, and row
                // handles are resolved through Grid.
                var mrtr = Grid.GetRow(row) as MaterialRatioTargetRule;

                if (mrtr != null)
                {
                    var elelist = new List<IDiagramElement>();
                    elelist.AddRange(Schema.GetMaterialHolderElementsMatching(mrtr.RatioFromLocationsWildcard));
                    elelist.AddRange(Schema.GetMaterialHolderElementsMatching(mrtr.RatioToLocationsWildcard));
                    return elelist;
                }
                // Handles that are not rules, such as the new-item row, map to no diagram
                // elements.
                return new IDiagramElement[0];
            }

            /// <summary>
            /// Scans every row handle from 0 to RowCount - 1 and collects those whose source or
            /// destination location wildcard accepts the holder; a null holder gives an empty list.
            /// </summary>
            private IList<int> GetMaterialHolderRows(IMaterialHolder holder)
            {
                List<int> matching = new List<int>();
                if (holder != null)
                {
                    for (int row = 0; row < Grid.RowCount; row++)
                    {
                        var mrtr = Grid.GetRow(row) as MaterialRatioTargetRule;
                        if (mrtr != null)
                        {
                            // Example: a rule whose source wildcard accepts holder H but whose
                            // destination does not still matches, and its handle is added once. A
                            // rule matched by both wildcards is also added only once.
                            if (mrtr.RatioFromLocationsWildcard.AcceptItem(holder) || mrtr.RatioToLocationsWildcard.AcceptItem(holder))
                            {
                                matching.Add(row);
                            }
                        }
                    }
                }
                return matching;
            }
        }

        /// <summary>
        /// Hides rules in filter mode and fills in new rows. It starts in FilterType.Default, the
        /// only mode in which diagram row selection stays on.
        /// </summary>
        private class MaterialRatioTargetsGridFilterModeController : GridFilterModeController<MaterialRatioTargetRule>
        {
            public MaterialRatioTargetsGridFilterModeController(DevExpress.XtraGrid.Views.Grid.GridView gridView, CommonListControls listControls)
                :
                base(gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, FilterType.Default, GridFilteringButtonStyle.DontShowInNewGroup)
            {

            }

            /// <summary>
            /// A rule stays visible in filter mode when any selected named object matches its
            /// source or its destination location wildcard; selected objects that are not
            /// INamedObject are ignored.
            /// </summary>
            protected override bool ShouldObjectBeVisible(MaterialRatioTargetRule mat, IDictionary<object, bool> selectedObjects)
            {
                // Only the dictionary keys are read; the bool values play no part in the result.
                // Example: with H1 and H2 selected, a rule whose source wildcard matches neither
                // but whose destination wildcard matches H2 stays visible.
                var objects = selectedObjects.Keys.OfType<INamedObject>();
                return objects.AnyMatchFilter(mat.RatioFromLocationsWildcard) || objects.AnyMatchFilter(mat.RatioToLocationsWildcard);
            }

            protected override void InitNewFilterModeRow(MaterialRatioTargetRule rule)
            {
                // A row added while filtering starts with its source location set to the first
                // filtered object, but only when that object is a material holder; otherwise the
                // new rule keeps its defaults.
                if (FilteredObjects.FirstOrDefault() is IMaterialHolder)
                {
                    IMaterialHolder holder = FilteredObjects.FirstOrDefault() as IMaterialHolder;
                    // SpecificItemFilter narrows the source wildcard to this single holder. The
                    // destination wildcard keeps the new rule's default.
                    rule.RatioFromLocationsWildcard = new SpecificItemFilter(holder);
                }
            }
        }
    }
}
