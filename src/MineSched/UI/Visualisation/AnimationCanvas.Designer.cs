namespace MineSched.UI.Visualisation
{
  partial class AnimationCanvas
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
      this.graphics3D = new MineSched.Graphics3DEyeshot.Graphics3DEyeshotControl();
      this.timeSlider = new MineSched.WinForms.TimeSlider.TimeSliderControl();
      this.canvas3DViewportControls = new MineSched.UI.Visualisation.Canvas3DViewportControls();
      this.popupDisplayOptions = new DevExpress.XtraBars.PopupMenu(this.components);
      this.menuDevelopment = new DevExpress.XtraBars.BarSubItem();
      this.itemCheckDevelopmentIndividual = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckDevelopmentAdd = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckDevelopmentRemove = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckDevelopmentNone = new DevExpress.XtraBars.BarCheckItem();
      this.menuProduction = new DevExpress.XtraBars.BarSubItem();
      this.itemCheckProductionIndividual = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckProductionAdd = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckProductionRemove = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckProductionNone = new DevExpress.XtraBars.BarCheckItem();
      this.menuColourBy = new DevExpress.XtraBars.BarSubItem();
      this.itemCheckColourByPeriod = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckColourByLocation = new DevExpress.XtraBars.BarCheckItem();
      this.itemCheckStockpilesVisible = new DevExpress.XtraBars.BarCheckItem();
      this.itemLayersDialog = new DevExpress.XtraBars.BarButtonItem();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
      this.panel1 = new System.Windows.Forms.Panel();
      this.butPlay = new DevExpress.XtraEditors.SimpleButton();
      this.timerPlay = new System.Windows.Forms.Timer(this.components);
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl();
      this.itemCheckActivitiesVisible = new DevExpress.XtraBars.BarCheckItem();
      ((System.ComponentModel.ISupportInitialize)(this.timeSlider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupDisplayOptions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // graphics3D
      // 
      this.graphics3D.Dock = System.Windows.Forms.DockStyle.Fill;
      this.graphics3D.Location = new System.Drawing.Point(0, 0);
      this.graphics3D.Name = "graphics3D";
      this.graphics3D.OrthographicProjection = false;
      this.graphics3D.PerspectiveProjection = true;
      this.graphics3D.Size = new System.Drawing.Size(531, 380);
      this.graphics3D.TabIndex = 0;
      this.graphics3D.UseFastTransparency = true;
      // 
      // timeSlider
      // 
      this.timeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
      this.timeSlider.Location = new System.Drawing.Point(40, 0);
      this.timeSlider.Name = "timeSlider";
      this.timeSlider.NoPeriodsDefinedText = "No Periods defined";
      this.timeSlider.Size = new System.Drawing.Size(491, 40);
      this.timeSlider.TabIndex = 1;
      this.timeSlider.TickWidth = 0F;
      // 
      // canvas3DViewportControls
      // 
      this.canvas3DViewportControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.canvas3DViewportControls.DisplayOptionsDropDown = this.popupDisplayOptions;
      this.canvas3DViewportControls.Graphics3DControl = null;
      this.canvas3DViewportControls.Location = new System.Drawing.Point(0, 0);
      this.canvas3DViewportControls.MaximumSize = new System.Drawing.Size(1000, 24);
      this.canvas3DViewportControls.Name = "canvas3DViewportControls";
      this.canvas3DViewportControls.Size = new System.Drawing.Size(310, 24);
      this.canvas3DViewportControls.TabIndex = 2;
      // 
      // popupDisplayOptions
      // 
      this.popupDisplayOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuDevelopment, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuProduction),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuColourBy),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckActivitiesVisible),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckStockpilesVisible),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemLayersDialog, true)});
      this.popupDisplayOptions.Manager = this.barManager;
      this.popupDisplayOptions.Name = "popupDisplayOptions";
      this.popupDisplayOptions.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupDisplayOptions_BeforePopup);
      // 
      // menuDevelopment
      // 
      this.menuDevelopment.Caption = "Development";
      this.menuDevelopment.Id = 4;
      this.menuDevelopment.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckDevelopmentIndividual),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckDevelopmentAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckDevelopmentRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckDevelopmentNone)});
      this.menuDevelopment.Name = "menuDevelopment";
      // 
      // itemCheckDevelopmentIndividual
      // 
      this.itemCheckDevelopmentIndividual.Caption = "Individual";
      this.itemCheckDevelopmentIndividual.Id = 8;
      this.itemCheckDevelopmentIndividual.Name = "itemCheckDevelopmentIndividual";
      this.itemCheckDevelopmentIndividual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckDevelopmentIndividual_ItemClick);
      // 
      // itemCheckDevelopmentAdd
      // 
      this.itemCheckDevelopmentAdd.Caption = "Add";
      this.itemCheckDevelopmentAdd.Id = 9;
      this.itemCheckDevelopmentAdd.Name = "itemCheckDevelopmentAdd";
      this.itemCheckDevelopmentAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckDevelopmentAdd_ItemClick);
      // 
      // itemCheckDevelopmentRemove
      // 
      this.itemCheckDevelopmentRemove.Caption = "Remove";
      this.itemCheckDevelopmentRemove.Id = 10;
      this.itemCheckDevelopmentRemove.Name = "itemCheckDevelopmentRemove";
      this.itemCheckDevelopmentRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckDevelopmentRemove_ItemClick);
      // 
      // itemCheckDevelopmentNone
      // 
      this.itemCheckDevelopmentNone.Caption = "None";
      this.itemCheckDevelopmentNone.Id = 11;
      this.itemCheckDevelopmentNone.Name = "itemCheckDevelopmentNone";
      this.itemCheckDevelopmentNone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckDevelopmentNone_ItemClick);
      // 
      // menuProduction
      // 
      this.menuProduction.Caption = "Production";
      this.menuProduction.Id = 12;
      this.menuProduction.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckProductionIndividual),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckProductionAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckProductionRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckProductionNone)});
      this.menuProduction.Name = "menuProduction";
      // 
      // itemCheckProductionIndividual
      // 
      this.itemCheckProductionIndividual.Caption = "Individual";
      this.itemCheckProductionIndividual.Id = 13;
      this.itemCheckProductionIndividual.Name = "itemCheckProductionIndividual";
      this.itemCheckProductionIndividual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckProductionIndividual_ItemClick);
      // 
      // itemCheckProductionAdd
      // 
      this.itemCheckProductionAdd.Caption = "Add";
      this.itemCheckProductionAdd.Id = 14;
      this.itemCheckProductionAdd.Name = "itemCheckProductionAdd";
      this.itemCheckProductionAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckProductionAdd_ItemClick);
      // 
      // itemCheckProductionRemove
      // 
      this.itemCheckProductionRemove.Caption = "Remove";
      this.itemCheckProductionRemove.Id = 15;
      this.itemCheckProductionRemove.Name = "itemCheckProductionRemove";
      this.itemCheckProductionRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckProductionRemove_ItemClick);
      // 
      // itemCheckProductionNone
      // 
      this.itemCheckProductionNone.Caption = "None";
      this.itemCheckProductionNone.Id = 16;
      this.itemCheckProductionNone.Name = "itemCheckProductionNone";
      this.itemCheckProductionNone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckProductionNone_ItemClick);
      // 
      // menuColourBy
      // 
      this.menuColourBy.Caption = "Colour by";
      this.menuColourBy.Id = 17;
      this.menuColourBy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckColourByPeriod),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCheckColourByLocation)});
      this.menuColourBy.Name = "menuColourBy";
      // 
      // itemCheckColourByPeriod
      // 
      this.itemCheckColourByPeriod.Caption = "Period";
      this.itemCheckColourByPeriod.Id = 2;
      this.itemCheckColourByPeriod.Name = "itemCheckColourByPeriod";
      this.itemCheckColourByPeriod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckColourByPeriod_ItemClick);
      // 
      // itemCheckColourByLocation
      // 
      this.itemCheckColourByLocation.Caption = "Location";
      this.itemCheckColourByLocation.Id = 3;
      this.itemCheckColourByLocation.Name = "itemCheckColourByLocation";
      this.itemCheckColourByLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckColourByLocation_ItemClick);
      // 
      // itemCheckStockpilesVisible
      // 
      this.itemCheckStockpilesVisible.Caption = "Stockpiles";
      this.itemCheckStockpilesVisible.Id = 18;
      this.itemCheckStockpilesVisible.Name = "itemCheckStockpilesVisible";
      this.itemCheckStockpilesVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckStockpilesVisible_ItemClick);
      // 
      // itemLayersDialog
      // 
      this.itemLayersDialog.Caption = "Layers ...";
      this.itemLayersDialog.Id = 0;
      this.itemLayersDialog.Name = "itemLayersDialog";
      this.itemLayersDialog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemLayersDialogItemClick);
      // 
      // barManager
      // 
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemLayersDialog,
            this.itemCheckColourByPeriod,
            this.itemCheckColourByLocation,
            this.menuDevelopment,
            this.itemCheckDevelopmentIndividual,
            this.itemCheckDevelopmentAdd,
            this.itemCheckDevelopmentRemove,
            this.itemCheckDevelopmentNone,
            this.menuProduction,
            this.itemCheckProductionIndividual,
            this.itemCheckProductionAdd,
            this.itemCheckProductionRemove,
            this.itemCheckProductionNone,
            this.menuColourBy,
            this.itemCheckStockpilesVisible,
            this.itemCheckActivitiesVisible});
      this.barManager.MaxItemId = 20;
      this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup1});
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(531, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 420);
      this.barDockControlBottom.Size = new System.Drawing.Size(531, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 420);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(531, 0);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 420);
      // 
      // repositoryItemRadioGroup1
      // 
      this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.timeSlider);
      this.panel1.Controls.Add(this.butPlay);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 380);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(531, 40);
      this.panel1.TabIndex = 7;
      // 
      // butPlay
      // 
      this.butPlay.AllowFocus = false;
      this.butPlay.Dock = System.Windows.Forms.DockStyle.Left;
      this.butPlay.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.butPlay.Location = new System.Drawing.Point(0, 0);
      this.butPlay.Name = "butPlay";
      this.butPlay.Size = new System.Drawing.Size(40, 40);
      this.butPlay.TabIndex = 2;
      this.butPlay.Click += new System.EventHandler(this.ButPlayClick);
      // 
      // timerPlay
      // 
      this.timerPlay.Tick += new System.EventHandler(this.TimerPlayTick);
      // 
      // toolTipController
      // 
      this.toolTipController.ShowShadow = false;
      this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      this.toolTipController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.ToolTipControllerBeforeShow);
      // 
      // itemCheckActivitiesVisible
      // 
      this.itemCheckActivitiesVisible.Caption = "Activities";
      this.itemCheckActivitiesVisible.Id = 19;
      this.itemCheckActivitiesVisible.Name = "itemCheckActivitiesVisible";
      this.itemCheckActivitiesVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCheckActivitiesVisible_ItemClick);
      // 
      // alertControl1
      // 
      this.alertControl1.AllowHtmlText = true;
      this.alertControl1.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.alertControl1.AppearanceCaption.Options.UseFont = true;
      this.alertControl1.AppearanceHotTrackedText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline);
      this.alertControl1.AppearanceHotTrackedText.Options.UseFont = true;
      this.alertControl1.AppearanceText.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.alertControl1.AppearanceText.Options.UseFont = true;
      this.alertControl1.AutoHeight = true;
      this.alertControl1.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Fast;
      this.alertControl1.ShowPinButton = false;
      this.alertControl1.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.AlertOnClick);
      this.alertControl1.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.AlertControl1OnFormLoad);
      this.alertControl1.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.AlertGetDesiredAlertFormWidth);
      // 
      // AnimationCanvas
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.canvas3DViewportControls);
      this.Controls.Add(this.graphics3D);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "AnimationCanvas";
      this.Size = new System.Drawing.Size(531, 420);
      ((System.ComponentModel.ISupportInitialize)(this.timeSlider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupDisplayOptions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private MineSched.Graphics3DEyeshot.Graphics3DEyeshotControl graphics3D;
    private MineSched.WinForms.TimeSlider.TimeSliderControl timeSlider;
    private Canvas3DViewportControls canvas3DViewportControls;
    private DevExpress.XtraBars.PopupMenu popupDisplayOptions;
    private DevExpress.XtraBars.BarButtonItem itemLayersDialog;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private System.Windows.Forms.Panel panel1;
    private DevExpress.XtraEditors.SimpleButton butPlay;
    private System.Windows.Forms.Timer timerPlay;
    private DevExpress.XtraBars.BarCheckItem itemCheckColourByPeriod;
    private DevExpress.XtraBars.BarCheckItem itemCheckColourByLocation;
    private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
    private DevExpress.Utils.ToolTipController toolTipController;
    private DevExpress.XtraBars.BarSubItem menuDevelopment;
    private DevExpress.XtraBars.BarCheckItem itemCheckDevelopmentIndividual;
    private DevExpress.XtraBars.BarCheckItem itemCheckDevelopmentAdd;
    private DevExpress.XtraBars.BarCheckItem itemCheckDevelopmentRemove;
    private DevExpress.XtraBars.BarCheckItem itemCheckDevelopmentNone;
    private DevExpress.XtraBars.BarSubItem menuProduction;
    private DevExpress.XtraBars.BarCheckItem itemCheckProductionIndividual;
    private DevExpress.XtraBars.BarCheckItem itemCheckProductionAdd;
    private DevExpress.XtraBars.BarCheckItem itemCheckProductionRemove;
    private DevExpress.XtraBars.BarCheckItem itemCheckProductionNone;
    private DevExpress.XtraBars.BarSubItem menuColourBy;
    private DevExpress.XtraBars.BarCheckItem itemCheckStockpilesVisible;
    private DevExpress.XtraBars.BarCheckItem itemCheckActivitiesVisible;
    private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
  }
}
