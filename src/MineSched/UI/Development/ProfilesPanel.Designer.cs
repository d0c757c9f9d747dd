namespace MineSched.UI.Development
{
    partial class ProfilesPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesPanel));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.profilesGrid = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceProfiles = new System.Windows.Forms.BindingSource(this.components);
            this.profilesGridView = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProfileType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colWidth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colHeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinHeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxHeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFilename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditFilename = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colPreview = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colMaximumChunkLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profilesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profilesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProfileType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFilename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // profilesGrid
            // 
            this.profilesGrid.DataSource = this.bindingSourceProfiles;
            resources.ApplyResources(this.profilesGrid, "profilesGrid");
            this.profilesGrid.MainView = this.profilesGridView;
            this.profilesGrid.Name = "profilesGrid";
            this.profilesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditProfileType,
            this.repositoryItemButtonEditFilename,
            this.repositoryItemTextEdit1,
            this.repositoryItemPictureEdit1});
            this.profilesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.profilesGridView});
            // 
            // bindingSourceProfiles
            // 
            this.bindingSourceProfiles.DataSource = typeof(MineSched.Model.Development.Profile);
            // 
            // profilesGridView
            // 
            this.profilesGridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.profilesGridView.ActiveFilterEnabled = false;
            this.profilesGridView.AllowContextMenu = false;
            this.profilesGridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("profilesGridView.Appearance.Empty.BackColor")));
            this.profilesGridView.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("profilesGridView.Appearance.Empty.BackColor2")));
            this.profilesGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("profilesGridView.Appearance.Empty.GradientMode")));
            this.profilesGridView.Appearance.Empty.Options.UseBackColor = true;
            this.profilesGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("profilesGridView.Appearance.FocusedRow.BackColor")));
            this.profilesGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.profilesGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("profilesGridView.Appearance.HideSelectionRow.BackColor")));
            this.profilesGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.profilesGridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("profilesGridView.Appearance.SelectedRow.BackColor")));
            this.profilesGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.profilesGridView.CellValueDefaultAppearance = appearanceObjectEx2;
            this.profilesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colType,
            this.colWidth,
            this.colHeight,
            this.colMinHeight,
            this.colMaxHeight,
            this.colFilename,
            this.colPreview,
            this.colMaximumChunkLength});
            this.profilesGridView.CommonControls = this.commonListControls1;
            this.profilesGridView.DisableMouseWheelInEditors = true;
            this.profilesGridView.GridControl = this.profilesGrid;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.profilesGridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.profilesGridView.IndicatorWidth = 30;
            this.profilesGridView.Name = "profilesGridView";
            this.profilesGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.profilesGridView.OptionsCustomization.AllowFilter = false;
            this.profilesGridView.OptionsCustomization.AllowGroup = false;
            this.profilesGridView.OptionsCustomization.AllowSort = false;
            this.profilesGridView.OptionsFilter.AllowFilterEditor = false;
            this.profilesGridView.OptionsMenu.EnableColumnMenu = false;
            this.profilesGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.profilesGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.profilesGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.profilesGridView.OptionsSelection.MultiSelect = true;
            this.profilesGridView.OptionsView.ColumnAutoWidth = false;
            this.profilesGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.profilesGridView.OptionsView.ShowGroupPanel = false;
            this.profilesGridView.RowHeight = 64;
            this.profilesGridView.RowColumnEnabled += new System.EventHandler<MineSched.UI.DX.Grids.RowColumnEnabledEventArgs>(this.profilesGridView_RowColumnEnabled);
            this.profilesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.profilesGridView_FocusedRowChanged);
            this.profilesGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.profilesGridView_FocusedColumnChanged);
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 80;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName.OptionsFilter.AllowAutoFilter = false;
            this.colName.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.colName, "colName");
            // 
            // colType
            // 
            this.colType.ColumnEdit = this.repositoryItemLookUpEditProfileType;
            this.colType.FieldName = "Type";
            this.colType.MinWidth = 50;
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colType.OptionsFilter.AllowAutoFilter = false;
            this.colType.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.colType, "colType");
            // 
            // repositoryItemLookUpEditProfileType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditProfileType, "repositoryItemLookUpEditProfileType");
            this.repositoryItemLookUpEditProfileType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProfileType.Buttons"))))});
            this.repositoryItemLookUpEditProfileType.Name = "repositoryItemLookUpEditProfileType";
            this.repositoryItemLookUpEditProfileType.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditProfileType_EditValueChanged);
            // 
            // colWidth
            // 
            resources.ApplyResources(this.colWidth, "colWidth");
            this.colWidth.ColumnEdit = this.repositoryItemTextEdit1;
            this.colWidth.FieldName = "SafeWidth";
            this.colWidth.MinWidth = 42;
            this.colWidth.Name = "colWidth";
            this.colWidth.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWidth.OptionsFilter.AllowAutoFilter = false;
            this.colWidth.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colHeight
            // 
            resources.ApplyResources(this.colHeight, "colHeight");
            this.colHeight.ColumnEdit = this.repositoryItemTextEdit1;
            this.colHeight.FieldName = "SafeHeight";
            this.colHeight.MinWidth = 42;
            this.colHeight.Name = "colHeight";
            this.colHeight.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHeight.OptionsFilter.AllowAutoFilter = false;
            this.colHeight.OptionsFilter.AllowFilter = false;
            // 
            // colMinHeight
            // 
            resources.ApplyResources(this.colMinHeight, "colMinHeight");
            this.colMinHeight.ColumnEdit = this.repositoryItemTextEdit1;
            this.colMinHeight.FieldName = "MinHeight";
            this.colMinHeight.Name = "colMinHeight";
            this.colMinHeight.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colMaxHeight
            // 
            resources.ApplyResources(this.colMaxHeight, "colMaxHeight");
            this.colMaxHeight.ColumnEdit = this.repositoryItemTextEdit1;
            this.colMaxHeight.FieldName = "MaxHeight";
            this.colMaxHeight.Name = "colMaxHeight";
            this.colMaxHeight.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colFilename
            // 
            resources.ApplyResources(this.colFilename, "colFilename");
            this.colFilename.ColumnEdit = this.repositoryItemButtonEditFilename;
            this.colFilename.FieldName = "GeometrySource";
            this.colFilename.MinWidth = 70;
            this.colFilename.Name = "colFilename";
            this.colFilename.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFilename.OptionsFilter.AllowAutoFilter = false;
            this.colFilename.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemButtonEditFilename
            // 
            resources.ApplyResources(this.repositoryItemButtonEditFilename, "repositoryItemButtonEditFilename");
            this.repositoryItemButtonEditFilename.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditFilename.Name = "repositoryItemButtonEditFilename";
            this.repositoryItemButtonEditFilename.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditFilename_ButtonClick);
            // 
            // colPreview
            // 
            this.colPreview.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colPreview.FieldName = "Preview";
            this.colPreview.MinWidth = 64;
            this.colPreview.Name = "colPreview";
            resources.ApplyResources(this.colPreview, "colPreview");
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ReadOnly = true;
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // colMaximumChunkLength
            // 
            resources.ApplyResources(this.colMaximumChunkLength, "colMaximumChunkLength");
            this.colMaximumChunkLength.FieldName = "MaximumChunkLength";
            this.colMaximumChunkLength.Name = "colMaximumChunkLength";
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Profiles";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ActionRemove += new System.EventHandler(this.commonListControls1_ActionRemove);
            this.commonListControls1.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.commonListControls1_ActionRemoving);
            // 
            // ProfilesPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.profilesGrid);
            this.Controls.Add(this.commonListControls1);
            this.Name = "ProfilesPanel";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profilesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profilesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProfileType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFilename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MineSched.UI.DX.Grids.MineSchedGridControl profilesGrid;
        private MineSched.UI.DX.Grids.MineSchedGridView profilesGridView;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private System.Windows.Forms.BindingSource bindingSourceProfiles;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colWidth;
        private DevExpress.XtraGrid.Columns.GridColumn colHeight;
        private DevExpress.XtraGrid.Columns.GridColumn colFilename;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProfileType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFilename;
        private DevExpress.XtraGrid.Columns.GridColumn colMinHeight;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxHeight;
        private DevExpress.XtraGrid.Columns.GridColumn colPreview;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colMaximumChunkLength;
    }
}
