namespace MineSched.UI.SetupSchedule.Haulage
{
    partial class HaulRouteDetailsView
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageFull;
        private FullSetVelocityView velocityViewFull;
        private DevExpress.XtraTab.XtraTabPage tabPageEmpty;
        private FullHaulRouteSegmentView segmentViewFull;
        private DevExpress.XtraTab.XtraTabPage tabPageBench;
        private DevExpress.XtraLayout.LayoutControl layoutControlFull;
        private DevExpress.XtraLayout.LayoutControlGroup groupFull;
        private DevExpress.XtraLayout.LayoutControl layoutControlEmpty;
        private EmptyHaulRouteSegmentView segmentViewEmpty;
        private EmptySetVelocityView velocityViewEmpty;
        private DevExpress.XtraLayout.LayoutControlGroup groupEmpty;
        private DevExpress.XtraLayout.SplitterItem splitterFull;
        private DevExpress.XtraLayout.SplitterItem splitterEmpty;
        private BenchVelocityView benchVelocityView;
        private BenchSegmentView benchSegmentView;
        private DevExpress.XtraLayout.LayoutControl layoutControlBench;
        private DevExpress.XtraLayout.LayoutControlGroup groupBench;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemBenchSegmentView;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemBenchVelocityView;
        private DevExpress.XtraLayout.SplitterItem splitterBench;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSegmentViewFull;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemVelocityViewFull;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSegmentViewEmpty;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemVelocityViewEmpty;
        private DevExpress.XtraTab.XtraTabPage tabPageNoData;
        private DevExpress.XtraEditors.LabelControl labelNoResources;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HaulRouteDetailsView));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageFull = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlFull = new DevExpress.XtraLayout.LayoutControl();
            this.segmentViewFull = new MineSched.UI.SetupSchedule.Haulage.FullHaulRouteSegmentView();
            this.velocityViewFull = new MineSched.UI.SetupSchedule.Haulage.FullSetVelocityView();
            this.groupFull = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterFull = new DevExpress.XtraLayout.SplitterItem();
            this.layoutItemSegmentViewFull = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemVelocityViewFull = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabPageEmpty = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlEmpty = new DevExpress.XtraLayout.LayoutControl();
            this.segmentViewEmpty = new MineSched.UI.SetupSchedule.Haulage.EmptyHaulRouteSegmentView();
            this.velocityViewEmpty = new MineSched.UI.SetupSchedule.Haulage.EmptySetVelocityView();
            this.groupEmpty = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterEmpty = new DevExpress.XtraLayout.SplitterItem();
            this.layoutItemSegmentViewEmpty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemVelocityViewEmpty = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabPageBench = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlBench = new DevExpress.XtraLayout.LayoutControl();
            this.benchVelocityView = new MineSched.UI.SetupSchedule.Haulage.BenchVelocityView();
            this.benchSegmentView = new MineSched.UI.SetupSchedule.Haulage.BenchSegmentView();
            this.groupBench = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemBenchSegmentView = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemBenchVelocityView = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterBench = new DevExpress.XtraLayout.SplitterItem();
            this.tabPageNoData = new DevExpress.XtraTab.XtraTabPage();
            this.labelNoResources = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageFull.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlFull)).BeginInit();
            this.layoutControlFull.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSegmentViewFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemVelocityViewFull)).BeginInit();
            this.tabPageEmpty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEmpty)).BeginInit();
            this.layoutControlEmpty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSegmentViewEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemVelocityViewEmpty)).BeginInit();
            this.tabPageBench.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBench)).BeginInit();
            this.layoutControlBench.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBench)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBenchSegmentView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBenchVelocityView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterBench)).BeginInit();
            this.tabPageNoData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl.Appearance.BackColor")));
            this.tabControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageFull;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageFull,
            this.tabPageEmpty,
            this.tabPageBench,
            this.tabPageNoData});
            // 
            // tabPageFull
            // 
            this.tabPageFull.Controls.Add(this.layoutControlFull);
            resources.ApplyResources(this.tabPageFull, "tabPageFull");
            this.tabPageFull.Name = "tabPageFull";
            // 
            // layoutControlFull
            // 
            this.layoutControlFull.AllowCustomizationMenu = false;
            this.layoutControlFull.Controls.Add(this.segmentViewFull);
            this.layoutControlFull.Controls.Add(this.velocityViewFull);
            resources.ApplyResources(this.layoutControlFull, "layoutControlFull");
            this.layoutControlFull.Name = "layoutControlFull";
            this.layoutControlFull.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(486, 217, 250, 350);
            this.layoutControlFull.Root = this.groupFull;
            resources.ApplyResources(this.segmentViewFull, "segmentViewFull");
            this.segmentViewFull.Name = "segmentViewFull";
            this.segmentViewFull.PanelPropertyName = null;
            this.segmentViewFull.Title = "";
            resources.ApplyResources(this.velocityViewFull, "velocityViewFull");
            this.velocityViewFull.Name = "velocityViewFull";
            this.velocityViewFull.PanelPropertyName = null;
            this.velocityViewFull.Syncronizer = null;
            this.velocityViewFull.Title = "";
            // 
            // groupFull
            // 
            resources.ApplyResources(this.groupFull, "groupFull");
            this.groupFull.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.groupFull.GroupBordersVisible = false;
            this.groupFull.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterFull,
            this.layoutItemSegmentViewFull,
            this.layoutItemVelocityViewFull});
            this.groupFull.Location = new System.Drawing.Point(0, 0);
            this.groupFull.Name = "Root";
            this.groupFull.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.groupFull.Size = new System.Drawing.Size(390, 449);
            this.groupFull.TextVisible = false;
            // 
            // splitterFull
            // 
            this.splitterFull.AllowHotTrack = true;
            resources.ApplyResources(this.splitterFull, "splitterFull");
            this.splitterFull.Location = new System.Drawing.Point(0, 214);
            this.splitterFull.Name = "splitterFull";
            this.splitterFull.Size = new System.Drawing.Size(374, 5);
            // 
            // layoutItemSegmentViewFull
            // 
            this.layoutItemSegmentViewFull.Control = this.segmentViewFull;
            resources.ApplyResources(this.layoutItemSegmentViewFull, "layoutItemSegmentViewFull");
            this.layoutItemSegmentViewFull.Location = new System.Drawing.Point(0, 0);
            this.layoutItemSegmentViewFull.Name = "layoutItemSegmentViewFull";
            this.layoutItemSegmentViewFull.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemSegmentViewFull.Size = new System.Drawing.Size(374, 214);
            this.layoutItemSegmentViewFull.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemSegmentViewFull.TextToControlDistance = 0;
            this.layoutItemSegmentViewFull.TextVisible = false;
            // 
            // layoutItemVelocityViewFull
            // 
            this.layoutItemVelocityViewFull.Control = this.velocityViewFull;
            resources.ApplyResources(this.layoutItemVelocityViewFull, "layoutItemVelocityViewFull");
            this.layoutItemVelocityViewFull.Location = new System.Drawing.Point(0, 219);
            this.layoutItemVelocityViewFull.Name = "layoutItemVelocityViewFull";
            this.layoutItemVelocityViewFull.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemVelocityViewFull.Size = new System.Drawing.Size(374, 214);
            this.layoutItemVelocityViewFull.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemVelocityViewFull.TextToControlDistance = 0;
            this.layoutItemVelocityViewFull.TextVisible = false;
            // 
            // tabPageEmpty
            // 
            this.tabPageEmpty.Controls.Add(this.layoutControlEmpty);
            resources.ApplyResources(this.tabPageEmpty, "tabPageEmpty");
            this.tabPageEmpty.Name = "tabPageEmpty";
            // 
            // layoutControlEmpty
            // 
            this.layoutControlEmpty.AllowCustomizationMenu = false;
            this.layoutControlEmpty.Controls.Add(this.segmentViewEmpty);
            this.layoutControlEmpty.Controls.Add(this.velocityViewEmpty);
            resources.ApplyResources(this.layoutControlEmpty, "layoutControlEmpty");
            this.layoutControlEmpty.Name = "layoutControlEmpty";
            this.layoutControlEmpty.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(392, 215, 250, 350);
            this.layoutControlEmpty.Root = this.groupEmpty;
            resources.ApplyResources(this.segmentViewEmpty, "segmentViewEmpty");
            this.segmentViewEmpty.Name = "segmentViewEmpty";
            this.segmentViewEmpty.PanelPropertyName = null;
            this.segmentViewEmpty.Title = "";
            resources.ApplyResources(this.velocityViewEmpty, "velocityViewEmpty");
            this.velocityViewEmpty.Name = "velocityViewEmpty";
            this.velocityViewEmpty.PanelPropertyName = null;
            this.velocityViewEmpty.Syncronizer = null;
            this.velocityViewEmpty.Title = "";
            // 
            // groupEmpty
            // 
            resources.ApplyResources(this.groupEmpty, "groupEmpty");
            this.groupEmpty.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.groupEmpty.GroupBordersVisible = false;
            this.groupEmpty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterEmpty,
            this.layoutItemSegmentViewEmpty,
            this.layoutItemVelocityViewEmpty});
            this.groupEmpty.Location = new System.Drawing.Point(0, 0);
            this.groupEmpty.Name = "groupEmpty";
            this.groupEmpty.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.groupEmpty.Size = new System.Drawing.Size(390, 449);
            this.groupEmpty.TextVisible = false;
            // 
            // splitterEmpty
            // 
            this.splitterEmpty.AllowHotTrack = true;
            resources.ApplyResources(this.splitterEmpty, "splitterEmpty");
            this.splitterEmpty.Location = new System.Drawing.Point(0, 214);
            this.splitterEmpty.Name = "splitterEmpty";
            this.splitterEmpty.Size = new System.Drawing.Size(374, 5);
            // 
            // layoutItemSegmentViewEmpty
            // 
            this.layoutItemSegmentViewEmpty.Control = this.segmentViewEmpty;
            resources.ApplyResources(this.layoutItemSegmentViewEmpty, "layoutItemSegmentViewEmpty");
            this.layoutItemSegmentViewEmpty.Location = new System.Drawing.Point(0, 0);
            this.layoutItemSegmentViewEmpty.Name = "layoutItemSegmentViewEmpty";
            this.layoutItemSegmentViewEmpty.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemSegmentViewEmpty.Size = new System.Drawing.Size(374, 214);
            this.layoutItemSegmentViewEmpty.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemSegmentViewEmpty.TextToControlDistance = 0;
            this.layoutItemSegmentViewEmpty.TextVisible = false;
            // 
            // layoutItemVelocityViewEmpty
            // 
            this.layoutItemVelocityViewEmpty.Control = this.velocityViewEmpty;
            resources.ApplyResources(this.layoutItemVelocityViewEmpty, "layoutItemVelocityViewEmpty");
            this.layoutItemVelocityViewEmpty.Location = new System.Drawing.Point(0, 219);
            this.layoutItemVelocityViewEmpty.Name = "layoutItemVelocityViewEmpty";
            this.layoutItemVelocityViewEmpty.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemVelocityViewEmpty.Size = new System.Drawing.Size(374, 214);
            this.layoutItemVelocityViewEmpty.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemVelocityViewEmpty.TextToControlDistance = 0;
            this.layoutItemVelocityViewEmpty.TextVisible = false;
            // 
            // tabPageBench
            // 
            this.tabPageBench.Controls.Add(this.layoutControlBench);
            resources.ApplyResources(this.tabPageBench, "tabPageBench");
            this.tabPageBench.Name = "tabPageBench";
            // 
            // layoutControlBench
            // 
            this.layoutControlBench.AllowCustomizationMenu = false;
            this.layoutControlBench.Controls.Add(this.benchVelocityView);
            this.layoutControlBench.Controls.Add(this.benchSegmentView);
            resources.ApplyResources(this.layoutControlBench, "layoutControlBench");
            this.layoutControlBench.Name = "layoutControlBench";
            this.layoutControlBench.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(673, 237, 250, 350);
            this.layoutControlBench.Root = this.groupBench;
            resources.ApplyResources(this.benchVelocityView, "benchVelocityView");
            this.benchVelocityView.Name = "benchVelocityView";
            this.benchVelocityView.PanelPropertyName = null;
            this.benchVelocityView.Syncronizer = null;
            this.benchVelocityView.Title = "";
            resources.ApplyResources(this.benchSegmentView, "benchSegmentView");
            this.benchSegmentView.Name = "benchSegmentView";
            this.benchSegmentView.PanelPropertyName = null;
            this.benchSegmentView.Syncronizer = null;
            this.benchSegmentView.Title = "";
            // 
            // groupBench
            // 
            resources.ApplyResources(this.groupBench, "groupBench");
            this.groupBench.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.groupBench.GroupBordersVisible = false;
            this.groupBench.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemBenchSegmentView,
            this.layoutItemBenchVelocityView,
            this.splitterBench});
            this.groupBench.Location = new System.Drawing.Point(0, 0);
            this.groupBench.Name = "groupBench";
            this.groupBench.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.groupBench.Size = new System.Drawing.Size(390, 449);
            this.groupBench.TextVisible = false;
            // 
            // layoutItemBenchSegmentView
            // 
            this.layoutItemBenchSegmentView.Control = this.benchSegmentView;
            resources.ApplyResources(this.layoutItemBenchSegmentView, "layoutItemBenchSegmentView");
            this.layoutItemBenchSegmentView.Location = new System.Drawing.Point(0, 0);
            this.layoutItemBenchSegmentView.Name = "layoutItemBenchSegmentView";
            this.layoutItemBenchSegmentView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemBenchSegmentView.Size = new System.Drawing.Size(374, 214);
            this.layoutItemBenchSegmentView.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemBenchSegmentView.TextToControlDistance = 0;
            this.layoutItemBenchSegmentView.TextVisible = false;
            // 
            // layoutItemBenchVelocityView
            // 
            this.layoutItemBenchVelocityView.Control = this.benchVelocityView;
            resources.ApplyResources(this.layoutItemBenchVelocityView, "layoutItemBenchVelocityView");
            this.layoutItemBenchVelocityView.Location = new System.Drawing.Point(0, 219);
            this.layoutItemBenchVelocityView.Name = "layoutItemBenchVelocityView";
            this.layoutItemBenchVelocityView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemBenchVelocityView.Size = new System.Drawing.Size(374, 214);
            this.layoutItemBenchVelocityView.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemBenchVelocityView.TextToControlDistance = 0;
            this.layoutItemBenchVelocityView.TextVisible = false;
            // 
            // splitterBench
            // 
            this.splitterBench.AllowHotTrack = true;
            resources.ApplyResources(this.splitterBench, "splitterBench");
            this.splitterBench.Location = new System.Drawing.Point(0, 214);
            this.splitterBench.Name = "splitterBench";
            this.splitterBench.Size = new System.Drawing.Size(374, 5);
            // 
            // tabPageNoData
            // 
            this.tabPageNoData.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageNoData.Appearance.PageClient.BackColor")));
            this.tabPageNoData.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageNoData.Controls.Add(this.labelNoResources);
            this.tabPageNoData.Name = "tabPageNoData";
            resources.ApplyResources(this.tabPageNoData, "tabPageNoData");
            // 
            // labelNoResources
            // 
            resources.ApplyResources(this.labelNoResources, "labelNoResources");
            this.labelNoResources.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelNoResources.Appearance.BackColor")));
            this.labelNoResources.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelNoResources.Appearance.Font")));
            this.labelNoResources.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelNoResources.Appearance.ForeColor")));
            this.labelNoResources.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoResources.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelNoResources.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelNoResources.AutoEllipsis = true;
            this.labelNoResources.Name = "labelNoResources";
            this.helpProviderComponent.SetShowHelp(this.labelNoResources, ((bool)(resources.GetObject("labelNoResources.ShowHelp"))));
            // 
            // HaulRouteDetailsView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("HaulRouteDetailsView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl);
            this.Name = "HaulRouteDetailsView";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageFull.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlFull)).EndInit();
            this.layoutControlFull.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSegmentViewFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemVelocityViewFull)).EndInit();
            this.tabPageEmpty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEmpty)).EndInit();
            this.layoutControlEmpty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSegmentViewEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemVelocityViewEmpty)).EndInit();
            this.tabPageBench.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBench)).EndInit();
            this.layoutControlBench.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBench)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBenchSegmentView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBenchVelocityView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterBench)).EndInit();
            this.tabPageNoData.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
