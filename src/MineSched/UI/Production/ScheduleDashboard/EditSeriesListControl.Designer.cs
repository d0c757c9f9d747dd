namespace MineSched.UI.Production.ScheduleDashboard
{
    partial class EditSeriesListControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSeriesListControl));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mineSchedGridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceSeries = new System.Windows.Forms.BindingSource(this.components);
            this.mineSchedGridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChartedQuality = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxMaterialQuality = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colDevelopmentLocations = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemWildcardEditDevelopmentLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colProductionLocations = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemWildcardEditProductionLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colMaterials = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemWildcardEditMaterialClasses = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colResources = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemWildcardEditResources = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colTextParameters = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextParametersEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colMovement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditMovement = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditChartType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAxis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAxis = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colColour = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.colorEditModifier1 = new MineSched.UI.DX.ColorEditModifier(this.components);
            this.bindingSourceChart = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxMaterialQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditDevelopmentLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditProductionLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditMaterialClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextParametersEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMovement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditChartType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceChart)).BeginInit();
            this.SuspendLayout();
            // 
            // mineSchedGridControl1
            // 
            this.mineSchedGridControl1.DataSource = this.bindingSourceSeries;
            resources.ApplyResources(this.mineSchedGridControl1, "mineSchedGridControl1");
            this.mineSchedGridControl1.MainView = this.mineSchedGridView1;
            this.mineSchedGridControl1.Name = "mineSchedGridControl1";
            this.mineSchedGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditChartType,
            this.repositoryItemLookUpEditAxis,
            this.repositoryItemComboBoxMaterialQuality,
            this.repositoryItemWildcardEditProductionLocations,
            this.repositoryItemWildcardEditMaterialClasses,
            this.repositoryItemLookUpEditMovement,
            this.repositoryItemColorEdit,
            this.repositoryItemWildcardEditResources,
            this.repositoryItemWildcardEditDevelopmentLocations,
            this.repositoryItemTextParametersEdit});
            this.mineSchedGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedGridView1});
            // 
            // bindingSourceSeries
            // 
            this.bindingSourceSeries.DataSource = typeof(MineSched.Model.Charting.SeriesDefinition);
            // 
            // mineSchedGridView1
            // 
            this.mineSchedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.mineSchedGridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.Empty.BackColor")));
            this.mineSchedGridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.Empty.BackColor2")));
            this.mineSchedGridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mineSchedGridView1.Appearance.Empty.GradientMode")));
            this.mineSchedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.FocusedRow.BackColor")));
            this.mineSchedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.HideSelectionRow.BackColor")));
            this.mineSchedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.SelectedRow.BackColor")));
            this.mineSchedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.mineSchedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.mineSchedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colChartedQuality,
            this.colDevelopmentLocations,
            this.colProductionLocations,
            this.colMaterials,
            this.colResources,
            this.colTextParameters,
            this.colMovement,
            this.colType,
            this.colAxis,
            this.colColour});
            this.mineSchedGridView1.CommonControls = this.commonListControls1;
            this.mineSchedGridView1.DisableMouseWheelInEditors = true;
            this.mineSchedGridView1.GridControl = this.mineSchedGridControl1;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.mineSchedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.mineSchedGridView1.IndicatorWidth = 32;
            this.mineSchedGridView1.Name = "mineSchedGridView1";
            this.mineSchedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mineSchedGridView1.OptionsCustomization.AllowColumnMoving = false;
            this.mineSchedGridView1.OptionsCustomization.AllowFilter = false;
            this.mineSchedGridView1.OptionsCustomization.AllowGroup = false;
            this.mineSchedGridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.mineSchedGridView1.OptionsCustomization.AllowSort = false;
            this.mineSchedGridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.mineSchedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mineSchedGridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mineSchedGridView1.OptionsSelection.MultiSelect = true;
            this.mineSchedGridView1.OptionsView.ColumnAutoWidth = false;
            this.mineSchedGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mineSchedGridView1.OptionsView.ShowGroupPanel = false;
            this.mineSchedGridView1.RowColumnEnabled += new System.EventHandler<MineSched.UI.DX.Grids.RowColumnEnabledEventArgs>(this.mineSchedGridView1_RowColumnEnabled);
            this.mineSchedGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.mineSchedGridView1_CustomUnboundColumnData);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "UniqueName";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // colChartedQuality
            // 
            resources.ApplyResources(this.colChartedQuality, "colChartedQuality");
            this.colChartedQuality.ColumnEdit = this.repositoryItemComboBoxMaterialQuality;
            this.colChartedQuality.FieldName = "ChartedQuality";
            this.colChartedQuality.Name = "colChartedQuality";
            // 
            // repositoryItemComboBoxMaterialQuality
            // 
            this.repositoryItemComboBoxMaterialQuality.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemComboBoxMaterialQuality, "repositoryItemComboBoxMaterialQuality");
            this.repositoryItemComboBoxMaterialQuality.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxMaterialQuality.Buttons"))))});
            this.repositoryItemComboBoxMaterialQuality.Name = "repositoryItemComboBoxMaterialQuality";
            this.repositoryItemComboBoxMaterialQuality.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colDevelopmentLocations
            // 
            resources.ApplyResources(this.colDevelopmentLocations, "colDevelopmentLocations");
            this.colDevelopmentLocations.ColumnEdit = this.repositoryItemWildcardEditDevelopmentLocations;
            this.colDevelopmentLocations.FieldName = "DevelopmentLocations";
            this.colDevelopmentLocations.Name = "colDevelopmentLocations";
            // 
            // repositoryItemWildcardEditDevelopmentLocations
            // 
            this.repositoryItemWildcardEditDevelopmentLocations.AssignedWildcardDisplayText = null;
            this.repositoryItemWildcardEditDevelopmentLocations.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemWildcardEditDevelopmentLocations, "repositoryItemWildcardEditDevelopmentLocations");
            this.repositoryItemWildcardEditDevelopmentLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons1"))), resources.GetString("repositoryItemWildcardEditDevelopmentLocations.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemWildcardEditDevelopmentLocations.Buttons9"), resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons12"))))});
            this.repositoryItemWildcardEditDevelopmentLocations.Name = "repositoryItemWildcardEditDevelopmentLocations";
            // 
            // colProductionLocations
            // 
            resources.ApplyResources(this.colProductionLocations, "colProductionLocations");
            this.colProductionLocations.ColumnEdit = this.repositoryItemWildcardEditProductionLocations;
            this.colProductionLocations.FieldName = "ProductionStockpileAndFillLocations";
            this.colProductionLocations.Name = "colProductionLocations";
            // 
            // repositoryItemWildcardEditProductionLocations
            // 
            this.repositoryItemWildcardEditProductionLocations.AssignedWildcardDisplayText = null;
            this.repositoryItemWildcardEditProductionLocations.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemWildcardEditProductionLocations, "repositoryItemWildcardEditProductionLocations");
            this.repositoryItemWildcardEditProductionLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons1"))), resources.GetString("repositoryItemWildcardEditProductionLocations.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemWildcardEditProductionLocations.Buttons9"), resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditProductionLocations.Buttons12"))))});
            this.repositoryItemWildcardEditProductionLocations.Name = "repositoryItemWildcardEditProductionLocations";
            this.repositoryItemWildcardEditProductionLocations.SortedNatural = true;
            this.repositoryItemWildcardEditProductionLocations.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colMaterials
            // 
            resources.ApplyResources(this.colMaterials, "colMaterials");
            this.colMaterials.ColumnEdit = this.repositoryItemWildcardEditMaterialClasses;
            this.colMaterials.FieldName = "Materials";
            this.colMaterials.Name = "colMaterials";
            // 
            // repositoryItemWildcardEditMaterialClasses
            // 
            this.repositoryItemWildcardEditMaterialClasses.AssignedWildcardDisplayText = null;
            this.repositoryItemWildcardEditMaterialClasses.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemWildcardEditMaterialClasses, "repositoryItemWildcardEditMaterialClasses");
            this.repositoryItemWildcardEditMaterialClasses.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons1"))), resources.GetString("repositoryItemWildcardEditMaterialClasses.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemWildcardEditMaterialClasses.Buttons9"), resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterialClasses.Buttons12"))))});
            this.repositoryItemWildcardEditMaterialClasses.Name = "repositoryItemWildcardEditMaterialClasses";
            this.repositoryItemWildcardEditMaterialClasses.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colResources
            // 
            resources.ApplyResources(this.colResources, "colResources");
            this.colResources.ColumnEdit = this.repositoryItemWildcardEditResources;
            this.colResources.FieldName = "Resources";
            this.colResources.Name = "colResources";
            // 
            // repositoryItemWildcardEditResources
            // 
            this.repositoryItemWildcardEditResources.AssignedWildcardDisplayText = null;
            this.repositoryItemWildcardEditResources.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemWildcardEditResources, "repositoryItemWildcardEditResources");
            this.repositoryItemWildcardEditResources.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons1"))), resources.GetString("repositoryItemWildcardEditResources.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditResources.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditResources.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditResources.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("repositoryItemWildcardEditResources.Buttons9"), resources.GetObject("repositoryItemWildcardEditResources.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditResources.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons12"))))});
            this.repositoryItemWildcardEditResources.Name = "repositoryItemWildcardEditResources";
            this.repositoryItemWildcardEditResources.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colTextParameters
            // 
            resources.ApplyResources(this.colTextParameters, "colTextParameters");
            this.colTextParameters.ColumnEdit = this.repositoryItemTextParametersEdit;
            this.colTextParameters.FieldName = "TextParameters";
            this.colTextParameters.Name = "colTextParameters";
            this.colTextParameters.OptionsFilter.AllowAutoFilter = false;
            this.colTextParameters.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemTextParametersEdit
            // 
            this.repositoryItemTextParametersEdit.AssignedWildcardDisplayText = null;
            this.repositoryItemTextParametersEdit.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemTextParametersEdit, "repositoryItemTextParametersEdit");
            this.repositoryItemTextParametersEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTextParametersEdit.Buttons"))), resources.GetString("repositoryItemTextParametersEdit.Buttons1"), ((int)(resources.GetObject("repositoryItemTextParametersEdit.Buttons2"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons3"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons4"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemTextParametersEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemTextParametersEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("repositoryItemTextParametersEdit.Buttons8"), resources.GetString("repositoryItemTextParametersEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemTextParametersEdit.Buttons10"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTextParametersEdit.Buttons12"))), resources.GetString("repositoryItemTextParametersEdit.Buttons13"), ((int)(resources.GetObject("repositoryItemTextParametersEdit.Buttons14"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons15"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons16"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemTextParametersEdit.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemTextParametersEdit.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, resources.GetString("repositoryItemTextParametersEdit.Buttons20"), resources.GetString("repositoryItemTextParametersEdit.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemTextParametersEdit.Buttons22"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons23")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTextParametersEdit.Buttons24"))), resources.GetString("repositoryItemTextParametersEdit.Buttons25"), ((int)(resources.GetObject("repositoryItemTextParametersEdit.Buttons26"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons27"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons28"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons29"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemTextParametersEdit.Buttons30"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemTextParametersEdit.Buttons31"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, resources.GetString("repositoryItemTextParametersEdit.Buttons32"), resources.GetObject("repositoryItemTextParametersEdit.Buttons33"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemTextParametersEdit.Buttons34"))), ((bool)(resources.GetObject("repositoryItemTextParametersEdit.Buttons35"))))});
            this.repositoryItemTextParametersEdit.CaseSensitiveComparisons = false;
            this.repositoryItemTextParametersEdit.Name = "repositoryItemTextParametersEdit";
            this.repositoryItemTextParametersEdit.OnlySpaceIsSeparator = false;
            this.repositoryItemTextParametersEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.repositoryItemTextParametersEdit.ShowWildcardAll = false;
            this.repositoryItemTextParametersEdit.ShowWildcardNothing = false;
            this.repositoryItemTextParametersEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemTextParametersEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemTextParametersEdit_ButtonClick);
            this.repositoryItemTextParametersEdit.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colMovement
            // 
            resources.ApplyResources(this.colMovement, "colMovement");
            this.colMovement.ColumnEdit = this.repositoryItemLookUpEditMovement;
            this.colMovement.FieldName = "Movement";
            this.colMovement.Name = "colMovement";
            // 
            // repositoryItemLookUpEditMovement
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditMovement, "repositoryItemLookUpEditMovement");
            this.repositoryItemLookUpEditMovement.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditMovement.Buttons"))))});
            this.repositoryItemLookUpEditMovement.Name = "repositoryItemLookUpEditMovement";
            this.repositoryItemLookUpEditMovement.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            this.colType.ColumnEdit = this.repositoryItemLookUpEditChartType;
            this.colType.FieldName = "Type";
            this.colType.MinWidth = 92;
            this.colType.Name = "colType";
            // 
            // repositoryItemLookUpEditChartType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditChartType, "repositoryItemLookUpEditChartType");
            this.repositoryItemLookUpEditChartType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditChartType.Buttons"))))});
            this.repositoryItemLookUpEditChartType.Name = "repositoryItemLookUpEditChartType";
            this.repositoryItemLookUpEditChartType.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colAxis
            // 
            resources.ApplyResources(this.colAxis, "colAxis");
            this.colAxis.ColumnEdit = this.repositoryItemLookUpEditAxis;
            this.colAxis.FieldName = "Axis";
            this.colAxis.Name = "colAxis";
            this.colAxis.OptionsColumn.FixedWidth = true;
            // 
            // repositoryItemLookUpEditAxis
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAxis, "repositoryItemLookUpEditAxis");
            this.repositoryItemLookUpEditAxis.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAxis.Buttons"))))});
            this.repositoryItemLookUpEditAxis.Name = "repositoryItemLookUpEditAxis";
            this.repositoryItemLookUpEditAxis.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // colColour
            // 
            resources.ApplyResources(this.colColour, "colColour");
            this.colColour.ColumnEdit = this.repositoryItemColorEdit;
            this.colColour.FieldName = "ActualColour";
            this.colColour.Name = "colColour";
            this.colColour.OptionsColumn.FixedWidth = true;
            this.colColour.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemColorEdit
            // 
            this.repositoryItemColorEdit.ActionButtonIndex = 1;
            this.repositoryItemColorEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemColorEdit, "repositoryItemColorEdit");
            this.repositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit.Buttons1"))))});
            this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
            this.repositoryItemColorEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemColorEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColorEdit_ButtonClick);
            this.repositoryItemColorEdit.EditValueChanged += new System.EventHandler(this.cellEditor_EditValueChanged);
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Series";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            // 
            // bindingSourceChart
            // 
            this.bindingSourceChart.DataSource = typeof(MineSched.Model.Charting.ChartDefinition);
            // 
            // EditSeriesListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mineSchedGridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "EditSeriesListControl";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxMaterialQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditDevelopmentLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditProductionLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditMaterialClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextParametersEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMovement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditChartType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceChart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MineSched.UI.DX.Grids.MineSchedGridControl mineSchedGridControl1;
        private System.Windows.Forms.BindingSource bindingSourceSeries;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private MineSched.UI.DX.Grids.MineSchedGridView mineSchedGridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colAxis;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditChartType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAxis;
        private DevExpress.XtraGrid.Columns.GridColumn colChartedQuality;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxMaterialQuality;
        private DevExpress.XtraGrid.Columns.GridColumn colColour;
        private DevExpress.XtraGrid.Columns.GridColumn colProductionLocations;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditProductionLocations;
        private DevExpress.XtraGrid.Columns.GridColumn colMaterials;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditMaterialClasses;
        private DevExpress.XtraGrid.Columns.GridColumn colMovement;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditMovement;
        private MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit repositoryItemColorEdit;
        private MineSched.UI.DX.ColorEditModifier colorEditModifier1;
        private DevExpress.XtraGrid.Columns.GridColumn colResources;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditResources;
        private DevExpress.XtraGrid.Columns.GridColumn colDevelopmentLocations;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditDevelopmentLocations;
        private DevExpress.XtraGrid.Columns.GridColumn colTextParameters;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemTextParametersEdit;
        private System.Windows.Forms.BindingSource bindingSourceChart;
    }
}
