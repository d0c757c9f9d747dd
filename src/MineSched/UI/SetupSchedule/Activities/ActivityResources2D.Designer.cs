namespace MineSched.UI.SetupSchedule.Activities
{
    partial class ActivityResources2D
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
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.splitContainerResourcesAndSchema = new DevExpress.XtraEditors.SplitContainerControl();
            this.resourceList = new MineSched.UI.SetupSchedule.Activities.ActivityResourceList();
            this.canvas = new MineSched.UI.SetupSchedule.Activities.ActivitiesCanvas2D();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.sidePanelTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageResourceCapacities = new DevExpress.XtraTab.XtraTabPage();
            this.activityResourceCapacitiesSummary = new ActivityResourceCapacitiesSummary();
            this.xtraTabPageRates = new DevExpress.XtraTab.XtraTabPage();
            this.activityRatesSummary = new ActivityRatesSummary();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenuMaxRate = new DevExpress.XtraBars.PopupMenu(this.components);
            this.itemEditMaxRate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMaxRateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerResourcesAndSchema)).BeginInit();
            this.splitContainerResourcesAndSchema.SuspendLayout();
            this.sidePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sidePanelTabControl)).BeginInit();
            this.sidePanelTabControl.SuspendLayout();
            this.xtraTabPageResourceCapacities.SuspendLayout();
            this.xtraTabPageRates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMaxRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMaxRateEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.mainPanel);
            this.splitContainerMain.Panel1.Text = "Panel1";
            this.splitContainerMain.Panel2.Controls.Add(this.sidePanel);
            this.splitContainerMain.Panel2.Text = "Panel2";
            this.splitContainerMain.Size = new System.Drawing.Size(1100, 600);
            this.splitContainerMain.SplitterPosition = 460;
            this.splitContainerMain.TabIndex = 0;
            this.splitContainerMain.Text = "splitContainerControl1";
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.splitContainerResourcesAndSchema);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(636, 600);
            this.mainPanel.TabIndex = 0;
            // 
            // splitContainerResourcesAndSchema
            // 
            this.splitContainerResourcesAndSchema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerResourcesAndSchema.Location = new System.Drawing.Point(0, 0);
            this.splitContainerResourcesAndSchema.Name = "splitContainerResourcesAndSchema";
            this.splitContainerResourcesAndSchema.Panel1.Controls.Add(this.resourceList);
            this.splitContainerResourcesAndSchema.Panel1.Text = "Panel1";
            this.splitContainerResourcesAndSchema.Panel2.Controls.Add(this.canvas);
            this.splitContainerResourcesAndSchema.Panel2.Text = "Panel2";
            this.splitContainerResourcesAndSchema.Size = new System.Drawing.Size(636, 600);
            this.splitContainerResourcesAndSchema.SplitterPosition = 166;
            this.splitContainerResourcesAndSchema.TabIndex = 1;
            this.splitContainerResourcesAndSchema.Text = "splitContainerControl1";
            // 
            // resourceList
            // 
            this.resourceList.Appearance.BackColor = System.Drawing.Color.White;
            this.resourceList.Appearance.Options.UseBackColor = true;
            this.resourceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceList.Location = new System.Drawing.Point(0, 0);
            this.resourceList.Name = "resourceList";
            this.resourceList.NoResourcesLabelCaption = "Click the Add button to create a resource";
            this.resourceList.Size = new System.Drawing.Size(166, 600);
            this.resourceList.TabIndex = 0;
            this.resourceList.Title = "";
            this.resourceList.ToolbarCaption = "Resources";
            // 
            // canvas
            // 
            this.canvas.AllowDrop = true;
            this.canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvas.Location = new System.Drawing.Point(0, 0);
            this.canvas.Name = "canvas";
            this.canvas.Size = new System.Drawing.Size(466, 600);
            this.canvas.TabIndex = 0;
            this.canvas.Title = "";
            this.canvas.DragDrop += new System.Windows.Forms.DragEventHandler(this.canvas_DragDrop);
            this.canvas.DragOver += new System.Windows.Forms.DragEventHandler(this.canvas_DragOver);
            this.canvas.ShowingPopup += new System.EventHandler<MineSched.UI.Production.ScheduleSetup.ShowingPopupEventArgs>(this.canvas_ShowingPopup);
            // 
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.sidePanelTabControl);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidePanel.Location = new System.Drawing.Point(0, 0);
            this.sidePanel.Name = "sidePanel";
            this.sidePanel.Size = new System.Drawing.Size(460, 600);
            this.sidePanel.TabIndex = 0;
            // 
            // sidePanelTabControl
            // 
            this.sidePanelTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidePanelTabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.sidePanelTabControl.Location = new System.Drawing.Point(0, 0);
            this.sidePanelTabControl.Name = "sidePanelTabControl";
            this.sidePanelTabControl.SelectedTabPage = this.xtraTabPageRates;
            this.sidePanelTabControl.Size = new System.Drawing.Size(460, 600);
            this.sidePanelTabControl.TabIndex = 0;
            this.sidePanelTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageRates,
            this.xtraTabPageResourceCapacities});
            // 
            // xtraTabPageResourceCapacities
            // 
            this.xtraTabPageResourceCapacities.Controls.Add(this.activityResourceCapacitiesSummary);
            this.xtraTabPageResourceCapacities.Name = "xtraTabPageResourceCapacities";
            this.xtraTabPageResourceCapacities.Size = new System.Drawing.Size(455, 575);
            this.xtraTabPageResourceCapacities.Text = "Activity resource capacities";
            // 
            // activityResourceCapacitiesSummary
            // 
            this.activityResourceCapacitiesSummary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.activityResourceCapacitiesSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activityResourceCapacitiesSummary.Location = new System.Drawing.Point(0, 0);
            this.activityResourceCapacitiesSummary.Name = "activityResourceCapacitiesSummary";
            this.activityResourceCapacitiesSummary.ShowActivitiesColumn = true;
            this.activityResourceCapacitiesSummary.ShowMaterialColumn = false;
            this.activityResourceCapacitiesSummary.ShowUnitsColumn = false;
            this.activityResourceCapacitiesSummary.Size = new System.Drawing.Size(455, 575);
            this.activityResourceCapacitiesSummary.TabIndex = 0;
            this.activityResourceCapacitiesSummary.Title = "";
            // 
            // xtraTabPageRates
            // 
            this.xtraTabPageRates.Controls.Add(this.activityRatesSummary);
            this.xtraTabPageRates.Name = "xtraTabPageRates";
            this.xtraTabPageRates.Size = new System.Drawing.Size(455, 575);
            this.xtraTabPageRates.Text = "Activity rates";
            // 
            // activityRatesSummary
            // 
            this.activityRatesSummary.Caption = "Activity rates";
            this.activityRatesSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activityRatesSummary.Location = new System.Drawing.Point(0, 0);
            this.activityRatesSummary.Name = "activityRatesSummary";
            this.activityRatesSummary.PanelPropertyName = null;
            this.activityRatesSummary.ShowActivityColumn = true;
            this.activityRatesSummary.Size = new System.Drawing.Size(455, 575);
            this.activityRatesSummary.TabIndex = 0;
            this.activityRatesSummary.Title = "";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemEditMaxRate});
            this.barManager.MaxItemId = 1;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMaxRateEdit});
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1100, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 600);
            this.barDockControlBottom.Size = new System.Drawing.Size(1100, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1100, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 600);
            // 
            // popupMenuMaxRate
            // 
            this.popupMenuMaxRate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemEditMaxRate)});
            this.popupMenuMaxRate.Manager = this.barManager;
            this.popupMenuMaxRate.Name = "popupMenuMaxRate";
            this.popupMenuMaxRate.CloseUp += new System.EventHandler(this.popupMenuMaxRate_CloseUp);
            // 
            // itemEditMaxRate
            // 
            this.itemEditMaxRate.Caption = "Max Rate";
            this.itemEditMaxRate.Edit = this.repositoryItemMaxRateEdit;
            this.itemEditMaxRate.Id = 0;
            this.itemEditMaxRate.Name = "itemEditMaxRate";
            this.itemEditMaxRate.Width = 100;
            this.itemEditMaxRate.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.itemEditMaxRate_HiddenEditor);
            // 
            // repositoryItemMaxRateEdit
            // 
            this.repositoryItemMaxRateEdit.AutoHeight = false;
            this.repositoryItemMaxRateEdit.Name = "repositoryItemTextEdit1";
            // 
            // ActivityResources2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ActivityResources2D";
            this.Size = new System.Drawing.Size(1100, 600);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerResourcesAndSchema)).EndInit();
            this.splitContainerResourcesAndSchema.ResumeLayout(false);
            this.sidePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sidePanelTabControl)).EndInit();
            this.sidePanelTabControl.ResumeLayout(false);
            this.xtraTabPageResourceCapacities.ResumeLayout(false);
            this.xtraTabPageRates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMaxRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMaxRateEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel sidePanel;
        private ActivitiesCanvas2D canvas;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerResourcesAndSchema;
        private ActivityResourceList resourceList;
        private DevExpress.XtraTab.XtraTabControl sidePanelTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageResourceCapacities;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageRates;
        private ActivityResourceCapacitiesSummary activityResourceCapacitiesSummary;
        private ActivityRatesSummary activityRatesSummary;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenuMaxRate;
        private DevExpress.XtraBars.BarEditItem itemEditMaxRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemMaxRateEdit;
    }
}
