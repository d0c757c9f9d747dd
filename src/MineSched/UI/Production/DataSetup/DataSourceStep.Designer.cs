namespace MineSched.UI.Production.DataSetup
{
    partial class DataSourceStep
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceStep));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.materialClassDefinitionPanel1 = new MineSched.UI.Production.DataSetup.MaterialClassDefinitionPanel();
            this.materialQualitiesDefinitionPanel1 = new MineSched.UI.Production.DataSetup.MaterialQualitiesDefinitionPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.userParametersPanel1 = new MineSched.UI.Production.DataSetup.UserParametersPanel();
            this.userCalculationsPanel1 = new MineSched.UI.Production.DataSetup.UserCalculationsPanel();
            this.dataSourceEditor1 = new MineSched.UI.Production.DataSetup.DataSourceEditor();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageQualities = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageUserParams = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageUserCalcs = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerSidePanel = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageQualities.SuspendLayout();
            this.xtraTabPageUserParams.SuspendLayout();
            this.xtraTabPageUserCalcs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSidePanel)).BeginInit();
            this.splitContainerSidePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // materialClassDefinitionPanel1
            // 
            resources.ApplyResources(this.materialClassDefinitionPanel1, "materialClassDefinitionPanel1");
            this.materialClassDefinitionPanel1.Name = "materialClassDefinitionPanel1";
            this.materialClassDefinitionPanel1.Title = "";
            // 
            // materialQualitiesDefinitionPanel1
            // 
            resources.ApplyResources(this.materialQualitiesDefinitionPanel1, "materialQualitiesDefinitionPanel1");
            this.materialQualitiesDefinitionPanel1.Name = "materialQualitiesDefinitionPanel1";
            this.materialQualitiesDefinitionPanel1.Title = "";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
    "DevExpress.XtraBars.BarDockControl",
    "System.Windows.Forms.StatusBar",
    "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
    "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // userParametersPanel1
            // 
            resources.ApplyResources(this.userParametersPanel1, "userParametersPanel1");
            this.userParametersPanel1.Name = "userParametersPanel1";
            this.userParametersPanel1.Title = "";
            // 
            // userCalculationsPanel1
            // 
            resources.ApplyResources(this.userCalculationsPanel1, "userCalculationsPanel1");
            this.userCalculationsPanel1.Name = "userCalculationsPanel1";
            this.userCalculationsPanel1.Title = "";
            // 
            // dataSourceEditor1
            // 
            resources.ApplyResources(this.dataSourceEditor1, "dataSourceEditor1");
            this.dataSourceEditor1.Name = "dataSourceEditor1";
            this.dataSourceEditor1.Title = "";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageQualities;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageQualities,
            this.xtraTabPageUserParams,
            this.xtraTabPageUserCalcs});
            // 
            // xtraTabPageQualities
            // 
            this.xtraTabPageQualities.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xtraTabPageQualities.Controls.Add(this.materialQualitiesDefinitionPanel1);
            this.xtraTabPageQualities.Name = "xtraTabPageQualities";
            resources.ApplyResources(this.xtraTabPageQualities, "xtraTabPageQualities");
            // 
            // xtraTabPageUserParams
            // 
            this.xtraTabPageUserParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xtraTabPageUserParams.Controls.Add(this.userParametersPanel1);
            this.xtraTabPageUserParams.Name = "xtraTabPageUserParams";
            resources.ApplyResources(this.xtraTabPageUserParams, "xtraTabPageUserParams");
            // 
            // xtraTabPageUserCalcs
            // 
            this.xtraTabPageUserCalcs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xtraTabPageUserCalcs.Controls.Add(this.userCalculationsPanel1);
            this.xtraTabPageUserCalcs.Name = "xtraTabPageUserCalcs";
            resources.ApplyResources(this.xtraTabPageUserCalcs, "xtraTabPageUserCalcs");
            // 
            // splitContainerMain
            // 
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.dataSourceEditor1);
            resources.ApplyResources(this.splitContainerMain.Panel1, "splitContainerMain.Panel1");
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerSidePanel);
            resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
            this.splitContainerMain.SplitterPosition = 690;
            // 
            // splitContainerSidePanel
            // 
            resources.ApplyResources(this.splitContainerSidePanel, "splitContainerSidePanel");
            this.splitContainerSidePanel.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerSidePanel.Horizontal = false;
            this.splitContainerSidePanel.Name = "splitContainerSidePanel";
            // 
            // splitContainerSidePanel.Panel1
            // 
            this.splitContainerSidePanel.Panel1.Controls.Add(this.materialClassDefinitionPanel1);
            resources.ApplyResources(this.splitContainerSidePanel.Panel1, "splitContainerSidePanel.Panel1");
            // 
            // splitContainerSidePanel.Panel2
            // 
            this.splitContainerSidePanel.Panel2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.splitContainerSidePanel.Panel2, "splitContainerSidePanel.Panel2");
            this.splitContainerSidePanel.SplitterPosition = 387;
            // 
            // DataSourceStep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DataSourceStep";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageQualities.ResumeLayout(false);
            this.xtraTabPageUserParams.ResumeLayout(false);
            this.xtraTabPageUserCalcs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSidePanel)).EndInit();
            this.splitContainerSidePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private MaterialQualitiesDefinitionPanel materialQualitiesDefinitionPanel1;
        private MaterialClassDefinitionPanel materialClassDefinitionPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DataSourceEditor dataSourceEditor1;
        private UserParametersPanel userParametersPanel1;
        private UserCalculationsPanel userCalculationsPanel1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageQualities;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageUserParams;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageUserCalcs;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerSidePanel;
    }
}
