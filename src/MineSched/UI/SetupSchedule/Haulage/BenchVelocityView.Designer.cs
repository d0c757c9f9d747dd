namespace MineSched.UI.SetupSchedule.Haulage
{
    partial class BenchVelocityView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BenchVelocityView));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.listControls = new MineSched.UI.DX.CommonListControls();
            this.gridControlBenchVelocities = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.haulRouteVelocityBindingSource = new System.Windows.Forms.BindingSource();
            this.gridView = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullVelocity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.numberValueEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colEmptyVelocity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSegmentName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBenchVelocities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.haulRouteVelocityBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberValueEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // listControls
            // 
            this.listControls.AddButtonCaption = "Insert";
            this.listControls.AllowEnableAdd = true;
            this.listControls.AllowEnableDown = true;
            this.listControls.AllowEnableRemove = true;
            this.listControls.AllowEnableUp = true;
            resources.ApplyResources(this.listControls, "listControls");
            this.listControls.Caption = "Velocities";
            this.listControls.Name = "listControls";
            this.listControls.RemoveButtonCaption = "Delete";
            this.listControls.ShowAddButton = false;
            this.listControls.ShowCopyButton = false;
            this.listControls.ShowMoveDownButton = false;
            this.listControls.ShowMoveUpButton = false;
            this.listControls.ShowRemoveButton = false;
            // 
            // gridControlBenchVelocities
            // 
            this.gridControlBenchVelocities.DataSource = this.haulRouteVelocityBindingSource;
            resources.ApplyResources(this.gridControlBenchVelocities, "gridControlBenchVelocities");
            this.gridControlBenchVelocities.MainView = this.gridView;
            this.gridControlBenchVelocities.Name = "gridControlBenchVelocities";
            this.gridControlBenchVelocities.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.numberValueEditor});
            this.gridControlBenchVelocities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // haulRouteVelocityBindingSource
            // 
            this.haulRouteVelocityBindingSource.DataSource = typeof(MineSched.Model.Haulage.HaulRouteVelocity);
            // 
            // gridView
            // 
            this.gridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView.AllowGroupingBehaviour = true;
            this.gridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Empty.BackColor")));
            this.gridView.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Empty.BackColor2")));
            this.gridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.Empty.GradientMode")));
            this.gridView.Appearance.Empty.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPoint,
            this.colFullVelocity,
            this.colEmptyVelocity,
            this.colSegmentName});
            this.gridView.CommonControls = null;
            this.gridView.DisableMouseWheelInEditors = true;
            this.gridView.GridControl = this.gridControlBenchVelocities;
            this.gridView.GroupCount = 1;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView.IndicatorWidth = 30;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSegmentName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView_CustomDrawCell);
            // 
            // colPoint
            // 
            resources.ApplyResources(this.colPoint, "colPoint");
            this.colPoint.FieldName = "Name";
            this.colPoint.Name = "colPoint";
            this.colPoint.OptionsColumn.AllowEdit = false;
            this.colPoint.OptionsColumn.ReadOnly = true;
            // 
            // colFullVelocity
            // 
            resources.ApplyResources(this.colFullVelocity, "colFullVelocity");
            this.colFullVelocity.ColumnEdit = this.numberValueEditor;
            this.colFullVelocity.DisplayFormat.FormatString = "n2";
            this.colFullVelocity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFullVelocity.FieldName = "FullVelocity";
            this.colFullVelocity.Name = "colFullVelocity";
            // 
            // numberValueEditor
            // 
            resources.ApplyResources(this.numberValueEditor, "numberValueEditor");
            this.numberValueEditor.DisplayFormat.FormatString = "n2";
            this.numberValueEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numberValueEditor.EditFormat.FormatString = "n2";
            this.numberValueEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numberValueEditor.Mask.EditMask = resources.GetString("numberValueEditor.Mask.EditMask");
            this.numberValueEditor.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("numberValueEditor.Mask.MaskType")));
            this.numberValueEditor.Name = "numberValueEditor";
            // 
            // colEmptyVelocity
            // 
            resources.ApplyResources(this.colEmptyVelocity, "colEmptyVelocity");
            this.colEmptyVelocity.ColumnEdit = this.numberValueEditor;
            this.colEmptyVelocity.DisplayFormat.FormatString = "n2";
            this.colEmptyVelocity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEmptyVelocity.FieldName = "EmptyVelocity";
            this.colEmptyVelocity.Name = "colEmptyVelocity";
            // 
            // colSegmentName
            // 
            resources.ApplyResources(this.colSegmentName, "colSegmentName");
            this.colSegmentName.FieldName = "HaulLineName";
            this.colSegmentName.Name = "colSegmentName";
            this.colSegmentName.OptionsColumn.AllowEdit = false;
            // 
            // BenchVelocityView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlBenchVelocities);
            this.Controls.Add(this.listControls);
            this.Name = "BenchVelocityView";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBenchVelocities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.haulRouteVelocityBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberValueEditor)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MineSched.UI.DX.CommonListControls listControls;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControlBenchVelocities;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colFullVelocity;
        private DevExpress.XtraGrid.Columns.GridColumn colEmptyVelocity;
        private System.Windows.Forms.BindingSource haulRouteVelocityBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit numberValueEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colSegmentName;
    }
}
