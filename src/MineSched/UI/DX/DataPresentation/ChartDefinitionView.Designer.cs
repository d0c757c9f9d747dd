namespace MineSched.UI.DX.DataPresentation
{
    partial class ChartDefinitionView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartDefinitionView));
            this.tableLayoutCharts = new System.Windows.Forms.TableLayoutPanel();
            this.labelNoChartData = new System.Windows.Forms.Label();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.customiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barChartLayout = new DevExpress.XtraBars.Bar();
            this.butColumns1 = new DevExpress.XtraBars.BarCheckItem();
            this.butColumns2 = new DevExpress.XtraBars.BarCheckItem();
            this.butColumns3 = new DevExpress.XtraBars.BarCheckItem();
            this.butColumns4 = new DevExpress.XtraBars.BarCheckItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutCharts
            // 
            resources.ApplyResources(this.tableLayoutCharts, "tableLayoutCharts");
            this.tableLayoutCharts.Name = "tableLayoutCharts";
            // 
            // labelNoChartData
            // 
            this.labelNoChartData.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelNoChartData, "labelNoChartData");
            this.labelNoChartData.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoChartData.Name = "labelNoChartData";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.tableLayoutCharts);
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customiseToolStripMenuItem,
            this.copyChartToolStripMenuItem,
            this.copyImageToolStripMenuItem,
            this.toolStripSeparator1,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // customiseToolStripMenuItem
            // 
            this.customiseToolStripMenuItem.Image = global::MineSched.UI.Properties.Resources.chart_bar_edit16;
            this.customiseToolStripMenuItem.Name = "customiseToolStripMenuItem";
            resources.ApplyResources(this.customiseToolStripMenuItem, "customiseToolStripMenuItem");
            // 
            // copyChartToolStripMenuItem
            // 
            this.copyChartToolStripMenuItem.Image = global::MineSched.UI.Properties.Resources.page_copy;
            this.copyChartToolStripMenuItem.Name = "copyChartToolStripMenuItem";
            resources.ApplyResources(this.copyChartToolStripMenuItem, "copyChartToolStripMenuItem");
            // 
            // copyImageToolStripMenuItem
            // 
            this.copyImageToolStripMenuItem.Image = global::MineSched.UI.Properties.Resources.image16;
            this.copyImageToolStripMenuItem.Name = "copyImageToolStripMenuItem";
            resources.ApplyResources(this.copyImageToolStripMenuItem, "copyImageToolStripMenuItem");
            this.copyImageToolStripMenuItem.Click += new System.EventHandler(this.copyImageToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::MineSched.UI.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barChartLayout});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.butColumns1,
            this.butColumns2,
            this.butColumns3,
            this.butColumns4});
            this.barManager1.MainMenu = this.barChartLayout;
            this.barManager1.MaxItemId = 6;
            // 
            // barChartLayout
            // 
            this.barChartLayout.BarItemHorzIndent = 2;
            this.barChartLayout.BarName = "ChartLayout";
            this.barChartLayout.DockCol = 0;
            this.barChartLayout.DockRow = 0;
            this.barChartLayout.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barChartLayout.FloatLocation = new System.Drawing.Point(391, 159);
            this.barChartLayout.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.butColumns1),
            new DevExpress.XtraBars.LinkPersistInfo(this.butColumns2),
            new DevExpress.XtraBars.LinkPersistInfo(this.butColumns3),
            new DevExpress.XtraBars.LinkPersistInfo(this.butColumns4)});
            this.barChartLayout.OptionsBar.AllowQuickCustomization = false;
            this.barChartLayout.OptionsBar.DisableClose = true;
            this.barChartLayout.OptionsBar.DisableCustomization = true;
            this.barChartLayout.OptionsBar.DrawDragBorder = false;
            this.barChartLayout.OptionsBar.UseWholeRow = true;
            this.barChartLayout.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this.barChartLayout, "barChartLayout");
            // 
            // butColumns1
            // 
            resources.ApplyResources(this.butColumns1, "butColumns1");
            this.butColumns1.Glyph = global::MineSched.UI.Properties.Resources.chart_columns_1;
            this.butColumns1.Id = 0;
            this.butColumns1.Name = "butColumns1";
            this.butColumns1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.butColumns1_ItemClick);
            // 
            // butColumns2
            // 
            resources.ApplyResources(this.butColumns2, "butColumns2");
            this.butColumns2.Glyph = global::MineSched.UI.Properties.Resources.chart_columns_2;
            this.butColumns2.Id = 1;
            this.butColumns2.Name = "butColumns2";
            this.butColumns2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.butColumns2_ItemClick);
            // 
            // butColumns3
            // 
            resources.ApplyResources(this.butColumns3, "butColumns3");
            this.butColumns3.Glyph = global::MineSched.UI.Properties.Resources.chart_columns_3;
            this.butColumns3.Id = 2;
            this.butColumns3.Name = "butColumns3";
            this.butColumns3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.butColumns3_ItemClick);
            // 
            // butColumns4
            // 
            resources.ApplyResources(this.butColumns4, "butColumns4");
            this.butColumns4.Glyph = global::MineSched.UI.Properties.Resources.chart_columns_4;
            this.butColumns4.Id = 3;
            this.butColumns4.Name = "butColumns4";
            this.butColumns4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.butColumns4_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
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
            // ChartDefinitionView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelNoChartData);
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            resources.ApplyResources(this, "$this");
            this.Name = "ChartDefinitionView";
            this.Resize += new System.EventHandler(this.ChartDefinitionView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutCharts;
        private System.Windows.Forms.Label labelNoChartData;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem customiseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barChartLayout;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarCheckItem butColumns1;
        private DevExpress.XtraBars.BarCheckItem butColumns2;
        private DevExpress.XtraBars.BarCheckItem butColumns3;
        private DevExpress.XtraBars.BarCheckItem butColumns4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
    }
}
