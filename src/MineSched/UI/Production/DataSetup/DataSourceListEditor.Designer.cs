namespace MineSched.UI.Production.DataSetup
{
    partial class DataSourceListEditor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceListEditor));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.geologicalModelSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.LabelDragHelp = new DevExpress.XtraEditors.LabelControl();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedGridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.mineSchedGridView1 = new MineSched.UI.DX.Grids.MineSchedAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colImage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.xtraTabPageLabel = new DevExpress.XtraTab.XtraTabPage();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.xtraTabPageLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // geologicalModelSourceBindingSource
            // 
            this.geologicalModelSourceBindingSource.DataSource = typeof(MineSched.Model.GeologicalModelSource);
            this.geologicalModelSourceBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.geologicalModelSourceBindingSource_ListChanged);
            // 
            // LabelDragHelp
            // 
            this.LabelDragHelp.AllowDrop = true;
            this.LabelDragHelp.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.LabelDragHelp.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.LabelDragHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelDragHelp.Appearance.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.LabelDragHelp.Appearance.Options.UseBackColor = true;
            this.LabelDragHelp.Appearance.Options.UseFont = true;
            this.LabelDragHelp.Appearance.Options.UseForeColor = true;
            this.LabelDragHelp.Appearance.Options.UseTextOptions = true;
            this.LabelDragHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LabelDragHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.LabelDragHelp, "LabelDragHelp");
            this.LabelDragHelp.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.LabelDragHelp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LabelDragHelp.LookAndFeel.UseWindowsXPTheme = true;
            this.LabelDragHelp.Name = "LabelDragHelp";
            this.LabelDragHelp.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridDataSources_DragDrop);
            this.LabelDragHelp.DragEnter += new System.Windows.Forms.DragEventHandler(this.GridDataSources_DragEnter);
            // 
            // commonListControls1
            // 
            this.commonListControls1.AllowCommentsButton = false;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Models";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.commonListControls1_ActionRemoving);
            this.commonListControls1.ActionRemove += new System.EventHandler(this.commonListControls1_ActionRemove);
            this.commonListControls1.ActionAdd += new System.EventHandler(this.commonListControls1_ActionAdd);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageGrid;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGrid,
            this.xtraTabPageLabel});
            // 
            // xtraTabPageGrid
            // 
            this.xtraTabPageGrid.Controls.Add(this.mineSchedGridControl1);
            this.xtraTabPageGrid.Name = "xtraTabPageGrid";
            resources.ApplyResources(this.xtraTabPageGrid, "xtraTabPageGrid");
            // 
            // mineSchedGridControl1
            // 
            this.mineSchedGridControl1.AllowDrop = true;
            this.mineSchedGridControl1.DataSource = this.geologicalModelSourceBindingSource;
            resources.ApplyResources(this.mineSchedGridControl1, "mineSchedGridControl1");
            this.mineSchedGridControl1.MainView = this.mineSchedGridView1;
            this.mineSchedGridControl1.Name = "mineSchedGridControl1";
            this.mineSchedGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.mineSchedGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedGridView1});
            this.mineSchedGridControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridDataSources_DragDrop);
            this.mineSchedGridControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.GridDataSources_DragEnter);
            // 
            // mineSchedGridView1
            // 
            this.mineSchedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.mineSchedGridView1.AllowContextMenu = false;
            this.mineSchedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.mineSchedGridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.mineSchedGridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.mineSchedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mineSchedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.mineSchedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.mineSchedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.mineSchedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colImage,
            this.colName});
            this.mineSchedGridView1.CommonControls = this.commonListControls1;
            this.mineSchedGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.mineSchedGridView1.GridControl = this.mineSchedGridControl1;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.mineSchedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.mineSchedGridView1.IndicatorWidth = 32;
            this.mineSchedGridView1.Name = "mineSchedGridView1";
            this.mineSchedGridView1.OptionsBehavior.Editable = false;
            this.mineSchedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mineSchedGridView1.OptionsCustomization.AllowColumnMoving = false;
            this.mineSchedGridView1.OptionsCustomization.AllowFilter = false;
            this.mineSchedGridView1.OptionsCustomization.AllowGroup = false;
            this.mineSchedGridView1.OptionsCustomization.AllowSort = false;
            this.mineSchedGridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.mineSchedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mineSchedGridView1.OptionsSelection.MultiSelect = true;
            this.mineSchedGridView1.OptionsView.ColumnAutoWidth = true;
            this.mineSchedGridView1.OptionsView.ShowBands = false;
            this.mineSchedGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mineSchedGridView1.OptionsView.ShowGroupPanel = false;
            this.mineSchedGridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mineSchedGridView1.OptionsView.ShowIndicator = false;
            this.mineSchedGridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mineSchedGridView1.RowHeight = 22;
            this.mineSchedGridView1.RowSeparatorHeight = 24;
            this.mineSchedGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mineSchedGridView1_FocusedRowChanged);
            // 
            // gridBand1
            // 
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.Columns.Add(this.colImage);
            this.gridBand1.Columns.Add(this.colName);
            // 
            // colImage
            // 
            this.colImage.AppearanceCell.Options.UseTextOptions = true;
            this.colImage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "Image";
            this.colImage.MinWidth = 64;
            this.colImage.Name = "colImage";
            this.colImage.RowCount = 3;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.CustomHeight = 64;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // colName
            // 
            this.colName.AppearanceCell.Options.UseTextOptions = true;
            this.colName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.RowIndex = 1;
            // 
            // xtraTabPageLabel
            // 
            this.xtraTabPageLabel.Controls.Add(this.LabelDragHelp);
            this.xtraTabPageLabel.Name = "xtraTabPageLabel";
            resources.ApplyResources(this.xtraTabPageLabel, "xtraTabPageLabel");
            // 
            // gridBand2
            // 
            resources.ApplyResources(this.gridBand2, "gridBand2");
            // 
            // DataSourceListEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "DataSourceListEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.xtraTabPageLabel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource geologicalModelSourceBindingSource;
        private DevExpress.XtraEditors.LabelControl LabelDragHelp;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGrid;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLabel;
        private DX.CommonListControls commonListControls1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DX.Grids.MineSchedGridControl mineSchedGridControl1;
        private DX.Grids.MineSchedAdvBandedGridView mineSchedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
    }
}
