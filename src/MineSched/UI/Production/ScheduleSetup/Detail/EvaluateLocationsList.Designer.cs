namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class EvaluateLocationsList
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluateLocationsList));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridLocations = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.locationDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewLocations = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefreshButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RefreshButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.commonListControls = new MineSched.UI.DX.CommonListControls();
            this.butRefreshSelectedData = new DevExpress.XtraEditors.SimpleButton();
            this.checkParametersPanelChartsTab = new CheckParametersPanel();
            this.butRefreshAllData = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefreshButtonEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gridLocations
            // 
            this.gridLocations.DataSource = this.locationDefinitionBindingSource;
            resources.ApplyResources(this.gridLocations, "gridLocations");
            this.gridLocations.MainView = this.gridViewLocations;
            this.gridLocations.Name = "gridLocations";
            this.gridLocations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.imageEdit,
            this.RefreshButtonEdit});
            this.gridLocations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLocations});
            this.gridLocations.VisibleChanged += new System.EventHandler(this.GridLocations_VisibleChanged);
            // 
            // locationDefinitionBindingSource
            // 
            this.locationDefinitionBindingSource.DataSource = typeof(MineSched.Model.LocationDefinition);
            // 
            // gridViewLocations
            // 
            this.gridViewLocations.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewLocations.AllowIndicatorNumbering = false;
            this.gridViewLocations.AllowReadonlyColumnCellStyle = false;
            this.gridViewLocations.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLocations.Appearance.Empty.BackColor")));
            this.gridViewLocations.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewLocations.Appearance.Empty.BackColor2")));
            this.gridViewLocations.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewLocations.Appearance.Empty.GradientMode")));
            this.gridViewLocations.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewLocations.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLocations.Appearance.FocusedRow.BackColor")));
            this.gridViewLocations.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewLocations.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLocations.Appearance.HideSelectionRow.BackColor")));
            this.gridViewLocations.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewLocations.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLocations.Appearance.SelectedRow.BackColor")));
            this.gridViewLocations.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewLocations.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewLocations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.colName,
            this.colRefreshButton});
            this.gridViewLocations.CommonControls = this.commonListControls;
            this.gridViewLocations.DisableMouseWheelInEditors = true;
            this.gridViewLocations.DisableVisualUpdatesWithMultipleSelectionEditing = false;
            this.gridViewLocations.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridViewLocations.GridControl = this.gridLocations;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewLocations.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewLocations.IndicatorWidth = 30;
            this.gridViewLocations.Name = "gridViewLocations";
            this.gridViewLocations.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridViewLocations.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewLocations.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewLocations.OptionsCustomization.AllowFilter = false;
            this.gridViewLocations.OptionsCustomization.AllowGroup = false;
            this.gridViewLocations.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewLocations.OptionsCustomization.AllowSort = false;
            this.gridViewLocations.OptionsDetail.AllowZoomDetail = false;
            this.gridViewLocations.OptionsDetail.AutoZoomDetail = true;
            this.gridViewLocations.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewLocations.OptionsDetail.ShowDetailTabs = false;
            this.gridViewLocations.OptionsDetail.SmartDetailExpand = false;
            this.gridViewLocations.OptionsFilter.AllowFilterEditor = false;
            this.gridViewLocations.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewLocations.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewLocations.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewLocations.OptionsSelection.MultiSelect = true;
            this.gridViewLocations.OptionsView.RowAutoHeight = true;
            this.gridViewLocations.OptionsView.ShowColumnHeaders = false;
            this.gridViewLocations.OptionsView.ShowDetailButtons = false;
            this.gridViewLocations.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewLocations.OptionsView.ShowGroupPanel = false;
            this.gridViewLocations.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLocations.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.gridViewLocations.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridViewLocations_SelectionChanged);
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.imageEdit;
            this.colImage.FieldName = "Image";
            this.colImage.MaxWidth = 24;
            this.colImage.MinWidth = 24;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.AllowSize = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            // 
            // imageEdit
            // 
            this.imageEdit.CustomHeight = 24;
            this.imageEdit.Name = "imageEdit";
            this.imageEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            // 
            // colRefreshButton
            // 
            resources.ApplyResources(this.colRefreshButton, "colRefreshButton");
            this.colRefreshButton.ColumnEdit = this.RefreshButtonEdit;
            this.colRefreshButton.FieldName = "colRefreshButton";
            this.colRefreshButton.MaxWidth = 24;
            this.colRefreshButton.MinWidth = 24;
            this.colRefreshButton.Name = "colRefreshButton";
            this.colRefreshButton.OptionsColumn.AllowSize = false;
            this.colRefreshButton.OptionsColumn.FixedWidth = true;
            this.colRefreshButton.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // RefreshButtonEdit
            // 
            this.RefreshButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RefreshButtonEdit.Buttons"))), resources.GetString("RefreshButtonEdit.Buttons1"), ((int)(resources.GetObject("RefreshButtonEdit.Buttons2"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons3"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons4"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("RefreshButtonEdit.Buttons6"))), global::MineSched.UI.Properties.Resources._26task_evaluate16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("RefreshButtonEdit.Buttons7"), resources.GetObject("RefreshButtonEdit.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("RefreshButtonEdit.Buttons9"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons10"))))});
            this.RefreshButtonEdit.Name = "RefreshButtonEdit";
            this.RefreshButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.RefreshButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RefreshButtonEdit_ButtonClick);
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            this.commonListControls.AllowEnableAdd = true;
            this.commonListControls.AllowEnableDown = true;
            this.commonListControls.AllowEnableRemove = true;
            this.commonListControls.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls, "commonListControls");
            this.commonListControls.Caption = "Locations";
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.commonListControls.ShowAddButton = false;
            this.commonListControls.ShowCopyButton = false;
            this.helpProviderComponent.SetShowHelp(this.commonListControls, ((bool)(resources.GetObject("commonListControls.ShowHelp"))));
            this.commonListControls.ShowMoveDownButton = false;
            this.commonListControls.ShowMoveUpButton = false;
            this.commonListControls.ShowRemoveButton = false;
            // 
            // butRefreshSelectedData
            // 
            this.butRefreshSelectedData.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("butRefreshSelectedData.Appearance.Font")));
            this.butRefreshSelectedData.Appearance.Options.UseFont = true;
            this.butRefreshSelectedData.Appearance.Options.UseTextOptions = true;
            this.butRefreshSelectedData.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.butRefreshSelectedData, "butRefreshSelectedData");
            this.butRefreshSelectedData.Image = global::MineSched.UI.Properties.Resources._26task_evaluate24_selected;
            this.butRefreshSelectedData.Name = "butRefreshSelectedData";
            this.helpProviderComponent.SetShowHelp(this.butRefreshSelectedData, ((bool)(resources.GetObject("butRefreshSelectedData.ShowHelp"))));
            this.butRefreshSelectedData.Click += new System.EventHandler(this.butRefreshSelectedData_Click);
            // 
            // checkParametersPanelChartsTab
            // 
            this.checkParametersPanelChartsTab.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkParametersPanelChartsTab.Appearance.Font")));
            this.checkParametersPanelChartsTab.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.checkParametersPanelChartsTab, "checkParametersPanelChartsTab");
            this.checkParametersPanelChartsTab.ButtonText = "Check for errors";
            this.checkParametersPanelChartsTab.Name = "checkParametersPanelChartsTab";
            this.checkParametersPanelChartsTab.ParameterGroups = "Setup_Schedule";
            this.helpProviderComponent.SetShowHelp(this.checkParametersPanelChartsTab, ((bool)(resources.GetObject("checkParametersPanelChartsTab.ShowHelp"))));
            this.checkParametersPanelChartsTab.SuperTipBody = "Check the entire scenario for input errors, such as invalid location properties and invalid parameter values.";
            this.checkParametersPanelChartsTab.SuperTipTitle = "Check for Errors";
            this.checkParametersPanelChartsTab.Title = "";
            // 
            // butRefreshAllData
            // 
            this.butRefreshAllData.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("butRefreshAllData.Appearance.Font")));
            this.butRefreshAllData.Appearance.Options.UseFont = true;
            this.butRefreshAllData.Appearance.Options.UseTextOptions = true;
            this.butRefreshAllData.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.butRefreshAllData, "butRefreshAllData");
            this.butRefreshAllData.Image = global::MineSched.UI.Properties.Resources._26task_evaluate24;
            this.butRefreshAllData.Name = "butRefreshAllData";
            this.helpProviderComponent.SetShowHelp(this.butRefreshAllData, ((bool)(resources.GetObject("butRefreshAllData.ShowHelp"))));
            this.butRefreshAllData.Click += new System.EventHandler(this.ButRefreshAllCharts_Click);
            // 
            // EvaluateLocationsList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridLocations);
            this.Controls.Add(this.butRefreshSelectedData);
            this.Controls.Add(this.butRefreshAllData);
            this.Controls.Add(this.checkParametersPanelChartsTab);
            this.Controls.Add(this.commonListControls);
            this.Name = "EvaluateLocationsList";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefreshButtonEdit)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource locationDefinitionBindingSource;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridLocations;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewLocations;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit imageEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RefreshButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colRefreshButton;
        private DevExpress.XtraEditors.SimpleButton butRefreshSelectedData;
        private MineSched.UI.DX.CommonListControls commonListControls;
        private CheckParametersPanel checkParametersPanelChartsTab;
        private DevExpress.XtraEditors.SimpleButton butRefreshAllData;
    }
}
