namespace MineSched.UI.Production.DataSetup {
    partial class DataResultsReviewStep {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataResultsReviewStep));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelDataSources = new System.Windows.Forms.Panel();
            this.gridDataSources = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.geologicalModelSourceBindingSource = new System.Windows.Forms.BindingSource();
            this.gridViewDataSources = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefreshButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RefreshButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.commonListControls = new MineSched.UI.DX.CommonListControls();
            this.butRefreshAllCharts = new DevExpress.XtraEditors.SimpleButton();
            this.checkParametersPanelChartsTab = new MineSched.UI.Production.CheckParametersPanel();
            this.chartDefinitionView = new MineSched.UI.DX.DataPresentation.ChartDefinitionView();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageCharts = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageLabels = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.messagePanel1 = new MineSched.UI.Core.MessagePanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.checkParametersPanelLabelsTab = new MineSched.UI.Production.CheckParametersPanel();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.panelDataSources.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataSources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDataSources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefreshButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageCharts.SuspendLayout();
            this.xtraTabPageLabels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.panelDataSources);
            this.splitContainerControl1.Panel1.Controls.Add(this.butRefreshAllCharts);
            this.splitContainerControl1.Panel1.Controls.Add(this.checkParametersPanelChartsTab);
            this.splitContainerControl1.Panel1.MinSize = 220;
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.chartDefinitionView);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 220;
            // 
            // panelDataSources
            // 
            this.panelDataSources.Controls.Add(this.gridDataSources);
            this.panelDataSources.Controls.Add(this.commonListControls);
            resources.ApplyResources(this.panelDataSources, "panelDataSources");
            this.panelDataSources.Name = "panelDataSources";
            // 
            // gridDataSources
            // 
            this.gridDataSources.DataSource = this.geologicalModelSourceBindingSource;
            resources.ApplyResources(this.gridDataSources, "gridDataSources");
            this.gridDataSources.MainView = this.gridViewDataSources;
            this.gridDataSources.Name = "gridDataSources";
            this.gridDataSources.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.PictureEdit,
            this.RefreshButtonEdit});
            this.gridDataSources.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDataSources});
            // 
            // geologicalModelSourceBindingSource
            // 
            this.geologicalModelSourceBindingSource.DataSource = typeof(MineSched.Model.GeologicalModelSource);
            // 
            // gridViewDataSources
            // 
            this.gridViewDataSources.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewDataSources.AllowReadonlyColumnCellStyle = false;
            this.gridViewDataSources.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataSources.Appearance.Empty.BackColor")));
            this.gridViewDataSources.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDataSources.Appearance.Empty.BackColor2")));
            this.gridViewDataSources.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewDataSources.Appearance.Empty.GradientMode")));
            this.gridViewDataSources.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewDataSources.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataSources.Appearance.FocusedRow.BackColor")));
            this.gridViewDataSources.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewDataSources.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataSources.Appearance.HideSelectionRow.BackColor")));
            this.gridViewDataSources.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewDataSources.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataSources.Appearance.SelectedRow.BackColor")));
            this.gridViewDataSources.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewDataSources.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewDataSources.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.colName,
            this.colRefreshButton});
            this.gridViewDataSources.CommonControls = null;
            this.gridViewDataSources.DisableVisualUpdatesWithMultipleSelectionEditing = false;
            this.gridViewDataSources.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewDataSources.GridControl = this.gridDataSources;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewDataSources.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewDataSources.IndicatorWidth = 32;
            this.gridViewDataSources.Name = "gridViewDataSources";
            this.gridViewDataSources.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridViewDataSources.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewDataSources.OptionsCustomization.AllowFilter = false;
            this.gridViewDataSources.OptionsCustomization.AllowGroup = false;
            this.gridViewDataSources.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewDataSources.OptionsCustomization.AllowSort = false;
            this.gridViewDataSources.OptionsFilter.AllowFilterEditor = false;
            this.gridViewDataSources.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewDataSources.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDataSources.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewDataSources.OptionsSelection.MultiSelect = true;
            this.gridViewDataSources.OptionsView.RowAutoHeight = true;
            this.gridViewDataSources.OptionsView.ShowColumnHeaders = false;
            this.gridViewDataSources.OptionsView.ShowDetailButtons = false;
            this.gridViewDataSources.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewDataSources.OptionsView.ShowGroupPanel = false;
            this.gridViewDataSources.OptionsView.ShowIndicator = false;
            this.gridViewDataSources.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDataSources.RowHeight = 48;
            this.gridViewDataSources.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridViewDataSources.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDataSources_FocusedRowChanged);
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.PictureEdit;
            this.colImage.FieldName = "Image";
            this.colImage.MinWidth = 32;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            // 
            // PictureEdit
            // 
            this.PictureEdit.CustomHeight = 32;
            this.PictureEdit.Name = "PictureEdit";
            this.PictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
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
            this.colRefreshButton.MaxWidth = 32;
            this.colRefreshButton.MinWidth = 32;
            this.colRefreshButton.Name = "colRefreshButton";
            this.colRefreshButton.OptionsColumn.AllowSize = false;
            this.colRefreshButton.OptionsColumn.FixedWidth = true;
            this.colRefreshButton.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.colRefreshButton.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // RefreshButtonEdit
            // 
            this.RefreshButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RefreshButtonEdit.Buttons"))), resources.GetString("RefreshButtonEdit.Buttons1"), ((int)(resources.GetObject("RefreshButtonEdit.Buttons2"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons3"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons4"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("RefreshButtonEdit.Buttons6"))), global::MineSched.UI.Properties.Resources._25task_validate16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("RefreshButtonEdit.Buttons7"), resources.GetObject("RefreshButtonEdit.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("RefreshButtonEdit.Buttons9"))), ((bool)(resources.GetObject("RefreshButtonEdit.Buttons10")))),
            });
            this.RefreshButtonEdit.Name = "RefreshButtonEdit";
            this.RefreshButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.RefreshButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RefreshButtonEdit_ButtonClick);
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            resources.ApplyResources(this.commonListControls, "commonListControls");
            this.commonListControls.Caption = "Models";
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.commonListControls.ShowAddButton = false;
            this.commonListControls.ShowCopyButton = false;
            this.helpProviderComponent.SetShowHelp(this.commonListControls, ((bool)(resources.GetObject("commonListControls.ShowHelp"))));
            this.commonListControls.ShowMoveDownButton = false;
            this.commonListControls.ShowMoveUpButton = false;
            this.commonListControls.ShowRemoveButton = false;
            // 
            // butRefreshAllCharts
            // 
            this.butRefreshAllCharts.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("butRefreshAllCharts.Appearance.Font")));
            this.butRefreshAllCharts.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.butRefreshAllCharts, "butRefreshAllCharts");
            this.butRefreshAllCharts.Image = global::MineSched.UI.Properties.Resources._25task_validate24;
            this.butRefreshAllCharts.Name = "butRefreshAllCharts";
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.LeftIndent = 6;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.butRefreshAllCharts.SuperTip = superToolTip1;
            this.butRefreshAllCharts.Click += new System.EventHandler(this.butRefreshAllCharts_Click);
            // 
            // checkParametersPanelChartsTab
            // 
            this.checkParametersPanelChartsTab.ButtonText = "Check models for errors";
            resources.ApplyResources(this.checkParametersPanelChartsTab, "checkParametersPanelChartsTab");
            this.checkParametersPanelChartsTab.MinimumSize = new System.Drawing.Size(160, 32);
            this.checkParametersPanelChartsTab.Name = "checkParametersPanelChartsTab";
            this.checkParametersPanelChartsTab.ParameterGroups = "Define_Geology";
            this.checkParametersPanelChartsTab.SuperTipBody = "Check the Define Geology step for input errors such as incorrectly defined models," +
    " material classes and attributes.";
            this.checkParametersPanelChartsTab.SuperTipTitle = "Check for Errors";
            this.checkParametersPanelChartsTab.Title = "";
            // 
            // chartDefinitionView
            // 
            resources.ApplyResources(this.chartDefinitionView, "chartDefinitionView");
            this.chartDefinitionView.Name = "chartDefinitionView";
            this.chartDefinitionView.NoChartDataLabelText = "Click \'Update\' to display charts";
            this.chartDefinitionView.Title = "";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageCharts;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageCharts,
            this.xtraTabPageLabels});
            // 
            // xtraTabPageCharts
            // 
            this.xtraTabPageCharts.Controls.Add(this.splitContainerControl1);
            this.xtraTabPageCharts.Name = "xtraTabPageCharts";
            resources.ApplyResources(this.xtraTabPageCharts, "xtraTabPageCharts");
            // 
            // xtraTabPageLabels
            // 
            this.xtraTabPageLabels.Controls.Add(this.panelControl1);
            this.xtraTabPageLabels.Name = "xtraTabPageLabels";
            resources.ApplyResources(this.xtraTabPageLabels, "xtraTabPageLabels");
            this.xtraTabPageLabels.VisibleChanged += new System.EventHandler(this.xtraTabPageLabels_VisibleChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.messagePanel1);
            this.panelControl1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // messagePanel1
            // 
            resources.ApplyResources(this.messagePanel1, "messagePanel1");
            this.messagePanel1.MessageType = MineSched.UI.Core.MessagePanel.MessageTypes.Information;
            this.messagePanel1.MinLabelSize = new System.Drawing.Size(50, 0);
            this.messagePanel1.Name = "messagePanel1";
            this.messagePanel1.PreferredLabelSize = new System.Drawing.Size(400, 0);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.checkParametersPanelLabelsTab, 1, 0);
            this.tableLayoutPanel2.MinimumSize = new System.Drawing.Size(0, 100);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // checkParametersPanelLabelsTab
            // 
            this.checkParametersPanelLabelsTab.ButtonText = "Check models for errors";
            resources.ApplyResources(this.checkParametersPanelLabelsTab, "checkParametersPanelLabelsTab");
            this.checkParametersPanelLabelsTab.MinimumSize = new System.Drawing.Size(160, 32);
            this.checkParametersPanelLabelsTab.Name = "checkParametersPanelLabelsTab";
            this.checkParametersPanelLabelsTab.ParameterGroups = "Define_Geology";
            this.checkParametersPanelLabelsTab.SuperTipBody = "Check the Define Geology step for input errors such as incorrectly defined models," +
    " material classes and attributes.";
            this.checkParametersPanelLabelsTab.SuperTipTitle = "Check Models for Input Errors";
            this.checkParametersPanelLabelsTab.Title = "";
            // 
            // DataResultsReviewStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "DataResultsReviewStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.panelDataSources.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDataSources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDataSources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefreshButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageCharts.ResumeLayout(false);
            this.xtraTabPageLabels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.BindingSource geologicalModelSourceBindingSource;
        private System.Windows.Forms.Panel panelDataSources;
        private DX.Grids.MineSchedGridControl gridDataSources;
        private DX.Grids.MineSchedGridView gridViewDataSources;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit PictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.SimpleButton butRefreshAllCharts;
        private DX.DataPresentation.ChartDefinitionView chartDefinitionView;
        private DevExpress.XtraGrid.Columns.GridColumn colRefreshButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RefreshButtonEdit;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCharts;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLabels;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CheckParametersPanel checkParametersPanelChartsTab;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CheckParametersPanel checkParametersPanelLabelsTab;
        private DX.CommonListControls commonListControls;
        private Core.MessagePanel messagePanel1;
    }
}
