using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;

using MineSched.UI.DX;
using MineSched.UI.Canvas2D;
using MineSched.UI.Properties;
using MineSched.UI.Production.ScheduleSetup.Detail;
using System.Diagnostics;

namespace MineSched.UI.Production.ScheduleSetup
{
    partial class ProductionSetupStep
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionSetupStep));
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerResourcesAndSchema = new DevExpress.XtraEditors.SplitContainerControl();
            this.resourceList = new MineSched.UI.Production.ScheduleSetup.Detail.ResourceList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LabelHelper = new System.Windows.Forms.Label();
            this.schema = new MineSched.UI.Canvas2D.LocationsCanvas2D();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageProductionRates = new DevExpress.XtraTab.XtraTabPage();
            this.productionRatesSummary = new MineSched.UI.Production.ScheduleSetup.Detail.ProductionRatesSummary();
            this.xtraTabPageResourceCapacities = new DevExpress.XtraTab.XtraTabPage();
            this.resourceRatesSummary1 = new MineSched.UI.ResourceCapacitiesSummary();
            this.xtraTabPageGroupConstraints = new DevExpress.XtraTab.XtraTabPage();
            this.groupLocationConstraintsSummary1 = new MineSched.UI.Production.ScheduleSetup.Detail.GroupLocationConstraintsSummary();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.itemEditMaxRate = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.popupMenuMaxRate = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerResourcesAndSchema)).BeginInit();
            this.splitContainerResourcesAndSchema.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageProductionRates.SuspendLayout();
            this.xtraTabPageResourceCapacities.SuspendLayout();
            this.xtraTabPageGroupConstraints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMaxRate)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerResourcesAndSchema);
            resources.ApplyResources(this.splitContainerMain.Panel1, "splitContainerMain.Panel1");
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
            this.splitContainerMain.SplitterPosition = 460;
            // 
            // splitContainerResourcesAndSchema
            // 
            resources.ApplyResources(this.splitContainerResourcesAndSchema, "splitContainerResourcesAndSchema");
            this.splitContainerResourcesAndSchema.Name = "splitContainerResourcesAndSchema";
            // 
            // splitContainerResourcesAndSchema.Panel1
            // 
            this.splitContainerResourcesAndSchema.Panel1.Controls.Add(this.resourceList);
            resources.ApplyResources(this.splitContainerResourcesAndSchema.Panel1, "splitContainerResourcesAndSchema.Panel1");
            // 
            // splitContainerResourcesAndSchema.Panel2
            // 
            this.splitContainerResourcesAndSchema.Panel2.Controls.Add(this.panel1);
            resources.ApplyResources(this.splitContainerResourcesAndSchema.Panel2, "splitContainerResourcesAndSchema.Panel2");
            this.splitContainerResourcesAndSchema.SplitterPosition = 166;
            // 
            // resourceList
            // 
            this.resourceList.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resourceList.Appearance.BackColor")));
            this.resourceList.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.resourceList, "resourceList");
            this.resourceList.Name = "resourceList";
            this.helpProviderComponent.SetShowHelp(this.resourceList, ((bool)(resources.GetObject("resourceList.ShowHelp"))));
            this.resourceList.Title = "";
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.Controls.Add(this.LabelHelper);
            this.panel1.Controls.Add(this.schema);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProviderComponent.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.panel1_DragDrop);
            this.panel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.panel1_DragEnter);
            this.panel1.DragOver += new System.Windows.Forms.DragEventHandler(this.panel1_DragOver);
            // 
            // LabelHelper
            // 
            resources.ApplyResources(this.LabelHelper, "LabelHelper");
            this.LabelHelper.BackColor = System.Drawing.Color.Black;
            this.LabelHelper.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.LabelHelper.Name = "LabelHelper";
            this.helpProviderComponent.SetShowHelp(this.LabelHelper, ((bool)(resources.GetObject("LabelHelper.ShowHelp"))));
            this.LabelHelper.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabelHelper_MouseDown);
            this.LabelHelper.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabelHelper_MouseUp);
            // 
            // schema
            // 
            resources.ApplyResources(this.schema, "schema");
            this.schema.Name = "schema";
            this.helpProviderComponent.SetShowHelp(this.schema, ((bool)(resources.GetObject("schema.ShowHelp"))));
            this.schema.Title = "";
            this.schema.DiagramSynchronised += new System.EventHandler(this.schema_DiagramSynchronised);
            this.schema.SelectedObjectChanged += new System.EventHandler(this.schema_SelectedObjectChanged);
            this.schema.SelectedObjectChanging += new System.EventHandler<Diagram.SelectedObjectsChangingArgs>(this.schema_SelectedObjectChanging);
            this.schema.ShowingPopup += new System.EventHandler<MineSched.UI.Production.ScheduleSetup.ShowingPopupEventArgs>(this.schema_ShowingPopup);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageProductionRates;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageProductionRates,
            this.xtraTabPageResourceCapacities,
            this.xtraTabPageGroupConstraints});
            // 
            // xtraTabPageProductionRates
            // 
            this.xtraTabPageProductionRates.Controls.Add(this.productionRatesSummary);
            this.xtraTabPageProductionRates.Name = "xtraTabPageProductionRates";
            resources.ApplyResources(this.xtraTabPageProductionRates, "xtraTabPageProductionRates");
            // 
            // productionRatesSummary
            // 
            this.productionRatesSummary.Caption = "Activity rates";
            resources.ApplyResources(this.productionRatesSummary, "productionRatesSummary");
            this.productionRatesSummary.Name = "productionRatesSummary";
            this.productionRatesSummary.PanelPropertyName = null;
            this.productionRatesSummary.Title = "Production Rates";
            // 
            // xtraTabPageResourceCapacities
            // 
            this.xtraTabPageResourceCapacities.Controls.Add(this.resourceRatesSummary1);
            this.xtraTabPageResourceCapacities.Name = "xtraTabPageResourceCapacities";
            resources.ApplyResources(this.xtraTabPageResourceCapacities, "xtraTabPageResourceCapacities");
            // 
            // resourceRatesSummary1
            // 
            resources.ApplyResources(this.resourceRatesSummary1, "resourceRatesSummary1");
            this.resourceRatesSummary1.Name = "resourceRatesSummary1";
            this.resourceRatesSummary1.Title = "";
            // 
            // xtraTabPageGroupConstraints
            // 
            this.xtraTabPageGroupConstraints.Controls.Add(this.groupLocationConstraintsSummary1);
            this.xtraTabPageGroupConstraints.Name = "xtraTabPageGroupConstraints";
            resources.ApplyResources(this.xtraTabPageGroupConstraints, "xtraTabPageGroupConstraints");
            // 
            // groupLocationConstraintsSummary1
            // 
            resources.ApplyResources(this.groupLocationConstraintsSummary1, "groupLocationConstraintsSummary1");
            this.groupLocationConstraintsSummary1.Name = "groupLocationConstraintsSummary1";
            this.groupLocationConstraintsSummary1.PanelPropertyName = null;
            this.groupLocationConstraintsSummary1.Title = "";
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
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
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemEditMaxRate});
            this.barManager1.MaxItemId = 2;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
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
            // itemEditMaxRate
            // 
            resources.ApplyResources(this.itemEditMaxRate, "itemEditMaxRate");
            this.itemEditMaxRate.Edit = this.repositoryItemTextEdit1;
            this.itemEditMaxRate.Id = 1;
            this.itemEditMaxRate.Name = "itemEditMaxRate";
            this.itemEditMaxRate.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.itemEditMaxRate_HiddenEditor);
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ValidateOnEnterKey = true;
            // 
            // popupMenuMaxRate
            // 
            this.popupMenuMaxRate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemEditMaxRate)});
            this.popupMenuMaxRate.Manager = this.barManager1;
            this.popupMenuMaxRate.MenuCaption = "Max Rate";
            this.popupMenuMaxRate.Name = "popupMenuMaxRate";
            this.popupMenuMaxRate.CloseUp += new System.EventHandler(this.popupMenuMaxRate_CloseUp);
            // 
            // ProductionSetupStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProductionSetupStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerResourcesAndSchema)).EndInit();
            this.splitContainerResourcesAndSchema.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageProductionRates.ResumeLayout(false);
            this.xtraTabPageResourceCapacities.ResumeLayout(false);
            this.xtraTabPageGroupConstraints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMaxRate)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private Detail.ProductionRatesSummary productionRatesSummary;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPageProductionRates;
        private XtraTabPage xtraTabPageResourceCapacities;
        private ResourceCapacitiesSummary resourceRatesSummary1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarEditItem itemEditMaxRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.PopupMenu popupMenuMaxRate;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerResourcesAndSchema;
        private ResourceList resourceList;
        private Panel panel1;
        private Label LabelHelper;
        private LocationsCanvas2D schema;
		private XtraTabPage xtraTabPageGroupConstraints;
        private GroupLocationConstraintsSummary groupLocationConstraintsSummary1;
    }
}
