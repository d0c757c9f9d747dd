namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class PolygonPrecedencesSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolygonPrecedencesSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.polygonPrecedenceDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colPrimary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LocationComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSecondary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.iMaterialHolderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedSpreadsheet1 = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            this.advancedModeController1 = new MineSched.UI.DX.AdvancedModeController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polygonPrecedenceDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMaterialHolderBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageGrid.SuspendLayout();
            this.tabPageSpreadsheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.polygonPrecedenceDefinitionBindingSource;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.LocationComboBox});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // polygonPrecedenceDefinitionBindingSource
            // 
            this.polygonPrecedenceDefinitionBindingSource.DataSource = typeof(MineSched.Model.PolygonPrecedenceDefinition);
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.AllowGroupingBehaviour = true;
            this.gridView1.AllowSortingBehaviour = true;
            this.gridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            this.gridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPrimary,
            this.colSecondary});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(1061, 323, 208, 191);
            this.gridView1.GridControl = this.gridControl1;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView1.IndicatorWidth = 32;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView1_RowUpdated);
            // 
            // colPrimary
            // 
            resources.ApplyResources(this.colPrimary, "colPrimary");
            this.colPrimary.ColumnEdit = this.LocationComboBox;
            this.colPrimary.FieldName = "Primary";
            this.colPrimary.Name = "colPrimary";
            // 
            // LocationComboBox
            // 
            this.LocationComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LocationComboBox.Buttons"))))});
            this.LocationComboBox.Name = "LocationComboBox";
            this.LocationComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.LocationComboBox_QueryPopUp);
            // 
            // colSecondary
            // 
            resources.ApplyResources(this.colSecondary, "colSecondary");
            this.colSecondary.ColumnEdit = this.LocationComboBox;
            this.colSecondary.FieldName = "Secondary";
            this.colSecondary.Name = "colSecondary";
            // 
            // commonListControls1
            // 
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Polygon Precedences";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.ShowMoveDownButton = false;
            this.commonListControls1.ShowMoveUpButton = false;
            // 
            // iMaterialHolderBindingSource
            // 
            this.iMaterialHolderBindingSource.DataSource = typeof(MineSched.Model.IMaterialHolder);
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
            this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.PolygonPrecedences;
            this.advancedModeController1.NormalPage = this.tabPageGrid;
            this.advancedModeController1.ScenarioAwareControl = this;
            // 
            // PolygonPrecedencesSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "PolygonPrecedencesSummary";
            this.Title = "Material Movement";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polygonPrecedenceDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMaterialHolderBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPageGrid.ResumeLayout(false);
            this.tabPageGrid.PerformLayout();
            this.tabPageSpreadsheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            this.ResumeLayout(false);
        }

        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
        private System.Windows.Forms.BindingSource polygonPrecedenceDefinitionBindingSource;
        private System.Windows.Forms.BindingSource iMaterialHolderBindingSource;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageGrid;
        private DevExpress.XtraTab.XtraTabPage tabPageSpreadsheet;
        private MineSched.UI.Spreadsheet.MineSchedSpreadsheet mineSchedSpreadsheet1;
        private DevExpress.XtraGrid.Columns.GridColumn colPrimary;
        private DevExpress.XtraGrid.Columns.GridColumn colSecondary;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox LocationComboBox;
        private MineSched.UI.DX.AdvancedModeController advancedModeController1;
    }
}
