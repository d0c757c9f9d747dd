namespace MineSched.UI.SetupSchedule.Detail
{
    partial class BaseGroupConstraintsSummary
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseGroupConstraintsSummary));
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
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.groupLocationConstraintRuleBindingSource = new System.Windows.Forms.BindingSource();
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colHeadings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.HeadingsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colLocations = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LocationsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colMaterials = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MaterialsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProductionUnitComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateOrEvent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateEventEdit = new MineSched.UI.DX.Editors.RepositoryItemDateEventEdit();
            this.colDelay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DelaySpinEdit = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
            this.colUserOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CommentMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedSpreadsheet1 = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            this.advancedModeController1 = new MineSched.UI.DX.AdvancedModeController();
            this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier();
            this.repositoryItemNumericEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLocationConstraintRuleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductionUnitComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentMemoExEdit)).BeginInit();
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
            this.colActive.FieldName = "Active";
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Location constraints";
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
            // gridControl1
            // 
            this.gridControl1.DataSource = this.groupLocationConstraintRuleBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CommentMemoExEdit,
            this.ProductionUnitComboBox,
            this.DateEventEdit,
            this.MaterialsWildcardEdit,
            this.DelaySpinEdit,
            this.HeadingsWildcardEdit,
            this.LocationsWildcardEdit,
            this.repositoryItemNumericEdit});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // groupLocationConstraintRuleBindingSource
            // 
            this.groupLocationConstraintRuleBindingSource.DataSource = typeof(MineSched.Model.GroupLocationConstraintRule);
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.AllowGroupingBehaviour = true;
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
            this.colHeadings,
            this.colLocations,
            this.colMaterials,
            this.colUnit,
            this.colValue,
            this.colDateOrEvent,
            this.colDelay,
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
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            // 
            // colHeadings
            // 
            this.colHeadings.ColumnEdit = this.HeadingsWildcardEdit;
            this.colHeadings.FieldName = "Headings";
            this.colHeadings.Name = "colHeadings";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colHeadings, true);
            resources.ApplyResources(this.colHeadings, "colHeadings");
            // 
            // HeadingsWildcardEdit
            // 
            this.HeadingsWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.HeadingsWildcardEdit, "HeadingsWildcardEdit");
            this.HeadingsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("HeadingsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("HeadingsWildcardEdit.Buttons1"))), resources.GetString("HeadingsWildcardEdit.Buttons2"), ((int)(resources.GetObject("HeadingsWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("HeadingsWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("HeadingsWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("HeadingsWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("HeadingsWildcardEdit.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("HeadingsWildcardEdit.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("HeadingsWildcardEdit.Buttons9"), resources.GetObject("HeadingsWildcardEdit.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("HeadingsWildcardEdit.Buttons11"))), ((bool)(resources.GetObject("HeadingsWildcardEdit.Buttons12"))))});
            this.HeadingsWildcardEdit.Name = "HeadingsWildcardEdit";
            // 
            // colLocations
            // 
            this.colLocations.ColumnEdit = this.LocationsWildcardEdit;
            this.colLocations.FieldName = "Locations";
            this.colLocations.Name = "colLocations";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colLocations, true);
            resources.ApplyResources(this.colLocations, "colLocations");
            // 
            // LocationsWildcardEdit
            // 
            this.LocationsWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.LocationsWildcardEdit, "LocationsWildcardEdit");
            this.LocationsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LocationsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LocationsWildcardEdit.Buttons1"))), resources.GetString("LocationsWildcardEdit.Buttons2"), ((int)(resources.GetObject("LocationsWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("LocationsWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("LocationsWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("LocationsWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("LocationsWildcardEdit.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("LocationsWildcardEdit.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("LocationsWildcardEdit.Buttons9"), resources.GetObject("LocationsWildcardEdit.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("LocationsWildcardEdit.Buttons11"))), ((bool)(resources.GetObject("LocationsWildcardEdit.Buttons12"))))});
            this.LocationsWildcardEdit.Name = "LocationsWildcardEdit";
            this.LocationsWildcardEdit.SortedNatural = true;
            // 
            // colMaterials
            // 
            this.colMaterials.ColumnEdit = this.MaterialsWildcardEdit;
            this.colMaterials.FieldName = "Materials";
            this.colMaterials.Name = "colMaterials";
            resources.ApplyResources(this.colMaterials, "colMaterials");
            // 
            // MaterialsWildcardEdit
            // 
            this.MaterialsWildcardEdit.AssignedWildcardDisplayText = null;
            resources.ApplyResources(this.MaterialsWildcardEdit, "MaterialsWildcardEdit");
            this.MaterialsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons1"))), resources.GetString("MaterialsWildcardEdit.Buttons2"), ((int)(resources.GetObject("MaterialsWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("MaterialsWildcardEdit.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("MaterialsWildcardEdit.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("MaterialsWildcardEdit.Buttons9"), resources.GetObject("MaterialsWildcardEdit.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("MaterialsWildcardEdit.Buttons11"))), ((bool)(resources.GetObject("MaterialsWildcardEdit.Buttons12"))))});
            this.MaterialsWildcardEdit.Name = "MaterialsWildcardEdit";
            this.MaterialsWildcardEdit.ShowWildcardNothing = false;
            // 
            // colUnit
            // 
            this.colUnit.ColumnEdit = this.ProductionUnitComboBox;
            this.colUnit.FieldName = "Unit";
            this.colUnit.Name = "colUnit";
            resources.ApplyResources(this.colUnit, "colUnit");
            // 
            // ProductionUnitComboBox
            // 
            resources.ApplyResources(this.ProductionUnitComboBox, "ProductionUnitComboBox");
            this.ProductionUnitComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ProductionUnitComboBox.Buttons"))))});
            this.ProductionUnitComboBox.Name = "ProductionUnitComboBox";
            this.ProductionUnitComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ItemComboBoxUnits_QueryPopUp);
            // 
            // colValue
            // 
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colValue, true);
            resources.ApplyResources(this.colValue, "colValue");
            // 
            // colDateOrEvent
            // 
            resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
            this.colDateOrEvent.ColumnEdit = this.DateEventEdit;
            this.colDateOrEvent.FieldName = "DateOrEvent";
            this.colDateOrEvent.Name = "colDateOrEvent";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEvent, true);
            // 
            // DateEventEdit
            // 
            resources.ApplyResources(this.DateEventEdit, "DateEventEdit");
            this.DateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons"))), resources.GetString("DateEventEdit.Buttons1"), ((int)(resources.GetObject("DateEventEdit.Buttons2"))), ((bool)(resources.GetObject("DateEventEdit.Buttons3"))), ((bool)(resources.GetObject("DateEventEdit.Buttons4"))), ((bool)(resources.GetObject("DateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("DateEventEdit.Buttons8"), resources.GetObject("DateEventEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons10"))), ((bool)(resources.GetObject("DateEventEdit.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DateEventEdit.Buttons12"))), resources.GetString("DateEventEdit.Buttons13"), ((int)(resources.GetObject("DateEventEdit.Buttons14"))), ((bool)(resources.GetObject("DateEventEdit.Buttons15"))), ((bool)(resources.GetObject("DateEventEdit.Buttons16"))), ((bool)(resources.GetObject("DateEventEdit.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DateEventEdit.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("DateEventEdit.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("DateEventEdit.Buttons20"), resources.GetObject("DateEventEdit.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DateEventEdit.Buttons22"))), ((bool)(resources.GetObject("DateEventEdit.Buttons23"))))});
            this.DateEventEdit.Mask.EditMask = resources.GetString("DateEventEdit.Mask.EditMask");
            this.DateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("DateEventEdit.Mask.MaskType")));
            this.DateEventEdit.Name = "DateEventEdit";
            this.DateEventEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEventEdit.BuildingEvent += new System.EventHandler<MineSched.UI.DX.Editors.BuildingEventEventArgs>(this.DateEventEdit_BuildingEvent);
            // 
            // colDelay
            // 
            this.colDelay.ColumnEdit = this.DelaySpinEdit;
            this.colDelay.FieldName = "Delay";
            this.colDelay.Name = "colDelay";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDelay, true);
            resources.ApplyResources(this.colDelay, "colDelay");
            // 
            // DelaySpinEdit
            // 
            resources.ApplyResources(this.DelaySpinEdit, "DelaySpinEdit");
            this.DelaySpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("DelaySpinEdit.Buttons"))), resources.GetString("DelaySpinEdit.Buttons1"), ((int)(resources.GetObject("DelaySpinEdit.Buttons2"))), ((bool)(resources.GetObject("DelaySpinEdit.Buttons3"))), ((bool)(resources.GetObject("DelaySpinEdit.Buttons4"))), ((bool)(resources.GetObject("DelaySpinEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("DelaySpinEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("DelaySpinEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, resources.GetString("DelaySpinEdit.Buttons8"), resources.GetObject("DelaySpinEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("DelaySpinEdit.Buttons10"))), ((bool)(resources.GetObject("DelaySpinEdit.Buttons11"))))});
            this.DelaySpinEdit.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.DelaySpinEdit.Name = "DelaySpinEdit";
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
            this.colComments.ColumnEdit = this.CommentMemoExEdit;
            this.colComments.FieldName = "Comments";
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.MinWidth = 90;
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colComments, true);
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
            this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.GroupLocationConstraints;
            this.advancedModeController1.NormalControlBindingSource = this.groupLocationConstraintRuleBindingSource;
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
            // BaseGroupConstraintsSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "BaseGroupConstraintsSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLocationConstraintRuleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeadingsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductionUnitComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEventEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommentMemoExEdit)).EndInit();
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

        protected MineSched.UI.DX.CommonListControls commonListControls1;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ProductionUnitComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit CommentMemoExEdit;
        private MineSched.UI.DX.Editors.RepositoryItemDateEventEdit DateEventEdit;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit MaterialsWildcardEdit;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageGrid;
        private DevExpress.XtraTab.XtraTabPage tabPageSpreadsheet;
        private MineSched.UI.Spreadsheet.MineSchedSpreadsheet mineSchedSpreadsheet1;
        private MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit DelaySpinEdit;
        protected MineSched.UI.DX.AdvancedModeController advancedModeController1;
        private System.Windows.Forms.BindingSource groupLocationConstraintRuleBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colHeadings;
        private DevExpress.XtraGrid.Columns.GridColumn colLocations;
        private DevExpress.XtraGrid.Columns.GridColumn colMaterials;
        private DevExpress.XtraGrid.Columns.GridColumn colUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colDateOrEvent;
        private DevExpress.XtraGrid.Columns.GridColumn colDelay;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit HeadingsWildcardEdit;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit LocationsWildcardEdit;
        private MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
        private DevExpress.XtraGrid.Columns.GridColumn colUserOrder;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNumericEdit;
    }
}
