using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.Visualisation;
using MineSched.Util;
using DevExpress.XtraLayout.Utils;
using System.Windows.Forms;
using System.Data;
using MineSched.Logic;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// Editor for a single code group of a custom report.
	/// </summary>
	public class CodeGroupEditor : BaseCodeGroupEditor
	{
		#region Fields
		private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private MineSched.UI.DX.Editors.WildcardEdit globalProductionStockpileAndFillFilterTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraTab.XtraTabControl tabControlGrids;
        private DevExpress.XtraTab.XtraTabPage tabPageVerticalGrid;
        private DevExpress.XtraTab.XtraTabPage tabPageNormalGrid;
        private MineSched.UI.DX.MineSchedCheckEdit checkEditIndividual;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
        private System.Windows.Forms.BindingSource customReportCodeGroupBindingSource;
        private CodeGroupByRowEditor codeGroupByRowEditor1;
        private CodeGroupByColumnEditor codeGroupByColumnEditor1;
        private MineSched.UI.DX.Editors.WildcardEdit globalDevelopmentFilterWildcardEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraTab.XtraTabPage tabPageBenchReport;
        private CodeGroupBenchReportEditor codeGroupBenchReportEditor1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup groupFilteringControls;
		#endregion Fields

		#region Constructor & Destructor
		public CodeGroupEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            globalDevelopmentFilterWildcardEdit.MouseWheel += IgnoreMouseWheel;
            globalProductionStockpileAndFillFilterTextEdit.MouseWheel += IgnoreMouseWheel;
            
            // Show the tab headers of the grids
            tabControlGrids.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;

        }
		#endregion Constructor & Destructor

		#region Eventhandling & Overrides
        protected override void OnConnectScenarioReference()
        {
            // Pass on the scenario reference to the children, adapt them all.
            codeGroupByColumnEditor1.ScenarioReference = ScenarioReference;
            codeGroupByRowEditor1.ScenarioReference = ScenarioReference;
            codeGroupBenchReportEditor1.ScenarioReference = ScenarioReference;
        }


        private void UpdateVisibleControls()
        {
            if(Report.ReportType == CustomReportType.Bench)
            {
                groupFilteringControls.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                XtraTabControlHelper.SetActivePage(tabControlGrids, tabPageBenchReport);
            }
            else
            {
                groupFilteringControls.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                checkEditIndividual.Enabled = Report.ReportType == CustomReportType.Activities;

                if (Report.DisplayPeriodOrder == CustomReportPeriodOrder.Row)
                {
                    XtraTabControlHelper.SetActivePage(tabControlGrids, tabPageVerticalGrid);
                }
                else
                {
                    XtraTabControlHelper.SetActivePage(tabControlGrids, tabPageNormalGrid);
                }
            }
        }

        #region Event handlers connected/disconnected to/from the Report
        // Once we have a CODE GROUP to work on, hook events up
        protected override void OnConnectReport()
        {
            Report.PropertyChanged += Report_PropertyChanged;
        }

        // ...and once we don't have a CODE GROUP to work on, unhook them
        protected override void OnDisconnectReport()
        {
            Report.PropertyChanged -= Report_PropertyChanged;
        }
        #endregion Event handlers connected/disconnected to/from the Report

        #region Event handlers connected/disconnected to/from the CodeGroup
        // Once we have a CODE GROUP to work on, hook events up
        protected override void OnConnectCodeGroup()
        {
            CodeGroup.PropertyChanged += CodeGroup_PropertyChanged;

            // Now set up data sources
            customReportCodeGroupBindingSource.DataSource = CodeGroup;

            codeGroupByColumnEditor1.SetDataSource(Report, CodeGroup);
            codeGroupByRowEditor1.SetDataSource(Report, CodeGroup);
            codeGroupBenchReportEditor1.SetDataSource(Report, CodeGroup);

            UpdateVisibleControls();
        }

        // Skip resizing and repainting while the parent form is minimised, so that
        // no repaint is triggered before the form has been restored.
        protected override void OnResize(EventArgs e)
        {
            var form = this.FindForm();

            if(form == null || form.WindowState != FormWindowState.Minimized)
            {
                base.OnResize(e);
                this.Invalidate(true);
            }
        }

        // ...and once we don't have a CODE GROUP to work on, unhook them
        protected override void OnDisconnectCodeGroup()
        {
            // Clear the data source mappings                            
            customReportCodeGroupBindingSource.DataSource = typeof(CustomReportCodeGroup);
            codeGroupByColumnEditor1.SetDataSource(null, null);
            codeGroupByRowEditor1.SetDataSource(null, null);
            codeGroupBenchReportEditor1.SetDataSource(null, null);
            
            CodeGroup.PropertyChanged -= CodeGroup_PropertyChanged;
        }

        void CodeGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Update the titles if automatic property values are needed
            if (Report.AutomaticTitles)
            {
                CodeGroup.ApplyDefaultTitles();
            }
        }
        #endregion Event handlers connected/disconnected to/from the CodeGroup

        #region Event handlers connected/disconnected to/from the Report
        void Report_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateVisibleControls();
        }
        #endregion Event handlers connected/disconnected to/from the Report

        protected override void OnConnectScenario()
        {
            // Setup the DataSourceFetcher of the WildcardEdit for freetext items for stockpiles and fill locations
            globalProductionStockpileAndFillFilterTextEdit.Properties.DataSourceFetcher = () => CurrentSchedule.MaterialHolders.Where(holder =>
                    !MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsDevelopmentDefinition(holder)
                    && !MineSched.Logic.ScheduleDefinitionHelpers.MaterialMovementHelper.IsMiningLocationsCollection(holder));

            // Setup the DataSourceFetcher of the WildcardEdit for freetext items for development locations
            globalDevelopmentFilterWildcardEdit.Properties.DataSourceFetcher = () => CurrentSchedule.DevelopmentSetup.Design.HeadingsSortedByName;
        }

        protected override void OnDisconnectScenario()
        {
            // Clean up the DataSourceFetchers
            globalDevelopmentFilterWildcardEdit.Properties.DataSourceFetcher = null;
            globalProductionStockpileAndFillFilterTextEdit.Properties.DataSourceFetcher = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Eventhandling & Overrides

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeGroupEditor));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.customReportCodeGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.tabControlGrids = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageVerticalGrid = new DevExpress.XtraTab.XtraTabPage();
            this.codeGroupByRowEditor1 = new MineSched.UI.Production.Results.CodeGroupByRowEditor();
            this.tabPageNormalGrid = new DevExpress.XtraTab.XtraTabPage();
            this.codeGroupByColumnEditor1 = new MineSched.UI.Production.Results.CodeGroupByColumnEditor();
            this.tabPageBenchReport = new DevExpress.XtraTab.XtraTabPage();
            this.codeGroupBenchReportEditor1 = new MineSched.UI.Production.Results.CodeGroupBenchReportEditor();
            this.globalDevelopmentFilterWildcardEdit = new MineSched.UI.DX.Editors.WildcardEdit();
            this.globalProductionStockpileAndFillFilterTextEdit = new MineSched.UI.DX.Editors.WildcardEdit();
            this.checkEditIndividual = new MineSched.UI.DX.MineSchedCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupFilteringControls = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlGrids)).BeginInit();
            this.tabControlGrids.SuspendLayout();
            this.tabPageVerticalGrid.SuspendLayout();
            this.tabPageNormalGrid.SuspendLayout();
            this.tabPageBenchReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.globalDevelopmentFilterWildcardEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportCodeGroupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.globalProductionStockpileAndFillFilterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIndividual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFilteringControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.tabControlGrids);
            this.layoutControl1.Controls.Add(this.globalDevelopmentFilterWildcardEdit);
            this.layoutControl1.Controls.Add(this.globalProductionStockpileAndFillFilterTextEdit);
            this.layoutControl1.Controls.Add(this.checkEditIndividual);
            this.helpProviderComponent.SetShowHelp(this.layoutControl1, ((bool)(resources.GetObject("layoutControl1.ShowHelp"))));
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // tabControlGrids
            // 
            resources.ApplyResources(this.tabControlGrids, "tabControlGrids");
            this.tabControlGrids.Name = "tabControlGrids";
            this.tabControlGrids.SelectedTabPage = this.tabPageVerticalGrid;
            this.tabControlGrids.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageVerticalGrid,
            this.tabPageNormalGrid,
            this.tabPageBenchReport});
            // 
            // tabPageVerticalGrid
            // 
            this.tabPageVerticalGrid.Controls.Add(this.codeGroupByRowEditor1);
            this.tabPageVerticalGrid.Name = "tabPageVerticalGrid";
            resources.ApplyResources(this.tabPageVerticalGrid, "tabPageVerticalGrid");
            // 
            // codeGroupByRowEditor1
            // 
            resources.ApplyResources(this.codeGroupByRowEditor1, "codeGroupByRowEditor1");
            this.codeGroupByRowEditor1.Name = "codeGroupByRowEditor1";
            this.codeGroupByRowEditor1.Title = "";
            // 
            // tabPageNormalGrid
            // 
            this.tabPageNormalGrid.Controls.Add(this.codeGroupByColumnEditor1);
            this.tabPageNormalGrid.Name = "tabPageNormalGrid";
            resources.ApplyResources(this.tabPageNormalGrid, "tabPageNormalGrid");
            // 
            // codeGroupByColumnEditor1
            // 
            resources.ApplyResources(this.codeGroupByColumnEditor1, "codeGroupByColumnEditor1");
            this.codeGroupByColumnEditor1.Name = "codeGroupByColumnEditor1";
            this.codeGroupByColumnEditor1.Title = "";
            // 
            // tabPageBenchReport
            // 
            this.tabPageBenchReport.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageBenchReport.Appearance.PageClient.BackColor")));
            this.tabPageBenchReport.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageBenchReport.Controls.Add(this.codeGroupBenchReportEditor1);
            this.tabPageBenchReport.Name = "tabPageBenchReport";
            resources.ApplyResources(this.tabPageBenchReport, "tabPageBenchReport");
            // 
            // codeGroupBenchReportEditor1
            // 
            resources.ApplyResources(this.codeGroupBenchReportEditor1, "codeGroupBenchReportEditor1");
            this.helpProviderComponent.SetShowHelp(this.codeGroupBenchReportEditor1, ((bool)(resources.GetObject("codeGroupBenchReportEditor1.ShowHelp"))));
            this.codeGroupBenchReportEditor1.Name = "codeGroupBenchReportEditor1";
            this.codeGroupBenchReportEditor1.Title = "";
            // 
            // globalDevelopmentFilterWildcardEdit
            // 
            resources.ApplyResources(this.globalDevelopmentFilterWildcardEdit, "globalDevelopmentFilterWildcardEdit");
            this.globalDevelopmentFilterWildcardEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportCodeGroupBindingSource, "GlobalDevelopmentLocationFilter", true));
            this.globalDevelopmentFilterWildcardEdit.Name = "globalDevelopmentFilterWildcardEdit";
            this.globalDevelopmentFilterWildcardEdit.Properties.AssignedWildcardDisplayText = null;
            this.globalDevelopmentFilterWildcardEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons1"))), resources.GetString("globalDevelopmentFilterWildcardEdit.Properties.Buttons2"), ((int)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons3"))), ((bool)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons4"))), ((bool)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons5"))), ((bool)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject1)), resources.GetString("globalDevelopmentFilterWildcardEdit.Properties.Buttons9"), resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons11"))), ((bool)(resources.GetObject("globalDevelopmentFilterWildcardEdit.Properties.Buttons12"))))});
            this.globalDevelopmentFilterWildcardEdit.StyleController = this.layoutControl1;
            // 
            // customReportCodeGroupBindingSource
            // 
            this.customReportCodeGroupBindingSource.DataSource = typeof(MineSched.Model.CustomReportCodeGroup);
            // 
            // globalProductionStockpileAndFillFilterTextEdit
            // 
            resources.ApplyResources(this.globalProductionStockpileAndFillFilterTextEdit, "globalProductionStockpileAndFillFilterTextEdit");
            this.globalProductionStockpileAndFillFilterTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportCodeGroupBindingSource, "GlobalProductionStockpileAndFillLocationFilter", true));
            this.globalProductionStockpileAndFillFilterTextEdit.Name = "globalProductionStockpileAndFillFilterTextEdit";
            this.globalProductionStockpileAndFillFilterTextEdit.Properties.AssignedWildcardDisplayText = null;
            this.globalProductionStockpileAndFillFilterTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("globalProductionStockpileAndFillFilterTextEdit.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.globalProductionStockpileAndFillFilterTextEdit.Properties.SortedNatural = true;
            this.globalProductionStockpileAndFillFilterTextEdit.StyleController = this.layoutControl1;
            // 
            // checkEditIndividual
            // 
            resources.ApplyResources(this.checkEditIndividual, "checkEditIndividual");
            this.checkEditIndividual.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportCodeGroupBindingSource, "ReportIndividually", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditIndividual.Name = "checkEditIndividual";
            ((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)(this.checkEditIndividual.Properties)).Caption = resources.GetString("checkEditIndividual.Properties.Caption");
            this.checkEditIndividual.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.groupFilteringControls});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup1.Size = new System.Drawing.Size(751, 574);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Control = this.tabControlGrids;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(751, 500);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // groupFilteringControls
            // 
            resources.ApplyResources(this.groupFilteringControls, "groupFilteringControls");
            this.groupFilteringControls.GroupBordersVisible = false;
            this.groupFilteringControls.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem1,
            this.layoutControlItem3});
            this.groupFilteringControls.Location = new System.Drawing.Point(0, 0);
            this.groupFilteringControls.Name = "groupFilteringControls";
            this.groupFilteringControls.Size = new System.Drawing.Size(751, 74);
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.checkEditIndividual;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 5);
            this.layoutControlItem2.Size = new System.Drawing.Size(751, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.globalDevelopmentFilterWildcardEdit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(751, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(128, 13);
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.globalProductionStockpileAndFillFilterTextEdit;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.layoutControlItem3.Size = new System.Drawing.Size(751, 24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(128, 13);
            // 
            // CodeGroupEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
			this.Name = "CodeGroupEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlGrids)).EndInit();
            this.tabControlGrids.ResumeLayout(false);
            this.tabPageVerticalGrid.ResumeLayout(false);
            this.tabPageNormalGrid.ResumeLayout(false);
            this.tabPageBenchReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.globalDevelopmentFilterWildcardEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportCodeGroupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.globalProductionStockpileAndFillFilterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIndividual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFilteringControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
