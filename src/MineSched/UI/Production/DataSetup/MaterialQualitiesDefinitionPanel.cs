/*
 * A panel that lists the current scenario's material quality definitions in a DevExpress grid and
 * adds one unbound column per geological model source, where each quality is mapped to one of that
 * model's attributes. Connecting a scenario binds the grid to the definitions list and subscribes
 * to changes in the geological model list; each change reruns the column sync, which drops stale
 * model columns, adds columns for new sources, recaptions them and refreshes the bindings. Cell
 * reads and writes in the model columns go through the unbound-data handler into each definition's
 * ModelAttributes dictionary, keyed by source. An optional extraction source controls an extra
 * toolbar button, and the layouts of the grid and list controls are saved and restored as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

using MineSched.Model;
using MineSched.UI;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.DX.Grids;
using MineSched.Util.Localization;
using MineSched.Util;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic;
using MineSched.Logic.GeoData;

namespace MineSched.UI.Production.DataSetup
{
    public class MaterialQualitiesDefinitionPanel : ScenarioAwareControl
    {
        /// <summary>
        /// Created in CreateCustomListControls, which the constructor calls, so it already exists
        /// whenever the MaterialDataExtractionSource setter or UpdateEnabledOperations uses it.
        /// </summary>
        private BarButtonItem _ExtractButton;


        private IMaterialDataExtractionSource _ExtractionSource;

        /// <summary>
        /// Only ever increases, so each added model column gets a unique FieldName even when
        /// sources share a name; two sources both named A become blkmdl_A_0 and blkmdl_A_1.
        /// </summary>
        private int ColumnCount;

        /// <summary>
        /// The setter moves the EnabledOperationsChanged subscription from the old source to the
        /// new one, so only the current source can refresh the button. It refreshes the button even
        /// when the same value is assigned again.
        /// </summary>
        internal IMaterialDataExtractionSource MaterialDataExtractionSource
        {
            get
            {
                return _ExtractionSource;
            }

            set
            {
                if (value != _ExtractionSource)
                {
                    if (_ExtractionSource != null)
                    {
                        _ExtractionSource.EnabledOperationsChanged -= EnabledOperationsChanged;
                    }

                    _ExtractionSource = value;

                    if (_ExtractionSource != null)
                    {
                        _ExtractionSource.EnabledOperationsChanged += EnabledOperationsChanged;
                    }
                }

                UpdateEnabledOperations();
            }
        }

        private void EnabledOperationsChanged(object sender, EventArgs e)
        {
            UpdateEnabledOperations();
        }

        /// <summary>
        /// With a source, the button's enabled state comes from the source, the caption is
        /// formatted with its SourceName, and the tooltip is rebuilt from that caption. With no
        /// source the button is hidden, which keeps the click handler from being reached.
        /// </summary>
        private void UpdateEnabledOperations()
        {
            if (_ExtractionSource != null)
            {
                _ExtractButton.Enabled = _ExtractionSource.IsExtractMaterialQualitiesEnabled;
                _ExtractButton.Caption = Localizer.Format(() => Properties.Resources.ExtractFromMaterialDataSource_Format, _ExtractionSource.SourceName);
                _ExtractButton.SuperTip = SuperTipHelper.CreateSuperTip(_ExtractButton.Caption);
                _ExtractButton.Visibility = BarItemVisibility.Always;
            }
            else
            {
                _ExtractButton.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Constructor to create a new user control
        /// </summary>
        public MaterialQualitiesDefinitionPanel()
        {
            InitializeComponent();

            // Needs InitializeComponent to have run first, because it adds the button to
            // commonListControls1.
            CreateCustomListControls();

            // Set up lookup edits with enum sources
            LookupControlUtils.SetEnumBindingSourceWithIgnore<ValueAggregation>(itemLookUpReportBy, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, ValueAggregation.Last, ValueAggregation.Name, ValueAggregation.Material, ValueAggregation.Added, ValueAggregation.Insitu, ValueAggregation.Tonnes);
            LookupControlUtils.SetEnumBindingSourceWithIgnore<ValueWeighting>(itemLookUpWeightBy, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, ValueWeighting.OpEx);  

            // All the stuff above changes potential values in the grid, so force it to calculate initial values in repository controls
            gridControl1.ForceInitialize();
        }

        /// <summary>
        /// Create the custom buttons we need on the CommonListControls (buttons ordered to the right of Add, Remove, Up, Down)
        /// </summary>
        private void CreateCustomListControls()
        {
            _ExtractButton = new DevExpress.XtraBars.BarButtonItem();

            //
            // barButtonExtractFromSource
            //
            _ExtractButton.Name = "barButtonExtractFromSource";
            _ExtractButton.Glyph = MineSched.UI.Properties.Resources.Extract16;
            _ExtractButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            _ExtractButton.Visibility = BarItemVisibility.Never;

            // Placeholder tooltip only; UpdateEnabledOperations replaces it with one built from
            // the source-specific caption.
            _ExtractButton.SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(()=> Properties.Resources.MaterialQualitiesGrid_ExtractFromModel));

            // Use commoncontrols to make sure it ends up in the right place.
            commonListControls1.AddCustomItem("ExtractFromSource", _ExtractButton, (s, e) =>
                {
                    // Reached only while the button is visible, which UpdateEnabledOperations
                    // allows only when a source is set.
                    _ExtractionSource.ExtractMaterialQualities();

                    GridViewMaterialQualityList.PostEditor(); // Do this first, so it updates the bindinglist object
                    GridViewMaterialQualityList.RefreshData(); // Do this second, so it updates the values currently being edited (this is important!!)
                   
                    // Re-syncs the model columns and resets the bindings so the extracted mappings
                    // appear in the grid.
                    RefreshMaterialQualityGrid();
                }, commonListControls1.ItemCount, false, true);
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // OnLoadSettings reads the same element names, so any rename has to be made in both
            // methods.
            settings.Set(new System.Xml.Linq.XElement("materialqualitydefinitionpanel",
                new System.Xml.Linq.XElement("grid", MineSched.UI.DX.Grids.GridLayoutHelper.GetLayoutXML(this.GridViewMaterialQualityList)),
                new System.Xml.Linq.XElement("commonListControls", this.commonListControls1.GetLayoutXML())));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            System.Xml.Linq.XElement panelSettings = settings["materialqualitydefinitionpanel"];
            // Restores the list-control layout first, then the grid layout, from the two child
            // elements written by OnSaveSettings.
            commonListControls1.SetLayoutXML(panelSettings.Element("commonListControls"));
            MineSched.UI.DX.Grids.GridLayoutHelper.SetLayoutXML(this.GridViewMaterialQualityList, panelSettings.Element("grid"));
        }

        protected override void OnConnectScenario()
        {
            // Binding to the live list means edits in the grid go straight into the scenario's
            // definitions.
            materialQualityDefinitionBindingSource.DataSource = CurrentScenario.ScheduleDefinition.MaterialQualityDefinitions;
            // Any add, remove or change in the geological model list rebuilds the model columns
            // through GeologicalModelsChanged.
            CurrentScenario.ScheduleDefinition.GeologicalModels.ListChanged += new ListChangedEventHandler(GeologicalModelsChanged);
            RefreshMaterialQualityGrid();
        }

        protected override void OnDisconnectScenario()
        {
            // Resetting to the type keeps the bound columns' schema while showing no rows.
            materialQualityDefinitionBindingSource.DataSource = typeof(MaterialQualityDefinition);
            // Removing a new delegate instance still works, because delegates are compared by
            // target and method.
            CurrentScenario.ScheduleDefinition.GeologicalModels.ListChanged -= new ListChangedEventHandler(GeologicalModelsChanged);
        }

        private void GeologicalModelsChanged(object sender, ListChangedEventArgs e)
        {
            RefreshMaterialQualityGrid();
        }

        public void RefreshMaterialQualityGrid()
        {
            UpdateCustomColumns();
        }

        /// <summary>
        /// Add columns for blockmodels, modify the captions of columns 
        /// </summary>
        private void UpdateCustomColumns()
        {
            // Working copy: each source that already has a column is struck off, so whatever
            // remains after the loop needs a new column.
            List<GeologicalModelSource> geologicalModelSources = new List<GeologicalModelSource>(CurrentScenario.ScheduleDefinition.GeologicalModels);

            List<DevExpress.XtraGrid.Columns.GridColumn> unusedColumns = new List<DevExpress.XtraGrid.Columns.GridColumn>();

            // Check what columns need to be added or removed
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in GridViewMaterialQualityList.Columns)
            {
                // Designer columns have no source in Tag, so the cast gives null and they fall to
                // the else branch, where being bound keeps them. For example, with sources A and B
                // and model columns for A and C, C is removed and B is added.
                if (geologicalModelSources.Contains(column.Tag as GeologicalModelSource))
                {
                    // This column already exists on the grid.
                    geologicalModelSources.Remove(column.Tag as GeologicalModelSource);
                }
                else
                {
                    // Unbound columns are used for the model columns, to remove them as well.
                    if (column.UnboundType != UnboundColumnType.Bound)
                        unusedColumns.Add(column);
                }
            }

            // Remove unused block model columns.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in unusedColumns)
            {
                // Removal happens in a second loop because changing Columns while enumerating it
                // would throw.
                GridViewMaterialQualityList.Columns.Remove(column);
            }

            // Add new columns for block models that have been added.
            foreach (GeologicalModelSource blockmodelSource in geologicalModelSources)
            {
                AddColumnForModelSource(blockmodelSource);
            }

            // Must follow the additions so the new columns get their localized captions and the
            // best fit covers them.
            UpdateColumnCaptions();

            foreach (var bms in CurrentScenario.ScheduleDefinition.GeologicalModels)
                GeologicalSourceHelper.CheckForUnlinkedAttributes(CurrentScenario.ScheduleDefinition, bms);

            // false tells the binding source the schema is unchanged, so only the values are
            // re-read, including the unbound ones.
            materialQualityDefinitionBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Builds an unbound string column tagged with the source; the Tag is how
        /// UpdateCustomColumns and the unbound-data handler find the source again.
        /// </summary>
        private RepositoryItemAttributeLookupEdit AddColumnForModelSource(GeologicalModelSource g)
        {
            DevExpress.XtraGrid.Columns.GridColumn gridCol = GridViewMaterialQualityList.Columns.Add();
            
            // Set the caption
            gridCol.Caption = g.Name;

            gridCol.Tag = g;
            // Set unbound
            gridCol.UnboundType = UnboundColumnType.String;
            gridCol.Name = g.Name;
            // The counter suffix keeps the field name unique; the bound columns' field names come
            // from the designer.
            gridCol.FieldName = "blkmdl_" + g.Name + "_" + ColumnCount++;
            gridCol.Visible = true;

            var lookUpEdit = new RepositoryItemAttributeLookupEdit();
            lookUpEdit.PopupSizeable = false;
            lookUpEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lookUpEdit.ShowPopupCloseButton = false;
            lookUpEdit.NullText = "";
            lookUpEdit.DataSource = g.Model.Attributes;


            // The lambda captures g, so a refresh re-points both the live editor and the
            // repository item at the model's current attribute list before asking the helper to
            // update the attributes on the panel's task queue.
            lookUpEdit.UpdateDataSource +=
                (sender, args) =>
                    {
                        var la = sender as AttributeLookupEdit;
                        la.Properties.DataSource = g.Model.Attributes;
                        lookUpEdit.DataSource = g.Model.Attributes;
                        GeologicalModelHelper.UpdateAttributes(g, base.TaskQueue);
                    };
            lookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;

           
            gridCol.ColumnEdit = lookUpEdit;

            if (g is BlockModelSource)
            {
                // Only block model sources filter the attribute list to these types; other sources
                // list every attribute.
                lookUpEdit.View.ActiveFilterString = "[Type] = 'Real' Or [Type] = 'Float' Or [Type] = 'Calculated' Or [Type] = 'unknown'";
            }
            
            return lookUpEdit;
        }

        /// <summary>
        /// Columns for block models are named Block Model: {Block Model Name}
        /// </summary>
        private void UpdateColumnCaptions()
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in GridViewMaterialQualityList.Columns)
            {
                if (c.Tag is GeologicalModelSource)
                {
                    // Replaces the plain name set in AddColumnForModelSource with the localized
                    // mapped-attribute caption.
                    c.Caption = Localizer.Format(() => Properties.Resources.Format_MappedAttrColName, (c.Tag as GeologicalModelSource).Name);
                }
            }
            GridViewMaterialQualityList.BestFitColumns();
        }

        /// <summary>
        /// Supplies and stores values for the unbound model columns. On get it returns the mapped
        /// attribute, or null when there is no entry. On set it stores the value's text, or null
        /// when the user clears the cell, so a cleared mapping stays as a key with a null value
        /// instead of being removed.
        /// </summary>
        private void GridViewMaterialQualityList_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn c = e.Column;
            GeologicalModelSource gms = c.Tag as GeologicalModelSource;
            MaterialQualityDefinition mq = e.Row as MaterialQualityDefinition;
            
            if (mq != null && gms != null)
            {
                if (e.IsGetData)
                {
                    if (mq.ModelAttributes.ContainsKey(gms))
                        e.Value = mq.ModelAttributes[gms];
                    else
                        e.Value = null;
                }
                else if (e.IsSetData)
                {
                    mq.ModelAttributes[gms] = e.Value != null ? e.Value.ToString() : null;
                }
            }
            else
            {
                // Rows that are not definitions, or columns with no source in Tag, always show an
                // empty cell.
                e.Value = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container along with the components it tracks.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialQualitiesDefinitionPanel));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.materialQualityDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.GridViewMaterialQualityList = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemNameEditCode = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
            this.colWeightBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemLookUpWeightBy = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colReportBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemLookUpReportBy = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDecimalPlaces = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDecimals = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
            this.colModelAttributes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialQualityDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMaterialQualityList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNameEditCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLookUpWeightBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLookUpReportBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDecimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // materialQualityDefinitionBindingSource
            // 
            this.materialQualityDefinitionBindingSource.DataSource = typeof(MineSched.Model.MaterialQualityDefinition);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.materialQualityDefinitionBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.GridViewMaterialQualityList;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.itemLookUpWeightBy,
            this.itemLookUpReportBy,
            this.itemNameEditCode,
            this.repositoryItemDecimals,
            this.repositoryItemMemoExEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewMaterialQualityList});
            // 
            // GridViewMaterialQualityList
            // 
            this.GridViewMaterialQualityList.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.GridViewMaterialQualityList.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("GridViewMaterialQualityList.Appearance.Empty.BackColor")));
            this.GridViewMaterialQualityList.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("GridViewMaterialQualityList.Appearance.Empty.BackColor2")));
            this.GridViewMaterialQualityList.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("GridViewMaterialQualityList.Appearance.Empty.GradientMode")));
            this.GridViewMaterialQualityList.Appearance.Empty.Options.UseBackColor = true;
            this.GridViewMaterialQualityList.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("GridViewMaterialQualityList.Appearance.FocusedRow.BackColor")));
            this.GridViewMaterialQualityList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GridViewMaterialQualityList.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("GridViewMaterialQualityList.Appearance.HideSelectionRow.BackColor")));
            this.GridViewMaterialQualityList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.GridViewMaterialQualityList.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("GridViewMaterialQualityList.Appearance.SelectedRow.BackColor")));
            this.GridViewMaterialQualityList.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.GridViewMaterialQualityList.CellValueDefaultAppearance = appearanceObjectEx2;
            this.GridViewMaterialQualityList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCode,
            this.colWeightBy,
            this.colReportBy,
            this.colDecimalPlaces,
            this.colModelAttributes,
            this.colComments});
            this.GridViewMaterialQualityList.CommonControls = this.commonListControls1;
            this.GridViewMaterialQualityList.DisableMouseWheelInEditors = true;
            this.GridViewMaterialQualityList.GridControl = this.gridControl1;
            this.GridViewMaterialQualityList.Images = this.imageListHeaderIcons;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.GridViewMaterialQualityList.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.GridViewMaterialQualityList.IndicatorWidth = 32;
            this.GridViewMaterialQualityList.Name = "GridViewMaterialQualityList";
            this.GridViewMaterialQualityList.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.GridViewMaterialQualityList.OptionsCustomization.AllowColumnMoving = false;
            this.GridViewMaterialQualityList.OptionsCustomization.AllowFilter = false;
            this.GridViewMaterialQualityList.OptionsCustomization.AllowGroup = false;
            this.GridViewMaterialQualityList.OptionsCustomization.AllowSort = false;
            this.GridViewMaterialQualityList.OptionsNavigation.AutoFocusNewRow = true;
            this.GridViewMaterialQualityList.OptionsSelection.EnableAppearanceHideSelection = false;
            this.GridViewMaterialQualityList.OptionsSelection.MultiSelect = true;
            this.GridViewMaterialQualityList.OptionsView.ColumnAutoWidth = false;
            this.GridViewMaterialQualityList.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.GridViewMaterialQualityList.OptionsView.ShowGroupPanel = false;
            this.GridViewMaterialQualityList.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.GridViewMaterialQualityList_CustomUnboundColumnData);
            // 
            // colCode
            // 
            resources.ApplyResources(this.colCode, "colCode");
            this.colCode.ColumnEdit = this.itemNameEditCode;
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            // 
            // itemNameEditCode
            // 
            resources.ApplyResources(this.itemNameEditCode, "itemNameEditCode");
            this.itemNameEditCode.Name = "itemNameEditCode";
            this.itemNameEditCode.ValidateOnEnterKey = true;
            // 
            // colWeightBy
            // 
            resources.ApplyResources(this.colWeightBy, "colWeightBy");
            this.colWeightBy.ColumnEdit = this.itemLookUpWeightBy;
            this.colWeightBy.FieldName = "WeightBy";
            this.colWeightBy.Name = "colWeightBy";
            // 
            // itemLookUpWeightBy
            // 
            resources.ApplyResources(this.itemLookUpWeightBy, "itemLookUpWeightBy");
            this.itemLookUpWeightBy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("itemLookUpWeightBy.Buttons"))))});
            this.itemLookUpWeightBy.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("itemLookUpWeightBy.Columns"), resources.GetString("itemLookUpWeightBy.Columns1"), ((int)(resources.GetObject("itemLookUpWeightBy.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("itemLookUpWeightBy.Columns3"))), resources.GetString("itemLookUpWeightBy.Columns4"), ((bool)(resources.GetObject("itemLookUpWeightBy.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("itemLookUpWeightBy.Columns6"))))});
            this.itemLookUpWeightBy.DisplayMember = "DisplayValue";
            this.itemLookUpWeightBy.Name = "itemLookUpWeightBy";
            this.itemLookUpWeightBy.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.itemLookUpWeightBy.ValueMember = "StringValue";
            // 
            // colReportBy
            // 
            resources.ApplyResources(this.colReportBy, "colReportBy");
            this.colReportBy.ColumnEdit = this.itemLookUpReportBy;
            this.colReportBy.FieldName = "ReportBy";
            this.colReportBy.Name = "colReportBy";
            // 
            // itemLookUpReportBy
            // 
            resources.ApplyResources(this.itemLookUpReportBy, "itemLookUpReportBy");
            this.itemLookUpReportBy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("itemLookUpReportBy.Buttons"))))});
            this.itemLookUpReportBy.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("itemLookUpReportBy.Columns"), resources.GetString("itemLookUpReportBy.Columns1"))});
            this.itemLookUpReportBy.DisplayMember = "DisplayValue";
            this.itemLookUpReportBy.Name = "itemLookUpReportBy";
            this.itemLookUpReportBy.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.itemLookUpReportBy.ValueMember = "StringValue";
            // 
            // colDecimalPlaces
            // 
            resources.ApplyResources(this.colDecimalPlaces, "colDecimalPlaces");
            this.colDecimalPlaces.ColumnEdit = this.repositoryItemDecimals;
            this.colDecimalPlaces.FieldName = "DecimalPlaces";
            this.colDecimalPlaces.Name = "colDecimalPlaces";
            // 
            // repositoryItemDecimals
            // 
            resources.ApplyResources(this.repositoryItemDecimals, "repositoryItemDecimals");
            this.repositoryItemDecimals.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDecimals.Buttons"))), resources.GetString("repositoryItemDecimals.Buttons1"), ((int)(resources.GetObject("repositoryItemDecimals.Buttons2"))), ((bool)(resources.GetObject("repositoryItemDecimals.Buttons3"))), ((bool)(resources.GetObject("repositoryItemDecimals.Buttons4"))), ((bool)(resources.GetObject("repositoryItemDecimals.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDecimals.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDecimals.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemDecimals.Buttons8"), resources.GetObject("repositoryItemDecimals.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemDecimals.Buttons10"))), ((bool)(resources.GetObject("repositoryItemDecimals.Buttons11"))))});
            this.repositoryItemDecimals.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.repositoryItemDecimals.Name = "repositoryItemDecimals";
            // 
            // colModelAttributes
            // 
            resources.ApplyResources(this.colModelAttributes, "colModelAttributes");
            this.colModelAttributes.FieldName = "ModelAttributes";
            this.colModelAttributes.Name = "colModelAttributes";
            this.colModelAttributes.OptionsColumn.ReadOnly = true;
            // 
            // colComments
            // 
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.ColumnEdit = this.repositoryItemMemoExEdit1;
            this.colComments.FieldName = "Comments";
            this.colComments.MinWidth = 90;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemMemoExEdit1
            // 
            resources.ApplyResources(this.repositoryItemMemoExEdit1, "repositoryItemMemoExEdit1");
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            this.repositoryItemMemoExEdit1.PopupFormSize = new System.Drawing.Size(300, 150);
            this.repositoryItemMemoExEdit1.ShowIcon = false;
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Qualities";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "MaterialQualitiesDefinitionPanel";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialQualityDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMaterialQualityList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNameEditCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLookUpWeightBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLookUpReportBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDecimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its DataSource is either the scenario's definitions list or, when no scenario is
        /// connected, just the item type.
        /// </summary>
        private System.Windows.Forms.BindingSource materialQualityDefinitionBindingSource; 
        private DX.Grids.MineSchedGridControl gridControl1;
        private DX.Editors.RepositoryItemNameEdit itemNameEditCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit itemLookUpWeightBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit itemLookUpReportBy;
        /// <summary>
        /// InitializeComponent caps this editor at a maximum of 6 for DecimalPlaces.
        /// </summary>
        private DX.Editors.RepositoryItemMineSchedSpinEdit repositoryItemDecimals;
        private DX.CommonListControls commonListControls1;
        /// <summary>
        /// Its designer-created columns are all bound, so UpdateCustomColumns never removes them;
        /// only the unbound model columns are added and dropped.
        /// </summary>
        private DX.Grids.MineSchedGridView GridViewMaterialQualityList;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        /// <summary>
        /// Read-only column bound to the whole ModelAttributes dictionary; individual mappings are
        /// edited through the per-source unbound columns.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colModelAttributes;
        private DevExpress.XtraGrid.Columns.GridColumn colWeightBy;
        private DevExpress.XtraGrid.Columns.GridColumn colReportBy;
        private DevExpress.XtraGrid.Columns.GridColumn colDecimalPlaces;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private ImageList imageListHeaderIcons;

        #endregion
    }
}
