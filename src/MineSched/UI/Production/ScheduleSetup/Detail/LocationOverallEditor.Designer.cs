namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class LocationOverallEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationOverallEditor));
            this.geologicalModelRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.locationPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.locationDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlLocationProperties = new MineSched.UI.DX.MineSchedLayoutControl();
            this.checkEditActive = new MineSched.UI.DX.MineSchedCheckEdit();
            this.TextEditName = new MineSched.UI.DX.Editors.NameEdit();
            this.GridLookUpEditGeologicalSource = new DevExpress.XtraEditors.GridLookUpEdit();
            this.geologicalModelSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.geologicalSourceGridLookUpEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridLookUpEditCollection = new DevExpress.XtraEditors.GridLookUpEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.itemImageColourEdit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit1 = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
            this.itemRandomiseColors = new DevExpress.XtraBars.BarButtonItem();
            this.itemImageLoadImage = new DevExpress.XtraBars.BarButtonItem();
            this.itemImageResetToDefault = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.collectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.ImageListBenchesLarge = new System.Windows.Forms.ImageList(this.components);
            this.ImageListBenchesSmall = new System.Windows.Forms.ImageList(this.components);
            this.constraintsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colorEditModifier1 = new MineSched.UI.DX.ColorEditModifier(this.components);
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.editorSwitchWorksheetTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.locationEditorTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.activitiesTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMiningActivity = new DevExpress.XtraTab.XtraTabPage();
            this.miningActivityEditor = new LocationEditor();
            this.spreadsheetTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.locationsSpreadsheet = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            this.advancedModeController1 = new MineSched.UI.DX.AdvancedModeController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLocationProperties)).BeginInit();
            this.layoutControlLocationProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditGeologicalSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalSourceGridLookUpEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditCollection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorSwitchWorksheetTabControl)).BeginInit();
            this.editorSwitchWorksheetTabControl.SuspendLayout();
            this.locationEditorTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activitiesTabControl)).BeginInit();
            this.activitiesTabControl.SuspendLayout();
            this.tabPageMiningActivity.SuspendLayout();
            this.spreadsheetTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            this.SuspendLayout();
            // 
            // geologicalModelRepositoryItemPictureEdit
            // 
            this.geologicalModelRepositoryItemPictureEdit.CustomHeight = 32;
            this.geologicalModelRepositoryItemPictureEdit.Name = "geologicalModelRepositoryItemPictureEdit";
            this.geologicalModelRepositoryItemPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // locationPictureEdit
            // 
            this.locationPictureEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "Image", true));
            resources.ApplyResources(this.locationPictureEdit, "locationPictureEdit");
            this.locationPictureEdit.MaximumSize = new System.Drawing.Size(52, 52);
            this.locationPictureEdit.MinimumSize = new System.Drawing.Size(52, 52);
            this.locationPictureEdit.Name = "locationPictureEdit";
            this.barManager1.SetPopupContextMenu(this.locationPictureEdit, this.popupMenu1);
            this.locationPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // locationDefinitionBindingSource
            // 
            this.locationDefinitionBindingSource.DataSource = typeof(MineSched.Model.LocationDefinition);
            // 
            // layoutControlLocationProperties
            // 
            this.layoutControlLocationProperties.AllowCustomizationMenu = false;
            resources.ApplyResources(this.layoutControlLocationProperties, "layoutControlLocationProperties");
            this.layoutControlLocationProperties.Controls.Add(this.checkEditActive);
            this.layoutControlLocationProperties.Controls.Add(this.TextEditName);
            this.layoutControlLocationProperties.Controls.Add(this.GridLookUpEditGeologicalSource);
            this.layoutControlLocationProperties.Controls.Add(this.locationPictureEdit);
            this.layoutControlLocationProperties.Controls.Add(this.gridLookUpEditCollection);
            this.layoutControlLocationProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControlLocationProperties.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControlLocationProperties.Name = "layoutControlLocationProperties";
            this.layoutControlLocationProperties.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(909, 166, 250, 350);
            this.layoutControlLocationProperties.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignMode.AlignInGroups;
            this.layoutControlLocationProperties.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.layoutControlLocationProperties.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControlLocationProperties.Root = this.layoutControlGroup3;
            this.helpProviderComponent.SetShowHelp(this.layoutControlLocationProperties, ((bool)(resources.GetObject("layoutControlLocationProperties.ShowHelp"))));
            this.layoutControlLocationProperties.GroupExpandChanged += new DevExpress.XtraLayout.Utils.LayoutGroupEventHandler(this.layoutControl3_GroupExpandChanged);
            // 
            // checkEditActive
            // 
            this.checkEditActive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "Active", true));
            resources.ApplyResources(this.checkEditActive, "checkEditActive");
            this.checkEditActive.Name = "checkEditActive";
            this.checkEditActive.Properties.AutoWidth = true;
            this.checkEditActive.Properties.Caption = resources.GetString("checkEditActive.Properties.Caption");
            this.checkEditActive.EditValueChanged += new System.EventHandler(this.checkEditActive_EditValueChanged);
            // 
            // TextEditName
            // 
            this.TextEditName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "Name", true));
            this.dxErrorProvider1.SetError(this.TextEditName, "A value must be specified here");
            this.dxErrorProvider1.SetErrorType(this.TextEditName, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);
            resources.ApplyResources(this.TextEditName, "TextEditName");
            this.TextEditName.MaximumSize = new System.Drawing.Size(220, 20);
            this.TextEditName.MinimumSize = new System.Drawing.Size(220, 20);
            this.TextEditName.Name = "TextEditName";
            this.TextEditName.Properties.IsLocationName = true;
            this.TextEditName.Properties.ValidateOnEnterKey = true;
            this.TextEditName.EditValueChanged += new System.EventHandler(this.TextEditName_EditValueChanged);
            this.TextEditName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEditName_KeyDown);
            // 
            // GridLookUpEditGeologicalSource
            // 
            this.GridLookUpEditGeologicalSource.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "GeologicalSource", true));
            resources.ApplyResources(this.GridLookUpEditGeologicalSource, "GridLookUpEditGeologicalSource");
            this.GridLookUpEditGeologicalSource.MaximumSize = new System.Drawing.Size(220, 20);
            this.GridLookUpEditGeologicalSource.MinimumSize = new System.Drawing.Size(220, 20);
            this.GridLookUpEditGeologicalSource.Name = "GridLookUpEditGeologicalSource";
            this.GridLookUpEditGeologicalSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("GridLookUpEditGeologicalSource.Properties.Buttons"))))});
            this.GridLookUpEditGeologicalSource.Properties.DataSource = this.geologicalModelSourceBindingSource;
            this.GridLookUpEditGeologicalSource.Properties.DisplayMember = "Name";
            this.GridLookUpEditGeologicalSource.Properties.NullText = resources.GetString("GridLookUpEditGeologicalSource.Properties.NullText");
            this.GridLookUpEditGeologicalSource.Properties.PopupSizeable = false;
            this.GridLookUpEditGeologicalSource.Properties.ShowFooter = false;
            this.GridLookUpEditGeologicalSource.Properties.View = this.geologicalSourceGridLookUpEditView;
            this.GridLookUpEditGeologicalSource.Popup += new System.EventHandler(this.GridLookUpEditGeologicalSource_Popup);
            this.GridLookUpEditGeologicalSource.EditValueChanged += new System.EventHandler(this.EditValueChanged_UpdateDisplay);
            this.GridLookUpEditGeologicalSource.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // geologicalModelSourceBindingSource
            // 
            this.geologicalModelSourceBindingSource.DataSource = typeof(MineSched.Model.GeologicalModelSource);
            // 
            // geologicalSourceGridLookUpEditView
            // 
            this.geologicalSourceGridLookUpEditView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.colName});
            this.geologicalSourceGridLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.geologicalSourceGridLookUpEditView.Name = "geologicalSourceGridLookUpEditView";
            this.geologicalSourceGridLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.geologicalSourceGridLookUpEditView.OptionsView.ShowColumnHeaders = false;
            this.geologicalSourceGridLookUpEditView.OptionsView.ShowGroupPanel = false;
            this.geologicalSourceGridLookUpEditView.OptionsView.ShowIndicator = false;
            this.geologicalSourceGridLookUpEditView.RowHeight = 32;
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.geologicalModelRepositoryItemPictureEdit;
            this.colImage.FieldName = "Image";
            this.colImage.MinWidth = 32;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.OptionsColumn.ShowCaption = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // gridLookUpEditCollection
            // 
            this.gridLookUpEditCollection.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "Collection", true));
            resources.ApplyResources(this.gridLookUpEditCollection, "gridLookUpEditCollection");
            this.gridLookUpEditCollection.MaximumSize = new System.Drawing.Size(220, 20);
            this.gridLookUpEditCollection.MenuManager = this.barManager1;
            this.gridLookUpEditCollection.MinimumSize = new System.Drawing.Size(220, 20);
            this.gridLookUpEditCollection.Name = "gridLookUpEditCollection";
            this.gridLookUpEditCollection.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.gridLookUpEditCollection.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("gridLookUpEditCollection.Properties.Appearance.BackColor")));
            this.gridLookUpEditCollection.Properties.Appearance.Options.UseBackColor = true;
            this.gridLookUpEditCollection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("gridLookUpEditCollection.Properties.Buttons"))))});
            this.gridLookUpEditCollection.Properties.DataSource = this.collectionBindingSource;
            this.gridLookUpEditCollection.Properties.DisplayMember = "Name";
            this.gridLookUpEditCollection.Properties.NullText = resources.GetString("gridLookUpEditCollection.Properties.NullText");
            this.gridLookUpEditCollection.Properties.ReadOnly = true;
            this.gridLookUpEditCollection.Properties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridLookUpEditCollection.Properties.ShowFooter = false;
            this.gridLookUpEditCollection.Properties.View = this.gridLookUpEdit1View;
            this.gridLookUpEditCollection.EditValueChanged += new System.EventHandler(this.EditValueChanged_UpdateDisplay);
            this.gridLookUpEditCollection.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemImageResetToDefault,
            this.barEditItem1,
            this.itemImageColourEdit,
            this.itemImageLoadImage,
            this.itemRandomiseColors});
            this.barManager1.MaxItemId = 7;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemColorEdit1});
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemImageColourEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemRandomiseColors),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemImageLoadImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemImageResetToDefault, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
            // 
            // itemImageColourEdit
            // 
            resources.ApplyResources(this.itemImageColourEdit, "itemImageColourEdit");
            this.itemImageColourEdit.Edit = this.repositoryItemColorEdit1;
            this.itemImageColourEdit.Id = 4;
            this.itemImageColourEdit.Name = "itemImageColourEdit";
            this.itemImageColourEdit.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.itemImageColourEdit_HiddenEditor);
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.ActionButtonIndex = 1;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons1"))))});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            this.repositoryItemColorEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemColorEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColorEdit1_ButtonClick);
            // 
            // itemRandomiseColors
            // 
            resources.ApplyResources(this.itemRandomiseColors, "itemRandomiseColors");
            this.itemRandomiseColors.Id = 6;
            this.itemRandomiseColors.Name = "itemRandomiseColors";
            this.itemRandomiseColors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemRandomiseColors_ItemClick);
            // 
            // itemImageLoadImage
            // 
            resources.ApplyResources(this.itemImageLoadImage, "itemImageLoadImage");
            this.itemImageLoadImage.Id = 5;
            this.itemImageLoadImage.Name = "itemImageLoadImage";
            this.itemImageLoadImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemImageLoadImage_ItemClick);
            // 
            // itemImageResetToDefault
            // 
            resources.ApplyResources(this.itemImageResetToDefault, "itemImageResetToDefault");
            this.itemImageResetToDefault.Id = 2;
            this.itemImageResetToDefault.Name = "itemImageResetToDefault";
            this.itemImageResetToDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemImageResetToDefault_ItemClick);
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
            // barEditItem1
            // 
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 3;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // collectionBindingSource
            // 
            this.collectionBindingSource.DataSource = typeof(MineSched.Model.MiningLocationsCollection);
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.imageGridColumn,
            this.nameGridColumn});
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.gridLookUpEdit1View.OptionsView.ShowIndicator = false;
            this.gridLookUpEdit1View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // imageGridColumn
            // 
            this.imageGridColumn.ColumnEdit = this.repositoryItemPictureEdit1;
            this.imageGridColumn.FieldName = "Image";
            resources.ApplyResources(this.imageGridColumn, "imageGridColumn");
            this.imageGridColumn.Name = "imageGridColumn";
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.nameGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            resources.ApplyResources(this.nameGridColumn, "nameGridColumn");
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem22,
            this.layoutControlItem3,
            this.layoutControlItem18,
            this.simpleSeparator1});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(442, 96);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.locationPictureEdit;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(63, 63);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(63, 63);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(63, 90);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.TextEditName;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(63, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(281, 30);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(46, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.checkEditActive;
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            this.layoutControlItem22.Location = new System.Drawing.Point(344, 0);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(98, 30);
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.GridLookUpEditGeologicalSource;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(63, 60);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(379, 30);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(46, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.gridLookUpEditCollection;
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(63, 30);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(379, 30);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(46, 13);
            this.layoutControlItem18.TextToControlDistance = 5;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            resources.ApplyResources(this.simpleSeparator1, "simpleSeparator1");
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 90);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(442, 6);
            // 
            // ImageListBenchesLarge
            // 
            this.ImageListBenchesLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ImageListBenchesLarge, "ImageListBenchesLarge");
            this.ImageListBenchesLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ImageListBenchesSmall
            // 
            this.ImageListBenchesSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ImageListBenchesSmall, "ImageListBenchesSmall");
            this.ImageListBenchesSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // constraintsBindingSource
            // 
            this.constraintsBindingSource.DataMember = "Constraints";
            this.constraintsBindingSource.DataSource = this.locationDefinitionBindingSource;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // editorSwitchWorksheetTabControl
            // 
            resources.ApplyResources(this.editorSwitchWorksheetTabControl, "editorSwitchWorksheetTabControl");
            this.editorSwitchWorksheetTabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.editorSwitchWorksheetTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.editorSwitchWorksheetTabControl.Name = "editorSwitchWorksheetTabControl";
            this.editorSwitchWorksheetTabControl.SelectedTabPage = this.locationEditorTabPage;
            this.editorSwitchWorksheetTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.locationEditorTabPage,
            this.spreadsheetTabPage});
            // 
            // locationEditorTabPage
            // 
            this.locationEditorTabPage.Controls.Add(this.panelControl1);
            this.locationEditorTabPage.Name = "locationEditorTabPage";
            resources.ApplyResources(this.locationEditorTabPage, "locationEditorTabPage");
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.activitiesTabControl);
            this.panelControl1.Controls.Add(this.layoutControlLocationProperties);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // activitiesTabControl
            // 
            this.activitiesTabControl.AppearancePage.Header.Font = ((System.Drawing.Font)(resources.GetObject("activitiesTabControl.AppearancePage.Header.Font")));
            this.activitiesTabControl.AppearancePage.Header.Options.UseFont = true;
            resources.ApplyResources(this.activitiesTabControl, "activitiesTabControl");
            this.activitiesTabControl.Name = "activitiesTabControl";
            this.activitiesTabControl.SelectedTabPage = this.tabPageMiningActivity;
            this.activitiesTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMiningActivity});
            this.activitiesTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.ActivitiesTabControlOnSelectedPageChanging);
            // 
            // tabPageMiningActivity
            // 
            this.tabPageMiningActivity.Controls.Add(this.miningActivityEditor);
            this.tabPageMiningActivity.Name = "tabPageMiningActivity";
            resources.ApplyResources(this.tabPageMiningActivity, "tabPageMiningActivity");
            // 
            // miningActivityEditor
            // 
            resources.ApplyResources(this.miningActivityEditor, "miningActivityEditor");
            this.miningActivityEditor.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.miningActivityEditor.Name = "miningActivityEditor";
            this.miningActivityEditor.Title = "";
            // 
            // spreadsheetTabPage
            // 
            this.spreadsheetTabPage.Controls.Add(this.locationsSpreadsheet);
            this.spreadsheetTabPage.Name = "spreadsheetTabPage";
            resources.ApplyResources(this.spreadsheetTabPage, "spreadsheetTabPage");
            // 
            // locationsSpreadsheet
            // 
            this.locationsSpreadsheet.Category = null;
            resources.ApplyResources(this.locationsSpreadsheet, "locationsSpreadsheet");
            this.locationsSpreadsheet.Name = "locationsSpreadsheet";
            this.locationsSpreadsheet.ReadOnly = true;
            this.locationsSpreadsheet.Title = "";
            this.locationsSpreadsheet.ViewRange = null;
            // 
            // advancedModeController1
            // 
            this.advancedModeController1.AdvancedPage = this.spreadsheetTabPage;
            this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.Locations;
            this.advancedModeController1.NormalPage = this.locationEditorTabPage;
            this.advancedModeController1.ScenarioAwareControl = this;
            // 
            // LocationOverallEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.editorSwitchWorksheetTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LocationOverallEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLocationProperties)).EndInit();
            this.layoutControlLocationProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditGeologicalSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalSourceGridLookUpEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditCollection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorSwitchWorksheetTabControl)).EndInit();
            this.editorSwitchWorksheetTabControl.ResumeLayout(false);
            this.locationEditorTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activitiesTabControl)).EndInit();
            this.activitiesTabControl.ResumeLayout(false);
            this.tabPageMiningActivity.ResumeLayout(false);
            this.spreadsheetTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PictureEdit locationPictureEdit;
        private MineSched.UI.DX.Editors.NameEdit TextEditName;
        private System.Windows.Forms.BindingSource locationDefinitionBindingSource;
        private DevExpress.XtraEditors.GridLookUpEdit GridLookUpEditGeologicalSource;
        private DevExpress.XtraGrid.Views.Grid.GridView geologicalSourceGridLookUpEditView;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.BindingSource constraintsBindingSource;
        private System.Windows.Forms.BindingSource geologicalModelSourceBindingSource;
        private System.Windows.Forms.BindingSource collectionBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit geologicalModelRepositoryItemPictureEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private System.Windows.Forms.ImageList ImageListBenchesLarge;
        private System.Windows.Forms.ImageList ImageListBenchesSmall;
        private MineSched.UI.DX.MineSchedCheckEdit checkEditActive;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem itemImageResetToDefault;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarEditItem itemImageColourEdit;
        private MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraBars.BarButtonItem itemImageLoadImage;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControlLocationProperties;
        private MineSched.UI.DX.ColorEditModifier colorEditModifier1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraBars.BarButtonItem itemRandomiseColors;
        private MineSched.UI.Spreadsheet.MineSchedSpreadsheet locationsSpreadsheet;
        private DevExpress.XtraTab.XtraTabControl editorSwitchWorksheetTabControl;
        private DevExpress.XtraTab.XtraTabPage locationEditorTabPage;
        private DevExpress.XtraTab.XtraTabPage spreadsheetTabPage;
        private MineSched.UI.DX.AdvancedModeController advancedModeController1;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEditCollection;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn imageGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private LocationEditor miningActivityEditor;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl activitiesTabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageMiningActivity;
    }
}
