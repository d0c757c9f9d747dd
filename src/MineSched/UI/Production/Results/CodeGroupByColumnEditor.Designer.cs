namespace MineSched.UI.Production.Results
{
    partial class CodeGroupByColumnEditor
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeGroupByColumnEditor));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.customReportCodeGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnsBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemButtonEditCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemWildcardEditLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.repositoryItemWildcardEditMaterials = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.repositoryItemWildcardEditResources = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.lookUpEditMateralMovement = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.mineSchedBandedGridView1 = new MineSched.UI.DX.Grids.MineSchedAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDevelopmentLocationFilter = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemWildcardEditDevelopmentLocations = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colProductionLocationFilter = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMaterials = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colResources = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMaterialMovement = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colFactor = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colGapAfter = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.repositoryItemButtonEditTitle = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportCodeGroupBindingSource)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnsBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditMaterials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMateralMovement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedBandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditDevelopmentLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // customReportCodeGroupBindingSource
            // 
            this.customReportCodeGroupBindingSource.DataSource = typeof(MineSched.Model.CustomReportCodeGroup);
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
            // 
            // columnsBindingSource1
            // 
            this.columnsBindingSource1.DataSource = typeof(MineSched.Model.CustomReportColumnDefinition);
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // repositoryItemButtonEditCode
            // 
            resources.ApplyResources(this.repositoryItemButtonEditCode, "repositoryItemButtonEditCode");
            this.repositoryItemButtonEditCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditCode.Buttons"))))});
            this.repositoryItemButtonEditCode.Name = "repositoryItemButtonEditCode";
            this.repositoryItemButtonEditCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditCode_ButtonClick);
            // 
            // repositoryItemWildcardEditLocations
            // 
            resources.ApplyResources(this.repositoryItemWildcardEditLocations, "repositoryItemWildcardEditLocations");
            this.repositoryItemWildcardEditLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons1"))), resources.GetString("repositoryItemWildcardEditLocations.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemWildcardEditLocations.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemWildcardEditLocations.Buttons9"))))});
            this.repositoryItemWildcardEditLocations.Name = "repositoryItemWildcardEditLocations";
            this.repositoryItemWildcardEditLocations.SortedNatural = true;
            // 
            // repositoryItemWildcardEditMaterials
            // 
            resources.ApplyResources(this.repositoryItemWildcardEditMaterials, "repositoryItemWildcardEditMaterials");
            this.repositoryItemWildcardEditMaterials.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons1"))), resources.GetString("repositoryItemWildcardEditMaterials.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemWildcardEditMaterials.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemWildcardEditMaterials.Buttons9"))))});
            this.repositoryItemWildcardEditMaterials.Name = "repositoryItemWildcardEditMaterials";
            // 
            // repositoryItemWildcardEditResources
            // 
            resources.ApplyResources(this.repositoryItemWildcardEditResources, "repositoryItemWildcardEditResources");
            this.repositoryItemWildcardEditResources.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditResources.Buttons1"))), resources.GetString("repositoryItemWildcardEditResources.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditResources.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditResources.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemWildcardEditResources.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemWildcardEditResources.Buttons9"))))});
            this.repositoryItemWildcardEditResources.Name = "repositoryItemWildcardEditResources";
            // 
            // lookUpEditMateralMovement
            // 
            resources.ApplyResources(this.lookUpEditMateralMovement, "lookUpEditMateralMovement");
            this.lookUpEditMateralMovement.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditMateralMovement.Buttons"))))});
            this.lookUpEditMateralMovement.Name = "lookUpEditMateralMovement";
            this.lookUpEditMateralMovement.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.columnsBindingSource1;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.ExternalRepository = this.persistentRepository1;
            this.gridControl1.MainView = this.mineSchedBandedGridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditTitle,
            this.repositoryItemWildcardEditDevelopmentLocations});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedBandedGridView1});
            this.gridControl1.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.mineSchedBandedGridView1_KeyDown);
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
            // mineSchedBandedGridView1
            // 
            this.mineSchedBandedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.mineSchedBandedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.mineSchedBandedGridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            this.mineSchedBandedGridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.mineSchedBandedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.mineSchedBandedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedBandedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mineSchedBandedGridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mineSchedBandedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mineSchedBandedGridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedBandedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.mineSchedBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2,
            this.gridBand3});
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            appearanceObjectEx2.Options.UseForeColor = true;
            this.mineSchedBandedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.mineSchedBandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colProductionLocationFilter,
            this.colCode,
            this.colMaterials,
            this.colResources,
            this.colMaterialMovement,
            this.colFactor,
            this.colGapAfter,
            this.colDevelopmentLocationFilter});
            this.mineSchedBandedGridView1.CommonControls = this.commonListControls1;
            this.mineSchedBandedGridView1.GridControl = this.gridControl1;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.mineSchedBandedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.mineSchedBandedGridView1.IndicatorWidth = 32;
            this.mineSchedBandedGridView1.Name = "mineSchedBandedGridView1";
            this.mineSchedBandedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mineSchedBandedGridView1.OptionsCustomization.AllowFilter = false;
            this.mineSchedBandedGridView1.OptionsCustomization.AllowGroup = false;
            this.mineSchedBandedGridView1.OptionsCustomization.AllowSort = false;
            this.mineSchedBandedGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.mineSchedBandedGridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.mineSchedBandedGridView1.OptionsSelection.MultiSelect = true;
            this.mineSchedBandedGridView1.OptionsView.ColumnAutoWidth = true;
            this.mineSchedBandedGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mineSchedBandedGridView1.OptionsView.ShowGroupPanel = false;
            this.mineSchedBandedGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.mineSchedBandedGridView1_CustomUnboundColumnData);
            this.mineSchedBandedGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mineSchedBandedGridView1_KeyDown);
            this.mineSchedBandedGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mineSchedBandedGridView1_CustomColumnDisplayText);
            // 
            // gridBand1
            // 
            resources.ApplyResources(this.gridBand1, "gridBand1");
            // 
            // gridBand2
            // 
            resources.ApplyResources(this.gridBand2, "gridBand2");
            this.gridBand2.Columns.Add(this.colCode);
            this.gridBand2.Columns.Add(this.colProductionLocationFilter);
            this.gridBand2.Columns.Add(this.colDevelopmentLocationFilter);
            this.gridBand2.Columns.Add(this.colMaterials);
            this.gridBand2.Columns.Add(this.colResources);
            this.gridBand2.Columns.Add(this.colMaterialMovement);
            // 
            // colCode
            // 
            resources.ApplyResources(this.colCode, "colCode");
            this.colCode.ColumnEdit = this.repositoryItemButtonEditCode;
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            // 
            // colDevelopmentLocationFilter
            // 
            resources.ApplyResources(this.colDevelopmentLocationFilter, "colDevelopmentLocationFilter");
            this.colDevelopmentLocationFilter.ColumnEdit = this.repositoryItemWildcardEditDevelopmentLocations;
            this.colDevelopmentLocationFilter.FieldName = "DevelopmentLocationFilter";
            this.colDevelopmentLocationFilter.Name = "colDevelopmentLocationFilter";
            // 
            // repositoryItemWildcardEditDevelopmentLocations
            // 
            resources.ApplyResources(this.repositoryItemWildcardEditDevelopmentLocations, "repositoryItemWildcardEditDevelopmentLocations");
            this.repositoryItemWildcardEditDevelopmentLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons1"))), resources.GetString("repositoryItemWildcardEditDevelopmentLocations.Buttons2"), ((int)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons5"))), ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("repositoryItemWildcardEditDevelopmentLocations.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemWildcardEditDevelopmentLocations.Buttons9"))))});
            this.repositoryItemWildcardEditDevelopmentLocations.Name = "repositoryItemWildcardEditDevelopmentLocations";
            // 
            // colProductionLocationFilter
            // 
            resources.ApplyResources(this.colProductionLocationFilter, "colProductionLocationFilter");
            this.colProductionLocationFilter.ColumnEdit = this.repositoryItemWildcardEditLocations;
            this.colProductionLocationFilter.FieldName = "ProductionStockpileAndFillLocationFilter";
            this.colProductionLocationFilter.Name = "colProductionLocationFilter";
            // 
            // colMaterials
            // 
            resources.ApplyResources(this.colMaterials, "colMaterials");
            this.colMaterials.ColumnEdit = this.repositoryItemWildcardEditMaterials;
            this.colMaterials.FieldName = "Materials";
            this.colMaterials.Name = "colMaterials";
            // 
            // colResources
            // 
            resources.ApplyResources(this.colResources, "colResources");
            this.colResources.ColumnEdit = this.repositoryItemWildcardEditResources;
            this.colResources.FieldName = "Resources";
            this.colResources.Name = "colResources";
            // 
            // colMaterialMovement
            // 
            resources.ApplyResources(this.colMaterialMovement, "colMaterialMovement");
            this.colMaterialMovement.ColumnEdit = this.lookUpEditMateralMovement;
            this.colMaterialMovement.FieldName = "MaterialMovement";
            this.colMaterialMovement.Name = "colMaterialMovement";
            // 
            // gridBand3
            // 
            resources.ApplyResources(this.gridBand3, "gridBand3");
            this.gridBand3.Columns.Add(this.colFactor);
            this.gridBand3.Columns.Add(this.colGapAfter);
            // 
            // colFactor
            // 
            resources.ApplyResources(this.colFactor, "colFactor");
            this.colFactor.FieldName = "Factor";
            this.colFactor.Name = "colFactor";
            // 
            // colGapAfter
            // 
            resources.ApplyResources(this.colGapAfter, "colGapAfter");
            this.colGapAfter.FieldName = "GapAfter";
            this.colGapAfter.Name = "colGapAfter";
            // 
            // commonListControls1
            // 
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Nothing";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.ShowCaption = false;
            // 
            // repositoryItemButtonEditTitle
            // 
            resources.ApplyResources(this.repositoryItemButtonEditTitle, "repositoryItemButtonEditTitle");
            this.repositoryItemButtonEditTitle.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditTitle.Buttons"))))});
            this.repositoryItemButtonEditTitle.Name = "repositoryItemButtonEditTitle";
            this.repositoryItemButtonEditTitle.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditTitle_ButtonClick);
            // 
            // CodeGroupByColumnEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "CodeGroupByColumnEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportCodeGroupBindingSource)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columnsBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditMaterials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMateralMovement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedBandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWildcardEditDevelopmentLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTitle)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.BindingSource customReportCodeGroupBindingSource;
        private System.Windows.Forms.BindingSource columnsBindingSource1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEditMateralMovement;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditLocations;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditMaterials;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditResources;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditCode;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyColumnsToolStripMenuItem;
        private MineSched.UI.DX.Grids.MineSchedAdvBandedGridView mineSchedBandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colProductionLocationFilter;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCode;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMaterials;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colResources;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMaterialMovement;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFactor;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGapAfter;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditTitle;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDevelopmentLocationFilter;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit repositoryItemWildcardEditDevelopmentLocations;
    }
}
