namespace MineSched.UI.Production.ScheduleDashboard
{
    partial class DashboardArea
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DashboardArea ) );
            this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
            this.bar = new DevExpress.XtraBars.Bar();
            this.butUpdateCharts = new DevExpress.XtraBars.BarButtonItem();
            this.barMenuAddChart = new DevExpress.XtraBars.BarSubItem();
            this.itemAddChartRemovedFromHeadings = new DevExpress.XtraBars.BarButtonItem();
            this.itemAddChartRemovedFromMining = new DevExpress.XtraBars.BarButtonItem();
            this.itemAddChartStockpileBalancesAllQualities = new DevExpress.XtraBars.BarButtonItem();
            this.itemAddChartAddedToProcessesByQuality = new DevExpress.XtraBars.BarButtonItem();
            this.itemAddChartQualityTargets = new DevExpress.XtraBars.BarButtonItem();
            this.itemAddGanttChart = new DevExpress.XtraBars.BarButtonItem();
            this.itemAddChartCustom = new DevExpress.XtraBars.BarButtonItem();
            this.barMenuAddReport = new DevExpress.XtraBars.BarSubItem();
            this.itemMaterialMovement = new DevExpress.XtraBars.BarButtonItem();
            this.itemDevelopmentDetailed = new DevExpress.XtraBars.BarButtonItem();
            this.itemDevelopmentSummary = new DevExpress.XtraBars.BarButtonItem();
            this.itemProductionDetailed = new DevExpress.XtraBars.BarButtonItem();
            this.itemProductionSummary = new DevExpress.XtraBars.BarButtonItem();
            this.itemReportDevelopmentHeadings = new DevExpress.XtraBars.BarButtonItem();
            this.itemReportMiningLocations = new DevExpress.XtraBars.BarButtonItem();
            this.itemReportStockpileBalances = new DevExpress.XtraBars.BarButtonItem();
            this.itemReportAddedToProcesses = new DevExpress.XtraBars.BarButtonItem();
            this.itemReportQualityTargets = new DevExpress.XtraBars.BarButtonItem();
            this.itemReportCustom = new DevExpress.XtraBars.BarButtonItem();
            this.butShowAnimations = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSaveAnimation = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.copyDashboardLayoutItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteDashboardLayoutItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemPrint = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemPrintPreview = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.itemAcceptCustomisations = new DevExpress.XtraBars.BarButtonItem();
            this.itemCancelCustomisations = new DevExpress.XtraBars.BarButtonItem();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.partContextMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.itemCustomise = new System.Windows.Forms.ToolStripMenuItem();
            this.itemCreateACopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemCopyImage = new System.Windows.Forms.ToolStripMenuItem();
            this.itemCopyData = new System.Windows.Forms.ToolStripMenuItem();
            this.itemPastePlaceholder = new System.Windows.Forms.ToolStripMenuItem();
            this.itemConvertToReport = new System.Windows.Forms.ToolStripMenuItem();
            this.itemConvertToChart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.itemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.itemRemove = new System.Windows.Forms.ToolStripMenuItem();
            ( (System.ComponentModel.ISupportInitialize)( this.runTimeCustomisationComponent1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.barManager1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControl1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroup1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem1 ) ).BeginInit();
            this.partContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
            this.bar} );
            this.barManager1.Categories.AddRange( new DevExpress.XtraBars.BarManagerCategory[] {
            ( (DevExpress.XtraBars.BarManagerCategory)( resources.GetObject( "barManager1.Categories" ) ) ),
            ( (DevExpress.XtraBars.BarManagerCategory)( resources.GetObject( "barManager1.Categories1" ) ) ),
            ( (DevExpress.XtraBars.BarManagerCategory)( resources.GetObject( "barManager1.Categories2" ) ) )} );
            this.barManager1.DockControls.Add( this.barDockControlTop );
            this.barManager1.DockControls.Add( this.barDockControlBottom );
            this.barManager1.DockControls.Add( this.barDockControlLeft );
            this.barManager1.DockControls.Add( this.barDockControlRight );
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.butUpdateCharts,
            this.barMenuAddChart,
            this.itemAddChartStockpileBalancesAllQualities,
            this.itemAddChartCustom,
            this.itemAddChartAddedToProcessesByQuality,
            this.itemAcceptCustomisations,
            this.itemCancelCustomisations,
            this.itemAddChartQualityTargets,
            this.barMenuAddReport,
            this.itemMaterialMovement,
            this.itemProductionDetailed,
            this.itemAddChartRemovedFromMining,
            this.itemProductionSummary,
            this.barSubItem1,
            this.copyDashboardLayoutItem,
            this.pasteDashboardLayoutItem,
            this.itemReportMiningLocations,
            this.itemReportStockpileBalances,
            this.itemReportAddedToProcesses,
            this.itemReportQualityTargets,
            this.itemReportCustom,
            this.itemAddGanttChart,
            this.barSubItemPrint,
            this.barButtonItemPrintPreview,
            this.barButtonItemPrintSettings,
            this.itemDevelopmentSummary,
            this.itemDevelopmentDetailed,
            this.itemAddChartRemovedFromHeadings,
            this.itemReportDevelopmentHeadings,
            this.butShowAnimations,
            this.barButtonSaveAnimation} );
            this.barManager1.MaxItemId = 41;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo( this.butUpdateCharts ),
            new DevExpress.XtraBars.LinkPersistInfo( this.barMenuAddChart ),
            new DevExpress.XtraBars.LinkPersistInfo( this.barMenuAddReport ),
            new DevExpress.XtraBars.LinkPersistInfo( this.butShowAnimations ),
            new DevExpress.XtraBars.LinkPersistInfo( this.barButtonSaveAnimation ),
            new DevExpress.XtraBars.LinkPersistInfo( this.barSubItem1 ),
            new DevExpress.XtraBars.LinkPersistInfo( this.barSubItemPrint )} );
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources( this.bar, "bar" );
            // 
            // butUpdateCharts
            // 
            this.butUpdateCharts.ActAsDropDown = true;
            resources.ApplyResources( this.butUpdateCharts, "butUpdateCharts" );
            this.butUpdateCharts.Id = 2;
            this.butUpdateCharts.Name = "butUpdateCharts";
            this.butUpdateCharts.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.butUpdateCharts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.butUpdateCharts_ItemClick );
            // 
            // barMenuAddChart
            // 
            resources.ApplyResources( this.barMenuAddChart, "barMenuAddChart" );
            this.barMenuAddChart.CategoryGuid = new System.Guid( "cd2e29ba-fb80-46d9-b883-46c96dedb0b3" );
            this.barMenuAddChart.Glyph = global::MineSched.UI.Properties.Resources.chart_bar_24;
            this.barMenuAddChart.Id = 3;
            this.barMenuAddChart.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo( this.itemAddChartRemovedFromHeadings ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemAddChartRemovedFromMining ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemAddChartStockpileBalancesAllQualities ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemAddChartAddedToProcessesByQuality ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemAddChartQualityTargets ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemAddGanttChart ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemAddChartCustom, true )} );
            this.barMenuAddChart.Name = "barMenuAddChart";
            this.barMenuAddChart.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // itemAddChartRemovedFromHeadings
            // 
            resources.ApplyResources( this.itemAddChartRemovedFromHeadings, "itemAddChartRemovedFromHeadings" );
            this.itemAddChartRemovedFromHeadings.Id = 37;
            this.itemAddChartRemovedFromHeadings.Name = "itemAddChartRemovedFromHeadings";
            this.itemAddChartRemovedFromHeadings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemAddChartRemovedFromHeading_ItemClick );
            // 
            // itemAddChartRemovedFromMining
            // 
            resources.ApplyResources( this.itemAddChartRemovedFromMining, "itemAddChartRemovedFromMining" );
            this.itemAddChartRemovedFromMining.CategoryGuid = new System.Guid( "cd2e29ba-fb80-46d9-b883-46c96dedb0b3" );
            this.itemAddChartRemovedFromMining.Id = 18;
            this.itemAddChartRemovedFromMining.Name = "itemAddChartRemovedFromMining";
            this.itemAddChartRemovedFromMining.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemAddChartRemovedFromMining_ItemClick );
            // 
            // itemAddChartStockpileBalancesAllQualities
            // 
            resources.ApplyResources( this.itemAddChartStockpileBalancesAllQualities, "itemAddChartStockpileBalancesAllQualities" );
            this.itemAddChartStockpileBalancesAllQualities.Id = 5;
            this.itemAddChartStockpileBalancesAllQualities.Name = "itemAddChartStockpileBalancesAllQualities";
            this.itemAddChartStockpileBalancesAllQualities.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemAddChartStockpileBalancesAllQualities_ItemClick );
            // 
            // itemAddChartAddedToProcessesByQuality
            // 
            resources.ApplyResources( this.itemAddChartAddedToProcessesByQuality, "itemAddChartAddedToProcessesByQuality" );
            this.itemAddChartAddedToProcessesByQuality.Id = 9;
            this.itemAddChartAddedToProcessesByQuality.Name = "itemAddChartAddedToProcessesByQuality";
            this.itemAddChartAddedToProcessesByQuality.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemAddChartAddedToProcessesByQuality_ItemClick );
            // 
            // itemAddChartQualityTargets
            // 
            resources.ApplyResources( this.itemAddChartQualityTargets, "itemAddChartQualityTargets" );
            this.itemAddChartQualityTargets.Id = 14;
            this.itemAddChartQualityTargets.Name = "itemAddChartQualityTargets";
            this.itemAddChartQualityTargets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemAddChartQualityTargets_ItemClick );
            // 
            // itemAddGanttChart
            // 
            resources.ApplyResources( this.itemAddGanttChart, "itemAddGanttChart" );
            this.itemAddGanttChart.Id = 29;
            this.itemAddGanttChart.Name = "itemAddGanttChart";
            this.itemAddGanttChart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemAddGanttChart_ItemClick );
            // 
            // itemAddChartCustom
            // 
            resources.ApplyResources( this.itemAddChartCustom, "itemAddChartCustom" );
            this.itemAddChartCustom.Id = 8;
            this.itemAddChartCustom.Name = "itemAddChartCustom";
            this.itemAddChartCustom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemAddChartCustom_ItemClick );
            // 
            // barMenuAddReport
            // 
            resources.ApplyResources( this.barMenuAddReport, "barMenuAddReport" );
            this.barMenuAddReport.Glyph = global::MineSched.UI.Properties.Resources.report_add;
            this.barMenuAddReport.Id = 15;
            this.barMenuAddReport.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo( this.itemMaterialMovement ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemDevelopmentDetailed ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemDevelopmentSummary ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemProductionDetailed ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemProductionSummary ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemReportDevelopmentHeadings, true ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemReportMiningLocations ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemReportStockpileBalances ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemReportAddedToProcesses ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemReportQualityTargets ),
            new DevExpress.XtraBars.LinkPersistInfo( this.itemReportCustom, true )} );
            this.barMenuAddReport.Name = "barMenuAddReport";
            this.barMenuAddReport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // itemMaterialMovement
            // 
            resources.ApplyResources( this.itemMaterialMovement, "itemMaterialMovement" );
            this.itemMaterialMovement.Id = 16;
            this.itemMaterialMovement.Name = "itemMaterialMovement";
            this.itemMaterialMovement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemMaterialMovement_ItemClick );
            // 
            // itemDevelopmentDetailed
            // 
            resources.ApplyResources( this.itemDevelopmentDetailed, "itemDevelopmentDetailed" );
            this.itemDevelopmentDetailed.Id = 36;
            this.itemDevelopmentDetailed.Name = "itemDevelopmentDetailed";
            this.itemDevelopmentDetailed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemDevelopmentDetailed_ItemClick );
            // 
            // itemDevelopmentSummary
            // 
            resources.ApplyResources( this.itemDevelopmentSummary, "itemDevelopmentSummary" );
            this.itemDevelopmentSummary.Id = 35;
            this.itemDevelopmentSummary.Name = "itemDevelopmentSummary";
            this.itemDevelopmentSummary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemDevelopmentSummary_ItemClick );
            // 
            // itemProductionDetailed
            // 
            resources.ApplyResources( this.itemProductionDetailed, "itemProductionDetailed" );
            this.itemProductionDetailed.Id = 17;
            this.itemProductionDetailed.Name = "itemProductionDetailed";
            this.itemProductionDetailed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemProductionDetailed_ItemClick );
            // 
            // itemProductionSummary
            // 
            resources.ApplyResources( this.itemProductionSummary, "itemProductionSummary" );
            this.itemProductionSummary.Id = 19;
            this.itemProductionSummary.Name = "itemProductionSummary";
            this.itemProductionSummary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemProductionSummary_ItemClick );
            // 
            // itemReportDevelopmentHeadings
            // 
            resources.ApplyResources( this.itemReportDevelopmentHeadings, "itemReportDevelopmentHeadings" );
            this.itemReportDevelopmentHeadings.Id = 38;
            this.itemReportDevelopmentHeadings.Name = "itemReportDevelopmentHeadings";
            this.itemReportDevelopmentHeadings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemReportDevelopmentHeadings_ItemClick );
            // 
            // itemReportMiningLocations
            // 
            resources.ApplyResources( this.itemReportMiningLocations, "itemReportMiningLocations" );
            this.itemReportMiningLocations.Id = 24;
            this.itemReportMiningLocations.Name = "itemReportMiningLocations";
            this.itemReportMiningLocations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemReportMiningLocations_ItemClick );
            // 
            // itemReportStockpileBalances
            // 
            resources.ApplyResources( this.itemReportStockpileBalances, "itemReportStockpileBalances" );
            this.itemReportStockpileBalances.Id = 25;
            this.itemReportStockpileBalances.Name = "itemReportStockpileBalances";
            this.itemReportStockpileBalances.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemReportStockpileBalances_ItemClick );
            // 
            // itemReportAddedToProcesses
            // 
            resources.ApplyResources( this.itemReportAddedToProcesses, "itemReportAddedToProcesses" );
            this.itemReportAddedToProcesses.Id = 26;
            this.itemReportAddedToProcesses.Name = "itemReportAddedToProcesses";
            this.itemReportAddedToProcesses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemReportAddedToProcesses_ItemClick );
            // 
            // itemReportQualityTargets
            // 
            resources.ApplyResources( this.itemReportQualityTargets, "itemReportQualityTargets" );
            this.itemReportQualityTargets.Id = 27;
            this.itemReportQualityTargets.Name = "itemReportQualityTargets";
            this.itemReportQualityTargets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemReportQualityTargets_ItemClick );
            // 
            // itemReportCustom
            // 
            resources.ApplyResources( this.itemReportCustom, "itemReportCustom" );
            this.itemReportCustom.Id = 28;
            this.itemReportCustom.Name = "itemReportCustom";
            this.itemReportCustom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemReportCustom_ItemClick );
            // 
            // butShowAnimations
            // 
            resources.ApplyResources( this.butShowAnimations, "butShowAnimations" );
            this.butShowAnimations.Glyph = global::MineSched.UI.Properties.Resources.animation_canvas_24;
            this.butShowAnimations.Id = 39;
            this.butShowAnimations.Name = "butShowAnimations";
            this.butShowAnimations.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.butShowAnimations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.butShowAnimations_ItemClick );
            // 
            // barButtonSaveAnimation
            // 
            resources.ApplyResources( this.barButtonSaveAnimation, "barButtonSaveAnimation" );
            this.barButtonSaveAnimation.Glyph = global::MineSched.UI.Properties.Resources.animation_canvas_save_24;
            this.barButtonSaveAnimation.Id = 40;
            this.barButtonSaveAnimation.Name = "barButtonSaveAnimation";
            this.barButtonSaveAnimation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonSaveAnimation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barButtonSaveAnimation_ItemClick );
            // 
            // barSubItem1
            // 
            resources.ApplyResources( this.barSubItem1, "barSubItem1" );
            this.barSubItem1.Glyph = global::MineSched.UI.Properties.Resources.settings16;
            this.barSubItem1.Id = 21;
            this.barSubItem1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo( this.copyDashboardLayoutItem ),
            new DevExpress.XtraBars.LinkPersistInfo( this.pasteDashboardLayoutItem )} );
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barSubItem1.GetItemData += new System.EventHandler( this.barSubItem1_GetItemData );
            // 
            // copyDashboardLayoutItem
            // 
            resources.ApplyResources( this.copyDashboardLayoutItem, "copyDashboardLayoutItem" );
            this.copyDashboardLayoutItem.Glyph = global::MineSched.UI.Properties.Resources.page_copy;
            this.copyDashboardLayoutItem.Id = 22;
            this.copyDashboardLayoutItem.Name = "copyDashboardLayoutItem";
            this.copyDashboardLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.copyDashboardLayoutItem_ItemClick );
            // 
            // pasteDashboardLayoutItem
            // 
            resources.ApplyResources( this.pasteDashboardLayoutItem, "pasteDashboardLayoutItem" );
            this.pasteDashboardLayoutItem.Glyph = global::MineSched.UI.Properties.Resources.page_paste;
            this.pasteDashboardLayoutItem.Id = 23;
            this.pasteDashboardLayoutItem.Name = "pasteDashboardLayoutItem";
            this.pasteDashboardLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.pasteDashboardLayoutItem_ItemClick );
            // 
            // barSubItemPrint
            // 
            resources.ApplyResources( this.barSubItemPrint, "barSubItemPrint" );
            this.barSubItemPrint.Glyph = global::MineSched.UI.Properties.Resources.printer16;
            this.barSubItemPrint.GlyphDisabled = global::MineSched.UI.Properties.Resources.printer_disabled16;
            this.barSubItemPrint.Id = 30;
            this.barSubItemPrint.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo( this.barButtonItemPrintPreview ),
            new DevExpress.XtraBars.LinkPersistInfo( this.barButtonItemPrintSettings )} );
            this.barSubItemPrint.MenuCaption = "Print...";
            this.barSubItemPrint.Name = "barSubItemPrint";
            this.barSubItemPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItemPrintPreview
            // 
            resources.ApplyResources( this.barButtonItemPrintPreview, "barButtonItemPrintPreview" );
            this.barButtonItemPrintPreview.Glyph = global::MineSched.UI.Properties.Resources.printer16;
            this.barButtonItemPrintPreview.GlyphDisabled = global::MineSched.UI.Properties.Resources.printer_disabled16;
            this.barButtonItemPrintPreview.Id = 31;
            this.barButtonItemPrintPreview.Name = "barButtonItemPrintPreview";
            this.barButtonItemPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barButtonItemPrintPreview_ItemClick );
            // 
            // barButtonItemPrintSettings
            // 
            resources.ApplyResources( this.barButtonItemPrintSettings, "barButtonItemPrintSettings" );
            this.barButtonItemPrintSettings.Glyph = global::MineSched.UI.Properties.Resources.settings16;
            this.barButtonItemPrintSettings.Id = 32;
            this.barButtonItemPrintSettings.Name = "barButtonItemPrintSettings";
            this.barButtonItemPrintSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barButtonItemPrintSettings_ItemClick );
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources( this.barDockControlTop, "barDockControlTop" );
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources( this.barDockControlBottom, "barDockControlBottom" );
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources( this.barDockControlLeft, "barDockControlLeft" );
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources( this.barDockControlRight, "barDockControlRight" );
            // 
            // itemAcceptCustomisations
            // 
            resources.ApplyResources( this.itemAcceptCustomisations, "itemAcceptCustomisations" );
            this.itemAcceptCustomisations.Id = 12;
            this.itemAcceptCustomisations.Name = "itemAcceptCustomisations";
            // 
            // itemCancelCustomisations
            // 
            resources.ApplyResources( this.itemCancelCustomisations, "itemCancelCustomisations" );
            this.itemCancelCustomisations.Id = 13;
            this.itemCancelCustomisations.Name = "itemCancelCustomisations";
            // 
            // dockPanel1
            // 
            this.dockPanel1.ActiveAutoHideContent = null;
            resources.ApplyResources( this.dockPanel1, "dockPanel1" );
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Name = "dockPanel1";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            resources.ApplyResources( this.layoutControl1, "layoutControl1" );
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources( this.layoutControlGroup1, "layoutControlGroup1" );
            this.layoutControlGroup1.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1} );
            this.layoutControlGroup1.Location = new System.Drawing.Point( 0, 0 );
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size( 198, 168 );
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.AppearanceItemCaption.Font = ( (System.Drawing.Font)( resources.GetObject( "emptySpaceItem1.AppearanceItemCaption.Font" ) ) );
            this.emptySpaceItem1.AppearanceItemCaption.Options.UseFont = true;
            this.emptySpaceItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.emptySpaceItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.emptySpaceItem1.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.emptySpaceItem1.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources( this.emptySpaceItem1, "emptySpaceItem1" );
            this.emptySpaceItem1.Location = new System.Drawing.Point( 0, 0 );
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size( 178, 148 );
            this.emptySpaceItem1.TextSize = new System.Drawing.Size( 0, 0 );
            this.emptySpaceItem1.TextVisible = true;
            // 
            // partContextMenu
            // 
            this.partContextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.itemCustomise,
            this.itemCreateACopy,
            this.toolStripSeparator1,
            this.itemCopyImage,
            this.itemCopyData,
            this.itemPastePlaceholder,
            this.itemConvertToReport,
            this.itemConvertToChart,
            this.toolStripSeparator2,
            this.itemPrint,
            this.toolStripSeparator3,
            this.itemRemove} );
            this.partContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources( this.partContextMenu, "partContextMenu" );
            this.partContextMenu.Opening += new System.ComponentModel.CancelEventHandler( this.partContextMenu_Opening );
            // 
            // itemCustomise
            // 
            this.itemCustomise.Image = global::MineSched.UI.Properties.Resources.properties_16;
            this.itemCustomise.Name = "itemCustomise";
            resources.ApplyResources( this.itemCustomise, "itemCustomise" );
            this.itemCustomise.Click += new System.EventHandler( this.itemCustomise_Click );
            // 
            // itemCreateACopy
            // 
            this.itemCreateACopy.Name = "itemCreateACopy";
            resources.ApplyResources( this.itemCreateACopy, "itemCreateACopy" );
            this.itemCreateACopy.Click += new System.EventHandler( this.itemCreateACopy_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
            // 
            // itemCopyImage
            // 
            this.itemCopyImage.Image = global::MineSched.UI.Properties.Resources.image16;
            this.itemCopyImage.Name = "itemCopyImage";
            resources.ApplyResources( this.itemCopyImage, "itemCopyImage" );
            this.itemCopyImage.Click += new System.EventHandler( this.itemCopyImage_Click );
            // 
            // itemCopyData
            // 
            this.itemCopyData.Image = global::MineSched.UI.Properties.Resources.page_copy;
            this.itemCopyData.Name = "itemCopyData";
            resources.ApplyResources( this.itemCopyData, "itemCopyData" );
            this.itemCopyData.Click += new System.EventHandler( this.itemCopyData_Click );
            // 
            // itemPastePlaceholder
            // 
            this.itemPastePlaceholder.Image = global::MineSched.UI.Properties.Resources.page_paste;
            this.itemPastePlaceholder.Name = "itemPastePlaceholder";
            resources.ApplyResources( this.itemPastePlaceholder, "itemPastePlaceholder" );
            this.itemPastePlaceholder.Click += new System.EventHandler( this.itemPastePlaceholder_Click );
            // 
            // itemConvertToReport
            // 
            this.itemConvertToReport.Image = global::MineSched.UI.Properties.Resources.report;
            this.itemConvertToReport.Name = "itemConvertToReport";
            resources.ApplyResources( this.itemConvertToReport, "itemConvertToReport" );
            this.itemConvertToReport.Click += new System.EventHandler( this.itemConvertToReport_Click );
            // 
            // itemConvertToChart
            // 
            this.itemConvertToChart.Image = global::MineSched.UI.Properties.Resources.chart_bar;
            this.itemConvertToChart.Name = "itemConvertToChart";
            resources.ApplyResources( this.itemConvertToChart, "itemConvertToChart" );
            this.itemConvertToChart.Click += new System.EventHandler( this.itemConvertToChart_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources( this.toolStripSeparator2, "toolStripSeparator2" );
            // 
            // itemPrint
            // 
            this.itemPrint.Image = global::MineSched.UI.Properties.Resources.printer16;
            this.itemPrint.Name = "itemPrint";
            resources.ApplyResources( this.itemPrint, "itemPrint" );
            this.itemPrint.Click += new System.EventHandler( this.itemPrint_Click );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources( this.toolStripSeparator3, "toolStripSeparator3" );
            // 
            // itemRemove
            // 
            this.itemRemove.Image = global::MineSched.UI.Properties.Resources.delete;
            this.itemRemove.Name = "itemRemove";
            resources.ApplyResources( this.itemRemove, "itemRemove" );
            this.itemRemove.Click += new System.EventHandler( this.itemRemove_Click );
            // 
            // DashboardArea
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.layoutControl1 );
            this.Controls.Add( this.dockPanel1 );
            this.Controls.Add( this.barDockControlLeft );
            this.Controls.Add( this.barDockControlRight );
            this.Controls.Add( this.barDockControlBottom );
            this.Controls.Add( this.barDockControlTop );
            this.Name = "DashboardArea";
            ( (System.ComponentModel.ISupportInitialize)( this.runTimeCustomisationComponent1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.barManager1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControl1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroup1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem1 ) ).EndInit();
            this.partContextMenu.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem butUpdateCharts;
        private DevExpress.XtraBars.BarSubItem barMenuAddChart;
        private DevExpress.XtraBars.BarButtonItem itemAddChartStockpileBalancesAllQualities;
        private DevExpress.XtraBars.BarButtonItem itemAddChartCustom;
        private DevExpress.XtraBars.BarButtonItem itemAddChartAddedToProcessesByQuality;
        private DevExpress.XtraBars.BarButtonItem itemAcceptCustomisations;
        private DevExpress.XtraBars.BarButtonItem itemCancelCustomisations;
        private DevExpress.XtraBars.BarButtonItem itemAddChartQualityTargets;
        private DevExpress.XtraBars.BarSubItem barMenuAddReport;
        private DevExpress.XtraBars.BarButtonItem itemMaterialMovement;
        private DevExpress.XtraBars.BarButtonItem itemProductionDetailed;
        private DevExpress.XtraBars.BarButtonItem itemAddChartRemovedFromMining;
        private DevExpress.XtraBars.BarButtonItem itemProductionSummary;
        private DX.MineSchedLayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem copyDashboardLayoutItem;
        private DevExpress.XtraBars.BarButtonItem pasteDashboardLayoutItem;
        private DevExpress.XtraBars.BarButtonItem itemReportMiningLocations;
        private DevExpress.XtraBars.BarButtonItem itemReportStockpileBalances;
        private DevExpress.XtraBars.BarButtonItem itemReportAddedToProcesses;
        private DevExpress.XtraBars.BarButtonItem itemReportQualityTargets;
        private DevExpress.XtraBars.BarButtonItem itemReportCustom;
        private System.Windows.Forms.ContextMenuStrip partContextMenu;
        private System.Windows.Forms.ToolStripMenuItem itemCustomise;
        private System.Windows.Forms.ToolStripMenuItem itemCreateACopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem itemCopyData;
        private System.Windows.Forms.ToolStripMenuItem itemPastePlaceholder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem itemRemove;
        private System.Windows.Forms.ToolStripMenuItem itemConvertToChart;
        private System.Windows.Forms.ToolStripMenuItem itemConvertToReport;
        private System.Windows.Forms.ToolStripMenuItem itemPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private DevExpress.XtraBars.BarSubItem barSubItemPrint;
        private DevExpress.XtraBars.BarButtonItem itemAddGanttChart;
        private System.Windows.Forms.ToolStripMenuItem itemCopyImage;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintPreview;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintSettings;
        private DevExpress.XtraBars.BarButtonItem itemDevelopmentSummary;
        private DevExpress.XtraBars.BarButtonItem itemDevelopmentDetailed;
        private DevExpress.XtraBars.BarButtonItem itemAddChartRemovedFromHeadings;
        private DevExpress.XtraBars.BarButtonItem itemReportDevelopmentHeadings;
        private DevExpress.XtraBars.BarButtonItem butShowAnimations;
        private DevExpress.XtraBars.BarButtonItem barButtonSaveAnimation;
    }
}
