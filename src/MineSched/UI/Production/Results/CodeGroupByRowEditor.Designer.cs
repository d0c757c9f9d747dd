namespace MineSched.UI.Production.Results
{
	partial class CodeGroupByRowEditor
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeGroupByRowEditor));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			this.customReportCodeGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.vGridControl1 = new MineSched.UI.DX.Grids.MultiSelectVGridControl();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.columnsBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.buttonEditColumnActions = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemWildcardEditDevelopmentLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
			this.rowHeading = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.actionsRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.rowTitle = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.categoryRow1 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowCode = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.repositoryItemButtonEditCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.rowProductionFilter = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.repositoryItemWildcardEditLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
			this.rowDevelopmentFilter = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.rowMaterials = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.repositoryItemWildcardEditMaterials = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
			this.rowResources = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.repositoryItemWildcardEditResources = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
			this.rowMaterialMovement = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.lookUpEditMateralMovement = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.categoryRow2 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowFactor = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.rowGapAfter = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customReportCodeGroupBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.columnsBindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditColumnActions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditDevelopmentLocations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditLocations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditMaterials)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditMateralMovement)).BeginInit();
			this.SuspendLayout();
			// 
			// customReportCodeGroupBindingSource
			// 
			this.customReportCodeGroupBindingSource.DataSource = typeof(MineSched.Model.CustomReportCodeGroup);
			// 
			// vGridControl1
			// 
			this.vGridControl1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridControl1.Appearance.Empty.BackColor")));
			this.vGridControl1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("vGridControl1.Appearance.Empty.GradientMode")));
			this.vGridControl1.Appearance.Empty.Options.UseBackColor = true;
			this.vGridControl1.Appearance.FocusedRecord.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridControl1.Appearance.FocusedRecord.BackColor")));
			this.vGridControl1.Appearance.FocusedRecord.BackColor2 = ((System.Drawing.Color)(resources.GetObject("vGridControl1.Appearance.FocusedRecord.BackColor2")));
			this.vGridControl1.Appearance.FocusedRecord.Options.UseBackColor = true;
			resources.ApplyResources(this.vGridControl1, "vGridControl1");
			this.vGridControl1.ContextMenuStrip = this.contextMenuStrip1;
			this.vGridControl1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.vGridControl1.DataSource = this.columnsBindingSource1;
			this.vGridControl1.HeadingRow = null;
			this.vGridControl1.Name = "vGridControl1";
			this.vGridControl1.OptionsBehavior.AutoFocusNewRecord = true;
			this.vGridControl1.OptionsView.ShowButtons = false;
			this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.buttonEditColumnActions,
			this.repositoryItemWildcardEditDevelopmentLocations});
			this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
			this.rowHeading,
			this.actionsRow,
			this.rowTitle,
			this.categoryRow1,
			this.categoryRow2});
			this.vGridControl1.CustomUnboundData += new DevExpress.XtraVerticalGrid.Events.CustomDataEventHandler(this.vGridControl1_CustomUnboundData);
			this.vGridControl1.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.vGridControl1_FocusedRowChanged);
			this.vGridControl1.FocusedRecordChanged += new DevExpress.XtraVerticalGrid.Events.IndexChangedEventHandler(this.vGridControl1_FocusedRecordChanged);
			this.vGridControl1.RecordCellStyle += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventHandler(this.vGridControl1_RecordCellStyle);
			this.vGridControl1.CustomDrawRowValueCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler(this.vGridControl1_CustomDrawRowValueCell);
			this.vGridControl1.ShownEditor += new System.EventHandler(this.vGridControl1_ShownEditor);
			this.vGridControl1.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.vGridControl1_KeyDown);
			this.vGridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vGridControl1_KeyDown);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copyColumnsToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// copyColumnsToolStripMenuItem
			// 
			this.copyColumnsToolStripMenuItem.Name = "copyColumnsToolStripMenuItem";
			resources.ApplyResources(this.copyColumnsToolStripMenuItem, "copyColumnsToolStripMenuItem");
			this.copyColumnsToolStripMenuItem.Click += new System.EventHandler(this.copyColumnsToolStripMenuItem_Click);
			// 
			// columnsBindingSource1
			// 
			this.columnsBindingSource1.DataSource = typeof(MineSched.Model.CustomReportColumnDefinition);
			// 
			// buttonEditColumnActions
			// 
			resources.ApplyResources(this.buttonEditColumnActions, "buttonEditColumnActions");
			this.buttonEditColumnActions.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditColumnActions.Buttons"))), resources.GetString("buttonEditColumnActions.Buttons1"), ((int)(resources.GetObject("buttonEditColumnActions.Buttons2"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons3"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons4"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditColumnActions.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("buttonEditColumnActions.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("buttonEditColumnActions.Buttons8"), resources.GetObject("buttonEditColumnActions.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditColumnActions.Buttons10"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons11")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditColumnActions.Buttons12"))), resources.GetString("buttonEditColumnActions.Buttons13"), ((int)(resources.GetObject("buttonEditColumnActions.Buttons14"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons15"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons16"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditColumnActions.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("buttonEditColumnActions.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("buttonEditColumnActions.Buttons20"), resources.GetObject("buttonEditColumnActions.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditColumnActions.Buttons22"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons23")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditColumnActions.Buttons24"))), resources.GetString("buttonEditColumnActions.Buttons25"), ((int)(resources.GetObject("buttonEditColumnActions.Buttons26"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons27"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons28"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons29"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditColumnActions.Buttons30"))), ((System.Drawing.Image)(resources.GetObject("buttonEditColumnActions.Buttons31"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("buttonEditColumnActions.Buttons32"), resources.GetObject("buttonEditColumnActions.Buttons33"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditColumnActions.Buttons34"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons35")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditColumnActions.Buttons36"))), resources.GetString("buttonEditColumnActions.Buttons37"), ((int)(resources.GetObject("buttonEditColumnActions.Buttons38"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons39"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons40"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons41"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditColumnActions.Buttons42"))), ((System.Drawing.Image)(resources.GetObject("buttonEditColumnActions.Buttons43"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("buttonEditColumnActions.Buttons44"), resources.GetObject("buttonEditColumnActions.Buttons45"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditColumnActions.Buttons46"))), ((bool)(resources.GetObject("buttonEditColumnActions.Buttons47"))))});
			this.buttonEditColumnActions.Name = "buttonEditColumnActions";
			this.buttonEditColumnActions.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.buttonEditColumnActions.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditColumnActions_ButtonClick);
			// 
			// repositoryItemWildcardEditDevelopmentLocations
			// 
			this.repositoryItemWildcardEditDevelopmentLocations.AssignedWildcardDisplayText = null;
			resources.ApplyResources(this.repositoryItemWildcardEditDevelopmentLocations, "repositoryItemWildcardEditDevelopmentLocations");
			this.repositoryItemWildcardEditDevelopmentLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons1"))), resources.GetString("repositoryItemWildcardEditDevelopmentLocations.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("repositoryItemWildcardEditDevelopmentLocations.Buttons9"), resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons12"))))});
			this.repositoryItemWildcardEditDevelopmentLocations.Name = "repositoryItemWildcardEditDevelopmentLocations";
			// 
			// rowHeading
			// 
			this.rowHeading.Appearance.Options.UseTextOptions = true;
			this.rowHeading.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.rowHeading, "rowHeading");
			this.rowHeading.Properties.Caption = resources.GetString("rowHeading.Properties.Caption");
			this.rowHeading.Properties.FieldName = "ColumnName";
			this.rowHeading.Properties.ReadOnly = ((bool)(resources.GetObject("rowHeading.Properties.ReadOnly")));
			this.rowHeading.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// actionsRow
			// 
			resources.ApplyResources(this.actionsRow, "actionsRow");
			this.actionsRow.OptionsRow.AllowMove = false;
			this.actionsRow.OptionsRow.AllowSize = false;
			this.actionsRow.Properties.RowEdit = this.buttonEditColumnActions;
			// 
			// rowTitle
			// 
			this.rowTitle.Appearance.Options.UseTextOptions = true;
			this.rowTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.rowTitle.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.rowTitle, "rowTitle");
			this.rowTitle.Properties.Caption = resources.GetString("rowTitle.Properties.Caption");
			this.rowTitle.Properties.FieldName = "Title";
			this.rowTitle.Properties.RowEdit = this.repositoryItemMemoEdit1;
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			this.repositoryItemMemoEdit1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.repositoryItemMemoEdit1_MouseDown);
			// 
			// categoryRow1
			// 
			this.categoryRow1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
			this.rowCode,
			this.rowProductionFilter,
			this.rowDevelopmentFilter,
			this.rowMaterials,
			this.rowResources,
			this.rowMaterialMovement});
			resources.ApplyResources(this.categoryRow1, "categoryRow1");
			this.categoryRow1.Properties.Caption = resources.GetString("categoryRow1.Properties.Caption");
			// 
			// rowCode
			// 
			resources.ApplyResources(this.rowCode, "rowCode");
			this.rowCode.Properties.Caption = resources.GetString("rowCode.Properties.Caption");
			this.rowCode.Properties.FieldName = "Code";
			this.rowCode.Properties.RowEdit = this.repositoryItemButtonEditCode;
			// 
			// repositoryItemButtonEditCode
			// 
			resources.ApplyResources(this.repositoryItemButtonEditCode, "repositoryItemButtonEditCode");
			this.repositoryItemButtonEditCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditCode.Buttons"))))});
			this.repositoryItemButtonEditCode.Name = "repositoryItemButtonEditCode";
			this.repositoryItemButtonEditCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditCode_ButtonClick);
			// 
			// rowProductionFilter
			// 
			resources.ApplyResources(this.rowProductionFilter, "rowProductionFilter");
			this.rowProductionFilter.Properties.Caption = resources.GetString("rowProductionFilter.Properties.Caption");
			this.rowProductionFilter.Properties.FieldName = "ProductionStockpileAndFillLocationFilter";
			this.rowProductionFilter.Properties.RowEdit = this.repositoryItemWildcardEditLocations;
			// 
			// repositoryItemWildcardEditLocations
			// 
			this.repositoryItemWildcardEditLocations.AssignedWildcardDisplayText = null;
			resources.ApplyResources(this.repositoryItemWildcardEditLocations, "repositoryItemWildcardEditLocations");
			this.repositoryItemWildcardEditLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons1"))), resources.GetString("repositoryItemWildcardEditLocations.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, resources.GetString("repositoryItemWildcardEditLocations.Buttons9"), resources.GetObject("repositoryItemWildcardEditLocations.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons12"))))});
			this.repositoryItemWildcardEditLocations.Name = "repositoryItemWildcardEditLocations";
			this.repositoryItemWildcardEditLocations.SortedNatural = true;
			// 
			// rowDevelopmentFilter
			// 
			resources.ApplyResources(this.rowDevelopmentFilter, "rowDevelopmentFilter");
			this.rowDevelopmentFilter.Properties.Caption = resources.GetString("rowDevelopmentFilter.Properties.Caption");
			this.rowDevelopmentFilter.Properties.FieldName = "DevelopmentLocationFilter";
			this.rowDevelopmentFilter.Properties.RowEdit = this.repositoryItemWildcardEditDevelopmentLocations;
			// 
			// rowMaterials
			// 
			resources.ApplyResources(this.rowMaterials, "rowMaterials");
			this.rowMaterials.Properties.Caption = resources.GetString("rowMaterials.Properties.Caption");
			this.rowMaterials.Properties.FieldName = "Materials";
			this.rowMaterials.Properties.RowEdit = this.repositoryItemWildcardEditMaterials;
			// 
			// repositoryItemWildcardEditMaterials
			// 
			this.repositoryItemWildcardEditMaterials.AssignedWildcardDisplayText = null;
			resources.ApplyResources(this.repositoryItemWildcardEditMaterials, "repositoryItemWildcardEditMaterials");
			this.repositoryItemWildcardEditMaterials.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons1"))), resources.GetString("repositoryItemWildcardEditMaterials.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, resources.GetString("repositoryItemWildcardEditMaterials.Buttons9"), resources.GetObject("repositoryItemWildcardEditMaterials.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons12"))))});
			this.repositoryItemWildcardEditMaterials.Name = "repositoryItemWildcardEditMaterials";
			// 
			// rowResources
			// 
			resources.ApplyResources(this.rowResources, "rowResources");
			this.rowResources.Properties.Caption = resources.GetString("rowResources.Properties.Caption");
			this.rowResources.Properties.FieldName = "Resources";
			this.rowResources.Properties.RowEdit = this.repositoryItemWildcardEditResources;
			// 
			// repositoryItemWildcardEditResources
			// 
			this.repositoryItemWildcardEditResources.AssignedWildcardDisplayText = null;
			resources.ApplyResources(this.repositoryItemWildcardEditResources, "repositoryItemWildcardEditResources");
			this.repositoryItemWildcardEditResources.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons1"))), resources.GetString("repositoryItemWildcardEditResources.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditResources.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditResources.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWildcardEditResources.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8, resources.GetString("repositoryItemWildcardEditResources.Buttons9"), resources.GetObject("repositoryItemWildcardEditResources.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemWildcardEditResources.Buttons11"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons12"))))});
			this.repositoryItemWildcardEditResources.Name = "repositoryItemWildcardEditResources";
			// 
			// rowMaterialMovement
			// 
			resources.ApplyResources(this.rowMaterialMovement, "rowMaterialMovement");
			this.rowMaterialMovement.Properties.Caption = resources.GetString("rowMaterialMovement.Properties.Caption");
			this.rowMaterialMovement.Properties.FieldName = "MaterialMovement";
			this.rowMaterialMovement.Properties.RowEdit = this.lookUpEditMateralMovement;
			// 
			// lookUpEditMateralMovement
			// 
			resources.ApplyResources(this.lookUpEditMateralMovement, "lookUpEditMateralMovement");
			this.lookUpEditMateralMovement.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditMateralMovement.Buttons"))))});
			this.lookUpEditMateralMovement.Name = "lookUpEditMateralMovement";
			this.lookUpEditMateralMovement.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			// 
			// categoryRow2
			// 
			this.categoryRow2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
			this.rowFactor,
			this.rowGapAfter});
			resources.ApplyResources(this.categoryRow2, "categoryRow2");
			this.categoryRow2.Properties.Caption = resources.GetString("categoryRow2.Properties.Caption");
			// 
			// rowFactor
			// 
			resources.ApplyResources(this.rowFactor, "rowFactor");
			this.rowFactor.Properties.Caption = resources.GetString("rowFactor.Properties.Caption");
			this.rowFactor.Properties.FieldName = "Factor";
			// 
			// rowGapAfter
			// 
			resources.ApplyResources(this.rowGapAfter, "rowGapAfter");
			this.rowGapAfter.Properties.Caption = resources.GetString("rowGapAfter.Properties.Caption");
			this.rowGapAfter.Properties.FieldName = "GapAfter";
			// 
			// persistentRepository1
			// 
			this.persistentRepository1.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemWildcardEditLocations,
			this.repositoryItemWildcardEditMaterials,
			this.repositoryItemWildcardEditResources,
			this.repositoryItemMemoEdit1,
			this.lookUpEditMateralMovement,
			this.repositoryItemButtonEditCode});
			// 
			// CodeGroupByRowEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vGridControl1);
			this.Name = "CodeGroupByRowEditor";
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customReportCodeGroupBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.columnsBindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditColumnActions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditDevelopmentLocations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditLocations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditMaterials)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditMateralMovement)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.BindingSource customReportCodeGroupBindingSource;
		private MineSched.UI.DX.Grids.MultiSelectVGridControl vGridControl1;
		private System.Windows.Forms.BindingSource columnsBindingSource1;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowProductionFilter;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCode;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMaterials;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowResources;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMaterialMovement;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowTitle;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowFactor;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowGapAfter;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEditColumnActions;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow actionsRow;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow1;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow2;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEditMateralMovement;
		private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditLocations;
		private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditMaterials;
		private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditResources;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditCode;
		private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowHeading;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyColumnsToolStripMenuItem;
		private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditDevelopmentLocations;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDevelopmentFilter;
	}
}
