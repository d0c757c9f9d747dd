namespace MineSched.UI.SetupSchedule.Haulage
{
    partial class BenchSegmentView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BenchSegmentView));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.bindingSourceSegments = new System.Windows.Forms.BindingSource();
            this.listControls = new MineSched.UI.DX.CommonListControls();
            this.gridControlBenchSegments = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridView = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colSegmentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLength = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSegments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBenchSegments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceSegments
            // 
            this.bindingSourceSegments.DataSource = typeof( MineSched.Logic.Haulage.HaulRouteSegment );
            // 
            // listControls
            // 
            this.listControls.AddButtonCaption = "Insert";
            this.listControls.AllowEnableAdd = true;
            this.listControls.AllowEnableDown = true;
            this.listControls.AllowEnableRemove = true;
            this.listControls.AllowEnableUp = true;
            resources.ApplyResources(this.listControls, "listControls");
            this.listControls.Caption = "Segments";
            this.listControls.Name = "listControls";
            this.listControls.RemoveButtonCaption = "Delete";
            this.listControls.ShowAddButton = false;
            this.listControls.ShowCopyButton = false;
            this.listControls.ShowMoveDownButton = false;
            this.listControls.ShowMoveUpButton = false;
            this.listControls.ShowRemoveButton = false;
            // 
            // gridControlBenchSegments
            // 
            this.gridControlBenchSegments.DataSource = this.bindingSourceSegments;
            resources.ApplyResources(this.gridControlBenchSegments, "gridControlBenchSegments");
            this.gridControlBenchSegments.MainView = this.gridView;
            this.gridControlBenchSegments.Name = "gridControlBenchSegments";
            this.gridControlBenchSegments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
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
            this.colSegmentName,
            this.colCollectionName,
            this.colLength});
            this.gridView.CommonControls = null;
            this.gridView.DisableMouseWheelInEditors = true;
            this.gridView.GridControl = this.gridControlBenchSegments;
            this.gridView.GroupCount = 1;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView.IndicatorWidth = 30;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCollectionName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler( this.GridView_SelectionChanged );
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler( this.GridView_FocusedRowChanged );
            // 
            // colSegmentName
            // 
            resources.ApplyResources(this.colSegmentName, "colSegmentName");
            this.colSegmentName.FieldName = "Name";
            this.colSegmentName.Name = "colSegmentName";
            this.colSegmentName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colCollectionName
            // 
            resources.ApplyResources(this.colCollectionName, "colCollectionName");
            this.colCollectionName.FieldName = "CollectionName";
            this.colCollectionName.Name = "colCollectionName";
            this.colCollectionName.OptionsColumn.AllowEdit = false;
            // 
            // colLength
            // 
            resources.ApplyResources(this.colLength, "colLength");
            this.colLength.DisplayFormat.FormatString = "n2";
            this.colLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";
            this.colLength.OptionsColumn.AllowEdit = false;
            this.colLength.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colLength.OptionsColumn.ReadOnly = true;
            // 
            // BenchSegmentView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlBenchSegments);
            this.Controls.Add(this.listControls);
            this.Name = "BenchSegmentView";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSegments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBenchSegments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceSegments;
        private MineSched.UI.DX.CommonListControls listControls;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControlBenchSegments;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colSegmentName;
        private DevExpress.XtraGrid.Columns.GridColumn colLength;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectionName;
    }
}
