namespace MineSched.UI
{
    partial class ResourceCapacitiesSummary
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceCapacitiesSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resourceCapacityRuleBindingSource = new System.Windows.Forms.BindingSource();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colResourcesWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ResourceWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colCapacity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProductionUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProductionUnitComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colProductionMaterialsWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MaterialsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colDateOrEvent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateEventEdit = new MineSched.UI.DX.Editors.RepositoryItemDateEventEdit();
            this.colDateOrEventLag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
            this.colActivities = new DevExpress.XtraGrid.Columns.GridColumn();
            this.activitiesWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colUserOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CommentMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.enumValueBindingSource = new System.Windows.Forms.BindingSource();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedSpreadsheet1 = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            this.advancedModeController1 = new MineSched.UI.DX.AdvancedModeController();
            this.toolTipController = new DevExpress.Utils.ToolTipController();
            this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier();
            this.repositoryItemNumericEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceCapacityRuleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResourceWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductionUnitComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activitiesWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentMemoExEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumValueBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageGrid.SuspendLayout();
            this.tabPageSpreadsheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumericEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colActive.OptionsColumn.AllowMove = false;
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowAutoFilter = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            // 
            // resourceCapacityRuleBindingSource
            // 
            this.resourceCapacityRuleBindingSource.DataSource = typeof(MineSched.Model.ResourceCapacityRule);
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Resource capacities";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            this.commonListControls1.ActionRemove += new System.EventHandler(this.CommonListControls1_ActionRemove);
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.resourceCapacityRuleBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CommentMemoExEdit,
            this.ProductionUnitComboBox,
            this.DateEventEdit,
            this.MaterialsWildcardEdit,
            this.ResourceWildcardEdit,
            this.repositoryItemSpinEdit1,
            this.activitiesWildcardEdit,
            this.repositoryItemNumericEdit});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.AllowGroupingBehaviour = true;
            this.gridView1.AllowSortingBehaviour = true;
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
            this.colResourcesWildcard,
            this.colCapacity,
            this.colProductionUnit,
            this.colProductionMaterialsWildcard,
            this.colDateOrEvent,
            this.colDateOrEventLag,
            this.colActivities,
            this.colUserOrder,
            this.colComments});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.DisableMouseWheelInEditors = true;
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
            this.gridView1.IndicatorWidth = 30;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            // 
            // colResourcesWildcard
            // 
            resources.ApplyResources(this.colResourcesWildcard, "colResourcesWildcard");
            this.colResourcesWildcard.ColumnEdit = this.ResourceWildcardEdit;
            this.colResourcesWildcard.FieldName = "ResourcesWildcard";
            this.colResourcesWildcard.Name = "colResourcesWildcard";
            // 
            // ResourceWildcardEdit
            // 
            this.ResourceWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.ResourceWildcardEdit, "ResourceWildcardEdit");
            this.ResourceWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ResourceWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ResourceWildcardEdit.Buttons1"))), resources.GetString("ResourceWildcardEdit.Buttons2"), ((int)(resources.GetObject("ResourceWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("ResourceWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("ResourceWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("ResourceWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("ResourceWildcardEdit.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("ResourceWildcardEdit.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("ResourceWildcardEdit.Buttons9"), resources.GetObject("ResourceWildcardEdit.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ResourceWildcardEdit.Buttons11"))), ((bool)(resources.GetObject("ResourceWildcardEdit.Buttons12"))))});
            this.ResourceWildcardEdit.Name = "ResourceWildcardEdit";
            this.ResourceWildcardEdit.ShowWildcardNothing = false;
            this.ResourceWildcardEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colCapacity
            // 
            resources.ApplyResources(this.colCapacity, "colCapacity");
            this.colCapacity.FieldName = "Capacity";
            this.colCapacity.Name = "colCapacity";
            // 
            // colProductionUnit
            // 
            resources.ApplyResources(this.colProductionUnit, "colProductionUnit");
            this.colProductionUnit.ColumnEdit = this.ProductionUnitComboBox;
            this.colProductionUnit.FieldName = "ProductionUnit";
            this.colProductionUnit.Name = "colProductionUnit";
            // 
            // ProductionUnitComboBox
            // 
            resources.ApplyResources(this.ProductionUnitComboBox, "ProductionUnitComboBox");
            this.ProductionUnitComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ProductionUnitComboBox.Buttons"))))});
            this.ProductionUnitComboBox.Name = "ProductionUnitComboBox";
            this.ProductionUnitComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ItemComboBoxUnits_QueryPopUp);
            // 
            // colProductionMaterialsWildcard
            // 
            resources.ApplyResources(this.colProductionMaterialsWildcard, "colProductionMaterialsWildcard");
            this.colProductionMaterialsWildcard.ColumnEdit = this.MaterialsWildcardEdit;
            this.colProductionMaterialsWildcard.FieldName = "ProductionMaterialsWildcard";
            this.colProductionMaterialsWildcard.Name = "colProductionMaterialsWildcard";
            // 
            // MaterialsWildcardEdit
            // 
            this.MaterialsWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.MaterialsWildcardEdit, "MaterialsWildcardEdit");
            this.MaterialsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons1"))), resources.GetString("MaterialsWildcardEdit.Buttons2"), ((int)(resources.GetObject("MaterialsWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("MaterialsWildcardEdit.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("MaterialsWildcardEdit.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("MaterialsWildcardEdit.Buttons9"), resources.GetObject("MaterialsWildcardEdit.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("MaterialsWildcardEdit.Buttons11"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons12"))))});
            this.MaterialsWildcardEdit.Name = "MaterialsWildcardEdit";
            this.MaterialsWildcardEdit.ShowWildcardNothing = false;
            // 
            // colDateOrEvent
            // 
            resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
            this.colDateOrEvent.ColumnEdit = this.DateEventEdit;
            this.colDateOrEvent.FieldName = "DateOrEvent";
            this.colDateOrEvent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colDateOrEvent.Name = "colDateOrEvent";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEvent, true);
            // 
            // DateEventEdit
            // 
            resources.ApplyResources(this.DateEventEdit, "DateEventEdit");
            this.DateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons"))), resources.GetString("DateEventEdit.Buttons1"), ((int)(resources.GetObject("DateEventEdit.Buttons2"))), ((bool)(resources.GetObject("DateEventEdit.Buttons3"))), ((bool)(resources.GetObject("DateEventEdit.Buttons4"))), ((bool)(resources.GetObject("DateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("DateEventEdit.Buttons8"), resources.GetObject("DateEventEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons10"))), ((bool)(resources.GetObject("DateEventEdit.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons12"))), resources.GetString("DateEventEdit.Buttons13"), ((int)(resources.GetObject("DateEventEdit.Buttons14"))), ((bool)(resources.GetObject("DateEventEdit.Buttons15"))), ((bool)(resources.GetObject("DateEventEdit.Buttons16"))), ((bool)(resources.GetObject("DateEventEdit.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("DateEventEdit.Buttons20"), resources.GetObject("DateEventEdit.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons22"))), ((bool)(resources.GetObject("DateEventEdit.Buttons23"))))});
            this.DateEventEdit.Mask.EditMask = resources.GetString("DateEventEdit.Mask.EditMask");
            this.DateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("DateEventEdit.Mask.MaskType")));
            this.DateEventEdit.Name = "DateEventEdit";
            this.DateEventEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEventEdit.BuildingEvent += new System.EventHandler<MineSched.UI.DX.Editors.BuildingEventEventArgs>(this.DateEventEdit_BuildingEvent);
            // 
            // colDateOrEventLag
            // 
            resources.ApplyResources(this.colDateOrEventLag, "colDateOrEventLag");
            this.colDateOrEventLag.ColumnEdit = this.repositoryItemSpinEdit1;
            this.colDateOrEventLag.FieldName = "DateOrEventLag";
            this.colDateOrEventLag.Name = "colDateOrEventLag";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEventLag, true);
            // 
            // repositoryItemSpinEdit1
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))), resources.GetString("repositoryItemSpinEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemSpinEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemSpinEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemSpinEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("repositoryItemSpinEdit1.Buttons8"), resources.GetObject("repositoryItemSpinEdit1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemSpinEdit1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons11"))))});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // colActivities
            // 
            this.colActivities.ColumnEdit = this.activitiesWildcardEdit;
            this.colActivities.FieldName = "Activities";
            this.colActivities.Name = "colActivities";
            resources.ApplyResources(this.colActivities, "colActivities");
            // 
            // activitiesWildcardEdit
            // 
            this.activitiesWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.activitiesWildcardEdit, "activitiesWildcardEdit");
            this.activitiesWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("activitiesWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("activitiesWildcardEdit.Buttons1"))), resources.GetString("activitiesWildcardEdit.Buttons2"), ((int)(resources.GetObject("activitiesWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("activitiesWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("activitiesWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("activitiesWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("activitiesWildcardEdit.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("activitiesWildcardEdit.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, resources.GetString("activitiesWildcardEdit.Buttons9"), resources.GetObject("activitiesWildcardEdit.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("activitiesWildcardEdit.Buttons11"))), ((bool)(resources.GetObject("activitiesWildcardEdit.Buttons12"))))});
            this.activitiesWildcardEdit.Name = "activitiesWildcardEdit";
            // 
            // colUserOrder
            // 
            resources.ApplyResources(this.colUserOrder, "colUserOrder");
            this.colUserOrder.ColumnEdit = this.repositoryItemNumericEdit;
            this.colUserOrder.FieldName = "UserOrder";
            this.colUserOrder.MaxWidth = 70;
            this.colUserOrder.MinWidth = 70;
            this.colUserOrder.Name = "colUserOrder";
            this.colUserOrder.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colUserOrder.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colUserOrder.OptionsColumn.FixedWidth = true;
            // 
            // colComments
            // 
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.ColumnEdit = this.CommentMemoExEdit;
            this.colComments.FieldName = "Comments";
            this.colComments.MinWidth = 90;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // CommentMemoExEdit
            // 
            resources.ApplyResources(this.CommentMemoExEdit, "CommentMemoExEdit");
            this.CommentMemoExEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("CommentMemoExEdit.Buttons"))))});
            this.CommentMemoExEdit.Name = "CommentMemoExEdit";
            this.CommentMemoExEdit.PopupFormSize = new System.Drawing.Size(300, 150);
            this.CommentMemoExEdit.ShowIcon = false;
            // 
            // enumValueBindingSource
            // 
            this.enumValueBindingSource.DataSource = typeof(MineSched.Util.Localization.EnumValue);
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
            this.tabPageGrid.Name = "tabPageGrid";
            resources.ApplyResources(this.tabPageGrid, "tabPageGrid");
            // 
            // tabPageSpreadsheet
            // 
            this.tabPageSpreadsheet.Controls.Add(this.mineSchedSpreadsheet1);
            this.tabPageSpreadsheet.Name = "tabPageSpreadsheet";
            resources.ApplyResources(this.tabPageSpreadsheet, "tabPageSpreadsheet");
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
            this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.ResourceCapacities;
            this.advancedModeController1.NormalControlBindingSource = this.resourceCapacityRuleBindingSource;
            this.advancedModeController1.NormalPage = this.tabPageGrid;
            this.advancedModeController1.ScenarioAwareControl = this;
            // 
            // repositoryItemNumericEdit
            // 
            resources.ApplyResources(this.repositoryItemNumericEdit, "repositoryItemNumericEdit");
            this.repositoryItemNumericEdit.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemNumericEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemNumericEdit.Name = "repositoryItemNumericEdit";
            // 
            // ResourceCapacitiesSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ResourceCapacitiesSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceCapacityRuleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResourceWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductionUnitComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activitiesWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentMemoExEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumValueBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPageGrid.ResumeLayout(false);
            this.tabPageSpreadsheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumericEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraGrid.Columns.GridColumn colResourcesWildcard;
        private DevExpress.XtraGrid.Columns.GridColumn colCapacity;
        private DevExpress.XtraGrid.Columns.GridColumn colProductionUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colProductionMaterialsWildcard;
        private DevExpress.XtraGrid.Columns.GridColumn colDateOrEvent;
        private DevExpress.XtraGrid.Columns.GridColumn colDateOrEventLag;
        protected DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ProductionUnitComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit CommentMemoExEdit;
        private System.Windows.Forms.BindingSource enumValueBindingSource;
        private DX.Editors.RepositoryItemDateEventEdit DateEventEdit;
        private DX.Editors.RepositoryItemWildcardEdit MaterialsWildcardEdit;
        private DX.Editors.RepositoryItemWildcardEdit ResourceWildcardEdit;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageGrid;
        private DevExpress.XtraTab.XtraTabPage tabPageSpreadsheet;
        private Spreadsheet.MineSchedSpreadsheet mineSchedSpreadsheet1;
        private System.Windows.Forms.BindingSource resourceCapacityRuleBindingSource;
        private DX.Editors.RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit1;
        private DX.Grids.MineSchedGridControl gridControl1;
        private DX.Grids.MineSchedGridView gridView1;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private DevExpress.Utils.ToolTipController toolTipController;
        protected DX.AdvancedModeController advancedModeController1;
        private DevExpress.XtraGrid.Columns.GridColumn colActivities;
        private DX.Editors.RepositoryItemWildcardEdit activitiesWildcardEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colUserOrder;
        private DX.Grids.NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
        protected DX.CommonListControls commonListControls1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNumericEdit;
    }
}
