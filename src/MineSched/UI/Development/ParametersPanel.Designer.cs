namespace MineSched.UI.Development
{
    partial class ParametersPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersPanel));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.gridParameters = new global::MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceHeadingParameters = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewParameters = new global::MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxHeadings = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bindingSourceHeadings = new System.Windows.Forms.BindingSource(this.components);
            this.colGeologicalSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpModels = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.bindingSourceGeologicalSources = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemGridLookUpModelsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGeoSourceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProfile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpProfile = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bindingSourceProfiles = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumnDensity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditDecimal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLengthAlongHeading = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCommentsEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.collectionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.collectionsItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.commonListControls = new global::MineSched.UI.DX.CommonListControls();
            this.colProfileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.butAdd = new DevExpress.XtraBars.BarButtonItem();
            this.butRemove = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadingParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxHeadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpModels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGeologicalSources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpModelsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCommentsEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionsItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridParameters
            // 
            this.gridParameters.DataSource = this.bindingSourceHeadingParameters;
            resources.ApplyResources(this.gridParameters, "gridParameters");
            this.gridParameters.MainView = this.gridViewParameters;
            this.gridParameters.Name = "gridParameters";
            this.gridParameters.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpModels,
            this.repositoryItemTextEditDecimal,
            this.repositoryItemLookUpProfile,
            this.repositoryItemCommentsEdit,
            this.repositoryItemComboBoxHeadings,
            this.collectionsItemComboBox});
            this.gridParameters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParameters});
            // 
            // bindingSourceHeadingParameters
            // 
            this.bindingSourceHeadingParameters.DataSource = typeof(global::MineSched.Model.Development.HeadingParameter);
            // 
            // gridViewParameters
            // 
            this.gridViewParameters.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewParameters.AllowGroupingBehaviour = true;
            this.gridViewParameters.AllowSortingBehaviour = true;
            this.gridViewParameters.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewParameters.Appearance.Empty.BackColor")));
            this.gridViewParameters.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewParameters.Appearance.Empty.BackColor2")));
            this.gridViewParameters.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewParameters.Appearance.Empty.GradientMode")));
            this.gridViewParameters.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewParameters.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewParameters.Appearance.FocusedRow.BackColor")));
            this.gridViewParameters.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewParameters.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewParameters.Appearance.HideSelectionRow.BackColor")));
            this.gridViewParameters.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewParameters.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewParameters.Appearance.SelectedRow.BackColor")));
            this.gridViewParameters.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewParameters.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewParameters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colGeologicalSource,
            this.gridColumnProfile,
            this.gridColumnDensity,
            this.colLengthAlongHeading,
            this.colComments,
            this.collectionGridColumn});
            this.gridViewParameters.CommonControls = this.commonListControls;
            this.gridViewParameters.DisableMouseWheelInEditors = true;
            this.gridViewParameters.GridControl = this.gridParameters;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewParameters.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewParameters.IndicatorWidth = 30;
            this.gridViewParameters.Name = "gridViewParameters";
            this.gridViewParameters.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridViewParameters.OptionsCustomization.AllowFilter = false;
            this.gridViewParameters.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewParameters.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewParameters.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewParameters.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewParameters.OptionsSelection.MultiSelect = true;
            this.gridViewParameters.OptionsView.ColumnAutoWidth = false;
            this.gridViewParameters.OptionsView.ShowDetailButtons = false;
            this.gridViewParameters.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewParameters.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.collectionGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewParameters.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewParameters_RowCellStyle);
            this.gridViewParameters.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewParameters_CustomColumnSort);
            this.gridViewParameters.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewParameters_CustomColumnDisplayText);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.ColumnEdit = this.repositoryItemComboBoxHeadings;
            this.colName.FieldName = "Heading";
            this.colName.Name = "colName";
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // repositoryItemComboBoxHeadings
            // 
            resources.ApplyResources(this.repositoryItemComboBoxHeadings, "repositoryItemComboBoxHeadings");
            this.repositoryItemComboBoxHeadings.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxHeadings.Buttons"))))});
            this.repositoryItemComboBoxHeadings.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("repositoryItemComboBoxHeadings.Columns"))), ((string)(resources.GetObject("repositoryItemComboBoxHeadings.Columns1"))), ((int)(resources.GetObject("repositoryItemComboBoxHeadings.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemComboBoxHeadings.Columns3"))), ((string)(resources.GetObject("repositoryItemComboBoxHeadings.Columns4"))), ((bool)(resources.GetObject("repositoryItemComboBoxHeadings.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemComboBoxHeadings.Columns6"))))});
            this.repositoryItemComboBoxHeadings.DataSource = this.bindingSourceHeadings;
            this.repositoryItemComboBoxHeadings.DisplayMember = "Name";
            this.repositoryItemComboBoxHeadings.DropDownRows = 15;
            this.repositoryItemComboBoxHeadings.Name = "repositoryItemComboBoxHeadings";
            this.repositoryItemComboBoxHeadings.ShowFooter = false;
            this.repositoryItemComboBoxHeadings.ShowHeader = false;
            this.repositoryItemComboBoxHeadings.ShowLines = false;
            this.repositoryItemComboBoxHeadings.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // bindingSourceHeadings
            // 
            this.bindingSourceHeadings.DataSource = typeof(global::MineSched.Model.Development.Heading);
            // 
            // colGeologicalSource
            // 
            resources.ApplyResources(this.colGeologicalSource, "colGeologicalSource");
            this.colGeologicalSource.ColumnEdit = this.repositoryItemGridLookUpModels;
            this.colGeologicalSource.FieldName = "Model";
            this.colGeologicalSource.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colGeologicalSource.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colGeologicalSource.Name = "colGeologicalSource";
            this.colGeologicalSource.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colGeologicalSource.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colGeologicalSource.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemGridLookUpModels
            // 
            this.repositoryItemGridLookUpModels.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemGridLookUpModels, "repositoryItemGridLookUpModels");
            this.repositoryItemGridLookUpModels.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.repositoryItemGridLookUpModels.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGridLookUpModels.Buttons"))))});
            this.repositoryItemGridLookUpModels.DataSource = this.bindingSourceGeologicalSources;
            this.repositoryItemGridLookUpModels.DisplayMember = "Name";
            this.repositoryItemGridLookUpModels.Name = "repositoryItemGridLookUpModels";
            this.repositoryItemGridLookUpModels.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.HandleNull_ProcessNewValue);
            this.repositoryItemGridLookUpModels.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageEdit1,
            this.repositoryItemPictureEdit1});
            this.repositoryItemGridLookUpModels.ShowFooter = false;
            this.repositoryItemGridLookUpModels.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemGridLookUpModels.View = this.repositoryItemGridLookUpModelsView;
            this.repositoryItemGridLookUpModels.EditValueChanged += new System.EventHandler(this.repositoryItemGridLookUpModels_EditValueChanged);
            // 
            // bindingSourceGeologicalSources
            // 
            this.bindingSourceGeologicalSources.DataSource = typeof(global::MineSched.Model.GeologicalModelSource);
            // 
            // repositoryItemImageEdit1
            // 
            resources.ApplyResources(this.repositoryItemImageEdit1, "repositoryItemImageEdit1");
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageEdit1.Buttons"))))});
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // repositoryItemGridLookUpModelsView
            // 
            this.repositoryItemGridLookUpModelsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGeoSourceName,
            this.colImage});
            this.repositoryItemGridLookUpModelsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpModelsView.Name = "repositoryItemGridLookUpModelsView";
            this.repositoryItemGridLookUpModelsView.OptionsCustomization.AllowColumnMoving = false;
            this.repositoryItemGridLookUpModelsView.OptionsCustomization.AllowColumnResizing = false;
            this.repositoryItemGridLookUpModelsView.OptionsCustomization.AllowFilter = false;
            this.repositoryItemGridLookUpModelsView.OptionsCustomization.AllowGroup = false;
            this.repositoryItemGridLookUpModelsView.OptionsCustomization.AllowSort = false;
            this.repositoryItemGridLookUpModelsView.OptionsMenu.EnableColumnMenu = false;
            this.repositoryItemGridLookUpModelsView.OptionsMenu.EnableFooterMenu = false;
            this.repositoryItemGridLookUpModelsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.repositoryItemGridLookUpModelsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpModelsView.OptionsView.ShowColumnHeaders = false;
            this.repositoryItemGridLookUpModelsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.repositoryItemGridLookUpModelsView.OptionsView.ShowGroupPanel = false;
            this.repositoryItemGridLookUpModelsView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpModelsView.OptionsView.ShowIndicator = false;
            this.repositoryItemGridLookUpModelsView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpModelsView.PreviewFieldName = "Summary";
            this.repositoryItemGridLookUpModelsView.RowHeight = 32;
            // 
            // colGeoSourceName
            // 
            this.colGeoSourceName.FieldName = "Name";
            this.colGeoSourceName.Name = "colGeoSourceName";
            this.colGeoSourceName.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colGeoSourceName, "colGeoSourceName");
            // 
            // colImage
            // 
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "Image";
            this.colImage.MaxWidth = 34;
            this.colImage.MinWidth = 34;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            resources.ApplyResources(this.colImage, "colImage");
            // 
            // gridColumnProfile
            // 
            resources.ApplyResources(this.gridColumnProfile, "gridColumnProfile");
            this.gridColumnProfile.ColumnEdit = this.repositoryItemLookUpProfile;
            this.gridColumnProfile.FieldName = "Profile";
            this.gridColumnProfile.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumnProfile.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.gridColumnProfile.Name = "gridColumnProfile";
            this.gridColumnProfile.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnProfile.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnProfile.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemLookUpProfile
            // 
            this.repositoryItemLookUpProfile.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.repositoryItemLookUpProfile, "repositoryItemLookUpProfile");
            this.repositoryItemLookUpProfile.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.repositoryItemLookUpProfile.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpProfile.Buttons"))))});
            this.repositoryItemLookUpProfile.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("repositoryItemLookUpProfile.Columns"))), ((string)(resources.GetObject("repositoryItemLookUpProfile.Columns1"))), ((int)(resources.GetObject("repositoryItemLookUpProfile.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpProfile.Columns3"))), ((string)(resources.GetObject("repositoryItemLookUpProfile.Columns4"))), ((bool)(resources.GetObject("repositoryItemLookUpProfile.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpProfile.Columns6"))))});
            this.repositoryItemLookUpProfile.DataSource = this.bindingSourceProfiles;
            this.repositoryItemLookUpProfile.DisplayMember = "Name";
            this.repositoryItemLookUpProfile.Name = "repositoryItemLookUpProfile";
            this.repositoryItemLookUpProfile.ShowFooter = false;
            this.repositoryItemLookUpProfile.ShowHeader = false;
            this.repositoryItemLookUpProfile.ShowLines = false;
            this.repositoryItemLookUpProfile.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpProfile.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.HandleNull_ProcessNewValue);
            this.repositoryItemLookUpProfile.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemLookUpProfile_QueryPopUp);
            this.repositoryItemLookUpProfile.EditValueChanged += new System.EventHandler(this.repositoryItemGridLookUpProfile_EditValueChanged);
            // 
            // bindingSourceProfiles
            // 
            this.bindingSourceProfiles.DataSource = typeof(global::MineSched.Model.Development.Profile);
            // 
            // gridColumnDensity
            // 
            resources.ApplyResources(this.gridColumnDensity, "gridColumnDensity");
            this.gridColumnDensity.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.gridColumnDensity.FieldName = "Density";
            this.gridColumnDensity.Name = "gridColumnDensity";
            // 
            // repositoryItemTextEditDecimal
            // 
            resources.ApplyResources(this.repositoryItemTextEditDecimal, "repositoryItemTextEditDecimal");
            this.repositoryItemTextEditDecimal.DisplayFormat.FormatString = "#0.###";
            this.repositoryItemTextEditDecimal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEditDecimal.EditFormat.FormatString = "#0.###";
            this.repositoryItemTextEditDecimal.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEditDecimal.Mask.EditMask = resources.GetString("repositoryItemTextEditDecimal.Mask.EditMask");
            this.repositoryItemTextEditDecimal.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditDecimal.Mask.MaskType")));
            this.repositoryItemTextEditDecimal.Name = "repositoryItemTextEditDecimal";
            // 
            // colLengthAlongHeading
            // 
            resources.ApplyResources(this.colLengthAlongHeading, "colLengthAlongHeading");
            this.colLengthAlongHeading.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colLengthAlongHeading.FieldName = "LengthAlong";
            this.colLengthAlongHeading.Name = "colLengthAlongHeading";
            this.colLengthAlongHeading.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colComments
            // 
            resources.ApplyResources(this.colComments, "colComments");
            this.colComments.ColumnEdit = this.repositoryItemCommentsEdit;
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemCommentsEdit
            // 
            resources.ApplyResources(this.repositoryItemCommentsEdit, "repositoryItemCommentsEdit");
            this.repositoryItemCommentsEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemCommentsEdit.Buttons"))))});
            this.repositoryItemCommentsEdit.Name = "repositoryItemCommentsEdit";
            this.repositoryItemCommentsEdit.ShowIcon = false;
            // 
            // collectionGridColumn
            // 
            resources.ApplyResources(this.collectionGridColumn, "collectionGridColumn");
            this.collectionGridColumn.ColumnEdit = this.collectionsItemComboBox;
            this.collectionGridColumn.FieldName = "Heading.Collection";
            this.collectionGridColumn.FieldNameSortGroup = "Heading.Collection";
            this.collectionGridColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.collectionGridColumn.Name = "collectionGridColumn";
            this.collectionGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.collectionGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // collectionsItemComboBox
            // 
            resources.ApplyResources(this.collectionsItemComboBox, "collectionsItemComboBox");
            this.collectionsItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("collectionsItemComboBox.Buttons"))))});
            this.collectionsItemComboBox.Name = "collectionsItemComboBox";
            this.collectionsItemComboBox.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.FrameResize;
            this.collectionsItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            resources.ApplyResources(this.commonListControls, "commonListControls");
            this.commonListControls.Caption = "Parameter changes";
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.helpProviderComponent.SetShowHelp(this.commonListControls, ((bool)(resources.GetObject("commonListControls.ShowHelp"))));
            this.commonListControls.ShowMoveDownButton = false;
            this.commonListControls.ShowMoveUpButton = false;
            // 
            // colProfileName
            // 
            this.colProfileName.FieldName = "Name";
            this.colProfileName.Name = "colProfileName";
            resources.ApplyResources(this.colProfileName, "colProfileName");
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.butAdd,
            this.butRemove});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // butAdd
            // 
            resources.ApplyResources(this.butAdd, "butAdd");
            this.butAdd.Glyph = global::MineSched.UI.Properties.Resources.add;
            this.butAdd.Id = 0;
            this.butAdd.Name = "butAdd";
            // 
            // butRemove
            // 
            resources.ApplyResources(this.butRemove, "butRemove");
            this.butRemove.Glyph = global::MineSched.UI.Properties.Resources.delete;
            this.butRemove.Id = 1;
            this.butRemove.Name = "butRemove";
            // 
            // ParametersPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridParameters);
            this.Controls.Add(this.commonListControls);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ParametersPanel";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadingParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxHeadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHeadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpModels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGeologicalSources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpModelsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCommentsEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionsItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MineSched.UI.DX.Grids.MineSchedGridControl gridParameters;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewParameters;
        private System.Windows.Forms.BindingSource bindingSourceHeadingParameters;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colGeologicalSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProfile;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDensity;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpModels;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpModelsView;
        private System.Windows.Forms.BindingSource bindingSourceGeologicalSources;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colGeoSourceName;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditDecimal;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpProfile;
        private System.Windows.Forms.BindingSource bindingSourceProfiles;
        private DevExpress.XtraGrid.Columns.GridColumn colLengthAlongHeading;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem butAdd;
        private DevExpress.XtraBars.BarButtonItem butRemove;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MineSched.UI.DX.CommonListControls commonListControls;
        private System.Windows.Forms.BindingSource bindingSourceHeadings;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemCommentsEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colProfileName;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemComboBoxHeadings;
        private DevExpress.XtraGrid.Columns.GridColumn collectionGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox collectionsItemComboBox;
    }
}
