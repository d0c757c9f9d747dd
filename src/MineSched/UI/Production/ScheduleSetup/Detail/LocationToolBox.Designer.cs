namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class LocationToolBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationToolBox));
            this.butOptions = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barCheckItemSelectTool = new DevExpress.XtraBars.BarCheckItem();
            this.itemAddPrecedenceTool = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemMovementTool = new DevExpress.XtraBars.BarCheckItem();
            this.itemSurfaceMiningLocation = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemStockpile = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemProcess = new DevExpress.XtraBars.BarLargeButtonItem();
            this.itemFillLocation = new DevExpress.XtraBars.BarLargeButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItemSpacer = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // butOptions
            // 
            resources.ApplyResources(this.butOptions, "butOptions");
            this.butOptions.Name = "butOptions";
            this.butOptions.Click += new System.EventHandler(this.butOptions_Click);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barCheckItemSelectTool,
            this.barCheckItemMovementTool,
            this.itemSurfaceMiningLocation,
            this.itemFillLocation,
            this.itemStockpile,
            this.itemProcess,
            this.itemAddPrecedenceTool,
            this.barStaticItemSpacer});
            this.barManager1.MaxItemId = 20;
            this.barManager1.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barManager1_ItemPress);
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(350, 159);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemSpacer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSelectTool),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemAddPrecedenceTool),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemMovementTool),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemSurfaceMiningLocation),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemStockpile),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemProcess),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemFillLocation)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barCheckItemSelectTool
            // 
            resources.ApplyResources(this.barCheckItemSelectTool, "barCheckItemSelectTool");
            this.barCheckItemSelectTool.Glyph = global::MineSched.UI.Properties.Resources.OGMP_tool_select48;
            this.barCheckItemSelectTool.Id = 0;
            this.barCheckItemSelectTool.Name = "barCheckItemSelectTool";
            this.barCheckItemSelectTool.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barCheckItemSelectTool.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Tool_CheckedChanged);
            this.barCheckItemSelectTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemSelectTool_ItemClick);
            // 
            // itemAddPrecedenceTool
            // 
            resources.ApplyResources(this.itemAddPrecedenceTool, "itemAddPrecedenceTool");
            this.itemAddPrecedenceTool.Glyph = global::MineSched.UI.Properties.Resources._02precedencessurface48;
            this.itemAddPrecedenceTool.Id = 18;
            this.itemAddPrecedenceTool.Name = "itemAddPrecedenceTool";
            this.itemAddPrecedenceTool.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.itemAddPrecedenceTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemAddLinkTool_ItemClick);
            // 
            // barCheckItemMovementTool
            // 
            resources.ApplyResources(this.barCheckItemMovementTool, "barCheckItemMovementTool");
            this.barCheckItemMovementTool.Glyph = global::MineSched.UI.Properties.Resources._14canvas_material_movement48;
            this.barCheckItemMovementTool.Id = 1;
            this.barCheckItemMovementTool.Name = "barCheckItemMovementTool";
            this.barCheckItemMovementTool.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barCheckItemMovementTool.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Tool_CheckedChanged);
            this.barCheckItemMovementTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMovementTool_ItemClick);
            // 
            // itemSurfaceMiningLocation
            // 
            this.itemSurfaceMiningLocation.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemSurfaceMiningLocation, "itemSurfaceMiningLocation");
            this.itemSurfaceMiningLocation.Id = 12;
            this.itemSurfaceMiningLocation.LargeGlyph = global::MineSched.UI.Properties.Resources._05_canvas_mining_location_pit48;
            this.itemSurfaceMiningLocation.Name = "itemSurfaceMiningLocation";
            this.itemSurfaceMiningLocation.ShowCaptionOnBar = false;
            this.itemSurfaceMiningLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemSurfaceMiningLocation_ItemClick);
            // 
            // itemStockpile
            // 
            this.itemStockpile.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemStockpile, "itemStockpile");
            this.itemStockpile.Id = 14;
            this.itemStockpile.LargeGlyph = global::MineSched.UI.Properties.Resources._10canvas_stockpile48;
            this.itemStockpile.Name = "itemStockpile";
            this.itemStockpile.ShowCaptionOnBar = false;
            this.itemStockpile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemStockpile_ItemClick);
            // 
            // itemProcess
            // 
            this.itemProcess.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemProcess, "itemProcess");
            this.itemProcess.Id = 15;
            this.itemProcess.LargeGlyph = global::MineSched.UI.Properties.Resources._15canvas_process48;
            this.itemProcess.Name = "itemProcess";
            this.itemProcess.ShowCaptionOnBar = false;
            this.itemProcess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemProcess_ItemClick);
            // 
            // itemFillLocation
            // 
            this.itemFillLocation.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.itemFillLocation, "itemFillLocation");
            this.itemFillLocation.Id = 13;
            this.itemFillLocation.LargeGlyph = global::MineSched.UI.Properties.Resources._22canvas_fill_location48;
            this.itemFillLocation.Name = "itemFillLocation";
            this.itemFillLocation.ShowCaptionOnBar = false;
            this.itemFillLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemFillLocation_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.IsVertical = true;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.DragLeave += new System.EventHandler(this.standaloneBarDockControl1_DragLeave);
            this.standaloneBarDockControl1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.standaloneBarDockControl1_QueryContinueDrag);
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
            // barStaticItemSpacer
            // 
            this.barStaticItemSpacer.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem1.Appearance.Font")));
            this.barStaticItemSpacer.Appearance.Options.UseFont = true;
            this.barStaticItemSpacer.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItemSpacer.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItemSpacer.Id = 19;
            this.barStaticItemSpacer.Name = "barStaticItemSpacer";
            this.barStaticItemSpacer.TextAlignment = System.Drawing.StringAlignment.Center;
            resources.ApplyResources(this.barStaticItemSpacer, "barStaticItemSpacer");
            // 
            // LocationToolBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.butOptions);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LocationToolBox";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton butOptions;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarCheckItem barCheckItemSelectTool;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMovementTool;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarLargeButtonItem itemSurfaceMiningLocation;
        private DevExpress.XtraBars.BarLargeButtonItem itemFillLocation;
        private DevExpress.XtraBars.BarLargeButtonItem itemStockpile;
        private DevExpress.XtraBars.BarLargeButtonItem itemProcess;
        private DevExpress.XtraBars.BarCheckItem itemAddPrecedenceTool;
        private DevExpress.XtraBars.BarStaticItem barStaticItemSpacer;
    }
}
