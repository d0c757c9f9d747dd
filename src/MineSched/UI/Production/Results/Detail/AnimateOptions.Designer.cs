namespace MineSched.UI.Production.Results.Detail
{
  partial class AnimateOptions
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimateOptions));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
      this.locationsWildcardEdit = new MineSched.UI.DX.Editors.WildcardEdit();
      this.bindingSourceOptions = new System.Windows.Forms.BindingSource(this.components);
      this.lookUpEditProductionDisplayMode = new DevExpress.XtraEditors.LookUpEdit();
      this.lookUpEditResourcesDisplayMode = new DevExpress.XtraEditors.LookUpEdit();
      this.lookUpEditPeriodSurfacesColourMode = new DevExpress.XtraEditors.LookUpEdit();
      this.lookUpEditDevelopmentMode = new DevExpress.XtraEditors.LookUpEdit();
      this.lookUpEditProductionColourMode = new DevExpress.XtraEditors.LookUpEdit();
      this.textEditResolutionY = new DevExpress.XtraEditors.TextEdit();
      this.textEditResolutionX = new DevExpress.XtraEditors.TextEdit();
      this.buttonEditPNGFilename = new DevExpress.XtraEditors.ButtonEdit();
      this.radioGroupImageCaptureMode = new DevExpress.XtraEditors.RadioGroup();
      this.checkEditCaptureImages = new MineSched.UI.DX.MineSchedCheckEdit();
      this.textEditDevelopmentThickness = new DevExpress.XtraEditors.TextEdit();
      this.textEditFrameCount = new DevExpress.XtraEditors.TextEdit();
      this.textEditPeriodsPerStep = new DevExpress.XtraEditors.TextEdit();
      this.textEditPeriodRangeEnd = new DevExpress.XtraEditors.TextEdit();
      this.rangeControlPeriodRange = new DevExpress.XtraEditors.RangeTrackBarControl();
      this.textEditPeriodRangeStart = new DevExpress.XtraEditors.TextEdit();
      this.radioGroupPlaybackMode = new DevExpress.XtraEditors.RadioGroup();
      this.checkEditDisplayResources = new MineSched.UI.DX.MineSchedCheckEdit();
      this.checkEditDisplayStockpiles = new MineSched.UI.DX.MineSchedCheckEdit();
      this.checkEditDisplayActivities = new MineSched.UI.DX.MineSchedCheckEdit();
      this.checkEditDisplayDevelopment = new MineSched.UI.DX.MineSchedCheckEdit();
      this.checkEditDisplayProduction = new MineSched.UI.DX.MineSchedCheckEdit();
      this.checkEditRescaleScreen = new MineSched.UI.DX.MineSchedCheckEdit();
      this.textEditAnimationDelay = new DevExpress.XtraEditors.TextEdit();
      this.checkEditDisplayPeriodSurfaces = new MineSched.UI.DX.MineSchedCheckEdit();
      this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.itemRescaleScreen = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemProductionColourMode = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemDevelopmentMode = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemPeriodSurfacesColourMode = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemDevelopmentThickness = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemResourcesDisplayMode = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemProductionDisplayMode = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      this.groupImageCapture = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
      this.layoutControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.locationsWildcardEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOptions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProductionDisplayMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditResourcesDisplayMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPeriodSurfacesColourMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDevelopmentMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProductionColourMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditResolutionY.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditResolutionX.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditPNGFilename.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupImageCaptureMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditCaptureImages.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditDevelopmentThickness.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditFrameCount.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPeriodsPerStep.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPeriodRangeEnd.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rangeControlPeriodRange)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rangeControlPeriodRange.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPeriodRangeStart.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupPlaybackMode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayResources.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayStockpiles.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayActivities.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayDevelopment.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayProduction.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditRescaleScreen.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditAnimationDelay.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayPeriodSurfaces.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemRescaleScreen)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemProductionColourMode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDevelopmentMode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPeriodSurfacesColourMode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDevelopmentThickness)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemResourcesDisplayMode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemProductionDisplayMode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupImageCapture)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
      this.SuspendLayout();
      // 
      // layoutControl1
      // 
      this.layoutControl1.AllowCustomizationMenu = false;
      resources.ApplyResources(this.layoutControl1, "layoutControl1");
      this.layoutControl1.Controls.Add(this.locationsWildcardEdit);
      this.layoutControl1.Controls.Add(this.lookUpEditProductionDisplayMode);
      this.layoutControl1.Controls.Add(this.lookUpEditResourcesDisplayMode);
      this.layoutControl1.Controls.Add(this.lookUpEditPeriodSurfacesColourMode);
      this.layoutControl1.Controls.Add(this.lookUpEditDevelopmentMode);
      this.layoutControl1.Controls.Add(this.lookUpEditProductionColourMode);
      this.layoutControl1.Controls.Add(this.textEditResolutionY);
      this.layoutControl1.Controls.Add(this.textEditResolutionX);
      this.layoutControl1.Controls.Add(this.buttonEditPNGFilename);
      this.layoutControl1.Controls.Add(this.radioGroupImageCaptureMode);
      this.layoutControl1.Controls.Add(this.checkEditCaptureImages);
      this.layoutControl1.Controls.Add(this.textEditDevelopmentThickness);
      this.layoutControl1.Controls.Add(this.textEditFrameCount);
      this.layoutControl1.Controls.Add(this.textEditPeriodsPerStep);
      this.layoutControl1.Controls.Add(this.textEditPeriodRangeEnd);
      this.layoutControl1.Controls.Add(this.rangeControlPeriodRange);
      this.layoutControl1.Controls.Add(this.textEditPeriodRangeStart);
      this.layoutControl1.Controls.Add(this.radioGroupPlaybackMode);
      this.layoutControl1.Controls.Add(this.checkEditDisplayResources);
      this.layoutControl1.Controls.Add(this.checkEditDisplayStockpiles);
      this.layoutControl1.Controls.Add(this.checkEditDisplayActivities);
      this.layoutControl1.Controls.Add(this.checkEditDisplayDevelopment);
      this.layoutControl1.Controls.Add(this.checkEditDisplayProduction);
      this.layoutControl1.Controls.Add(this.checkEditRescaleScreen);
      this.layoutControl1.Controls.Add(this.textEditAnimationDelay);
      this.layoutControl1.Controls.Add(this.checkEditDisplayPeriodSurfaces);
      this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
      this.layoutControl1.Name = "layoutControl1";
      this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
      this.layoutControl1.Root = this.layoutControlGroup1;
      this.helpProviderComponent.SetShowHelp(this.layoutControl1, ((bool)(resources.GetObject("layoutControl1.ShowHelp"))));
      // 
      // locationsWildcardEdit
      // 
      resources.ApplyResources(this.locationsWildcardEdit, "locationsWildcardEdit");
      this.locationsWildcardEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ProductionLocationsWildcard", true));
      this.locationsWildcardEdit.MinimumSize = new System.Drawing.Size(150, 20);
      this.locationsWildcardEdit.Name = "locationsWildcardEdit";
      this.locationsWildcardEdit.Properties.AssignedWildcardDisplayText = null;
      this.locationsWildcardEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("locationsWildcardEdit.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.locationsWildcardEdit.Properties.ShowWildcardNothing = false;
      this.helpProviderComponent.SetShowHelp(this.locationsWildcardEdit, ((bool)(resources.GetObject("locationsWildcardEdit.ShowHelp"))));
      resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
      toolTipItem1.LeftIndent = 6;
      resources.ApplyResources(toolTipItem1, "toolTipItem1");
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.locationsWildcardEdit.SuperTip = superToolTip1;
      this.locationsWildcardEdit.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
      // 
      // bindingSourceOptions
      // 
      this.bindingSourceOptions.DataSource = typeof(MineSched.Model.AnimationSettings);
      this.bindingSourceOptions.CurrentItemChanged += new System.EventHandler(this.bindingSourceOptions_CurrentItemChanged);
      // 
      // lookUpEditProductionDisplayMode
      // 
      this.lookUpEditProductionDisplayMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ProductionDisplayMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.lookUpEditProductionDisplayMode, "lookUpEditProductionDisplayMode");
      this.lookUpEditProductionDisplayMode.MinimumSize = new System.Drawing.Size(150, 0);
      this.lookUpEditProductionDisplayMode.Name = "lookUpEditProductionDisplayMode";
      this.lookUpEditProductionDisplayMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditProductionDisplayMode.Properties.Buttons"))))});
      this.lookUpEditProductionDisplayMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
      // 
      // lookUpEditResourcesDisplayMode
      // 
      this.lookUpEditResourcesDisplayMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ResourcesDisplayMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.lookUpEditResourcesDisplayMode, "lookUpEditResourcesDisplayMode");
      this.lookUpEditResourcesDisplayMode.MaximumSize = new System.Drawing.Size(0, 20);
      this.lookUpEditResourcesDisplayMode.MinimumSize = new System.Drawing.Size(150, 0);
      this.lookUpEditResourcesDisplayMode.Name = "lookUpEditResourcesDisplayMode";
      this.lookUpEditResourcesDisplayMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditResourcesDisplayMode.Properties.Buttons"))))});
      this.lookUpEditResourcesDisplayMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
      // 
      // lookUpEditPeriodSurfacesColourMode
      // 
      this.lookUpEditPeriodSurfacesColourMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "PeriodSurfaceColourMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.lookUpEditPeriodSurfacesColourMode, "lookUpEditPeriodSurfacesColourMode");
      this.lookUpEditPeriodSurfacesColourMode.MinimumSize = new System.Drawing.Size(150, 0);
      this.lookUpEditPeriodSurfacesColourMode.Name = "lookUpEditPeriodSurfacesColourMode";
      this.lookUpEditPeriodSurfacesColourMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPeriodSurfacesColourMode.Properties.Buttons"))))});
      this.lookUpEditPeriodSurfacesColourMode.Properties.DataSource = this.bindingSourceOptions;
      this.lookUpEditPeriodSurfacesColourMode.Properties.DisplayMember = "PeriodSurfaceColourMode";
      this.lookUpEditPeriodSurfacesColourMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
      // 
      // lookUpEditDevelopmentMode
      // 
      this.lookUpEditDevelopmentMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DevelopmentDisplayMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.lookUpEditDevelopmentMode, "lookUpEditDevelopmentMode");
      this.lookUpEditDevelopmentMode.MinimumSize = new System.Drawing.Size(150, 0);
      this.lookUpEditDevelopmentMode.Name = "lookUpEditDevelopmentMode";
      this.lookUpEditDevelopmentMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDevelopmentMode.Properties.Buttons"))))});
      this.lookUpEditDevelopmentMode.Properties.DataSource = this.bindingSourceOptions;
      this.lookUpEditDevelopmentMode.Properties.DisplayMember = "DevelopmentDisplayMode";
      this.lookUpEditDevelopmentMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
      // 
      // lookUpEditProductionColourMode
      // 
      this.lookUpEditProductionColourMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ProductionColourMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.lookUpEditProductionColourMode, "lookUpEditProductionColourMode");
      this.lookUpEditProductionColourMode.MinimumSize = new System.Drawing.Size(150, 0);
      this.lookUpEditProductionColourMode.Name = "lookUpEditProductionColourMode";
      this.lookUpEditProductionColourMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditProductionColourMode.Properties.Buttons"))))});
      this.lookUpEditProductionColourMode.Properties.DataSource = this.bindingSourceOptions;
      this.lookUpEditProductionColourMode.Properties.DisplayMember = "ProductionColourMode";
      this.lookUpEditProductionColourMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.IgnoreMouseWheel_Handler);
      // 
      // textEditResolutionY
      // 
      this.textEditResolutionY.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ImageResolutionY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.textEditResolutionY, "textEditResolutionY");
      this.textEditResolutionY.Name = "textEditResolutionY";
      // 
      // textEditResolutionX
      // 
      this.textEditResolutionX.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ImageResolutionX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.textEditResolutionX, "textEditResolutionX");
      this.textEditResolutionX.Name = "textEditResolutionX";
      // 
      // buttonEditPNGFilename
      // 
      this.buttonEditPNGFilename.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ImagePNGFilenamePrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.buttonEditPNGFilename, "buttonEditPNGFilename");
      this.buttonEditPNGFilename.Name = "buttonEditPNGFilename";
      this.buttonEditPNGFilename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.buttonEditPNGFilename.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditPNGFilename_Properties_ButtonClick);
      // 
      // radioGroupImageCaptureMode
      // 
      this.radioGroupImageCaptureMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ImageCaptureMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.radioGroupImageCaptureMode, "radioGroupImageCaptureMode");
      this.radioGroupImageCaptureMode.MaximumSize = new System.Drawing.Size(0, 25);
      this.radioGroupImageCaptureMode.MinimumSize = new System.Drawing.Size(0, 25);
      this.radioGroupImageCaptureMode.Name = "radioGroupImageCaptureMode";
      this.radioGroupImageCaptureMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupImageCaptureMode.Properties.Items"), resources.GetString("radioGroupImageCaptureMode.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupImageCaptureMode.Properties.Items2"), resources.GetString("radioGroupImageCaptureMode.Properties.Items3"))});
      // 
      // checkEditCaptureImages
      // 
      this.checkEditCaptureImages.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ImageCapture", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditCaptureImages, "checkEditCaptureImages");
      this.checkEditCaptureImages.Name = "checkEditCaptureImages";
      this.checkEditCaptureImages.Properties.Caption = resources.GetString("checkEditCaptureImages.Properties.Caption");
      this.checkEditCaptureImages.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
      // 
      // textEditDevelopmentThickness
      // 
      this.textEditDevelopmentThickness.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DevelopmentThickness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.textEditDevelopmentThickness, "textEditDevelopmentThickness");
      this.textEditDevelopmentThickness.Name = "textEditDevelopmentThickness";
      // 
      // textEditFrameCount
      // 
      this.textEditFrameCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "ResourceAndStockpileFrameCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.textEditFrameCount, "textEditFrameCount");
      this.textEditFrameCount.Name = "textEditFrameCount";
      // 
      // textEditPeriodsPerStep
      // 
      this.textEditPeriodsPerStep.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "PeriodsPerStep", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.textEditPeriodsPerStep, "textEditPeriodsPerStep");
      this.textEditPeriodsPerStep.Name = "textEditPeriodsPerStep";
      // 
      // textEditPeriodRangeEnd
      // 
      resources.ApplyResources(this.textEditPeriodRangeEnd, "textEditPeriodRangeEnd");
      this.textEditPeriodRangeEnd.Name = "textEditPeriodRangeEnd";
      this.textEditPeriodRangeEnd.EditValueChanged += new System.EventHandler(this.textEditPeriodRangeEnd_EditValueChanged);
      // 
      // rangeControlPeriodRange
      // 
      resources.ApplyResources(this.rangeControlPeriodRange, "rangeControlPeriodRange");
      this.rangeControlPeriodRange.MaximumSize = new System.Drawing.Size(140, 20);
      this.rangeControlPeriodRange.MinimumSize = new System.Drawing.Size(80, 20);
      this.rangeControlPeriodRange.Name = "rangeControlPeriodRange";
      this.rangeControlPeriodRange.Properties.Maximum = 12;
      this.rangeControlPeriodRange.Properties.Minimum = 1;
      this.rangeControlPeriodRange.Properties.TickFrequency = 2;
      this.rangeControlPeriodRange.Value = new DevExpress.XtraEditors.Repository.TrackBarRange(1, 12);
      this.rangeControlPeriodRange.EditValueChanged += new System.EventHandler(this.rangeControlPeriodRange_EditValueChanged);
      // 
      // textEditPeriodRangeStart
      // 
      this.textEditPeriodRangeStart.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "PeriodStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.textEditPeriodRangeStart, "textEditPeriodRangeStart");
      this.textEditPeriodRangeStart.Name = "textEditPeriodRangeStart";
      // 
      // radioGroupPlaybackMode
      // 
      this.radioGroupPlaybackMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "PlaybackMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.radioGroupPlaybackMode, "radioGroupPlaybackMode");
      this.radioGroupPlaybackMode.MaximumSize = new System.Drawing.Size(0, 25);
      this.radioGroupPlaybackMode.MinimumSize = new System.Drawing.Size(0, 25);
      this.radioGroupPlaybackMode.Name = "radioGroupPlaybackMode";
      this.radioGroupPlaybackMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPlaybackMode.Properties.Items"), resources.GetString("radioGroupPlaybackMode.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPlaybackMode.Properties.Items2"), resources.GetString("radioGroupPlaybackMode.Properties.Items3"))});
      // 
      // checkEditDisplayResources
      // 
      this.checkEditDisplayResources.AutoSizeInLayoutControl = true;
      this.checkEditDisplayResources.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DisplayResources", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditDisplayResources, "checkEditDisplayResources");
      this.checkEditDisplayResources.Name = "checkEditDisplayResources";
      this.checkEditDisplayResources.Properties.Caption = resources.GetString("checkEditDisplayResources.Properties.Caption");
      this.checkEditDisplayResources.CheckedChanged += new System.EventHandler(this.checkEdit_animation_display_changed);
      // 
      // checkEditDisplayStockpiles
      // 
      this.checkEditDisplayStockpiles.AutoSizeInLayoutControl = true;
      this.checkEditDisplayStockpiles.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DisplayStockpiles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditDisplayStockpiles, "checkEditDisplayStockpiles");
      this.checkEditDisplayStockpiles.Name = "checkEditDisplayStockpiles";
      this.checkEditDisplayStockpiles.Properties.Caption = resources.GetString("checkEditDisplayStockpiles.Properties.Caption");
      this.checkEditDisplayStockpiles.CheckedChanged += new System.EventHandler(this.checkEdit_animation_display_changed);
      // 
      // checkEditDisplayActivities
      // 
      this.checkEditDisplayActivities.AutoSizeInLayoutControl = true;
      this.checkEditDisplayActivities.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DisplayActivities", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditDisplayActivities, "checkEditDisplayActivities");
      this.checkEditDisplayActivities.Name = "checkEditDisplayActivities";
      this.checkEditDisplayActivities.Properties.Caption = resources.GetString("checkEditDisplayActivities.Properties.Caption");
      this.checkEditDisplayActivities.CheckedChanged += new System.EventHandler(this.checkEdit_animation_display_changed);
      // 
      // checkEditDisplayDevelopment
      // 
      this.checkEditDisplayDevelopment.AutoSizeInLayoutControl = true;
      this.checkEditDisplayDevelopment.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DisplayDevelopment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditDisplayDevelopment, "checkEditDisplayDevelopment");
      this.checkEditDisplayDevelopment.Name = "checkEditDisplayDevelopment";
      this.checkEditDisplayDevelopment.Properties.Caption = resources.GetString("checkEditDisplayDevelopment.Properties.Caption");
      this.checkEditDisplayDevelopment.CheckedChanged += new System.EventHandler(this.checkEdit_animation_display_changed);
      // 
      // checkEditDisplayProduction
      // 
      this.checkEditDisplayProduction.AutoSizeInLayoutControl = true;
      this.checkEditDisplayProduction.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DisplayProduction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditDisplayProduction, "checkEditDisplayProduction");
      this.checkEditDisplayProduction.Name = "checkEditDisplayProduction";
      this.checkEditDisplayProduction.Properties.Caption = resources.GetString("checkEditDisplayProduction.Properties.Caption");
      this.checkEditDisplayProduction.CheckedChanged += new System.EventHandler(this.checkEdit_animation_display_changed);
      // 
      // checkEditRescaleScreen
      // 
      this.checkEditRescaleScreen.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "RescaleScreen", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditRescaleScreen, "checkEditRescaleScreen");
      this.checkEditRescaleScreen.Name = "checkEditRescaleScreen";
      this.checkEditRescaleScreen.Properties.Caption = resources.GetString("checkEditRescaleScreen.Properties.Caption");
      // 
      // textEditAnimationDelay
      // 
      this.textEditAnimationDelay.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "PeriodDelay", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.textEditAnimationDelay, "textEditAnimationDelay");
      this.textEditAnimationDelay.Name = "textEditAnimationDelay";
      // 
      // checkEditDisplayPeriodSurfaces
      // 
      this.checkEditDisplayPeriodSurfaces.AutoSizeInLayoutControl = true;
      this.checkEditDisplayPeriodSurfaces.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOptions, "DisplayPeriodSurfaces", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditDisplayPeriodSurfaces, "checkEditDisplayPeriodSurfaces");
      this.checkEditDisplayPeriodSurfaces.Name = "checkEditDisplayPeriodSurfaces";
      this.checkEditDisplayPeriodSurfaces.Properties.Caption = resources.GetString("checkEditDisplayPeriodSurfaces.Properties.Caption");
      this.checkEditDisplayPeriodSurfaces.CheckedChanged += new System.EventHandler(this.checkEdit_animation_display_changed);
      // 
      // layoutControlGroup1
      // 
      resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroup2,
            this.layoutControlGroup4,
            this.groupImageCapture});
      this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup1.Name = "layoutControlGroup1";
      this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
      this.layoutControlGroup1.Size = new System.Drawing.Size(704, 255);
      this.layoutControlGroup1.TextVisible = false;
      // 
      // layoutControlGroup3
      // 
      resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
      this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem2,
            this.layoutControlItem17});
      this.layoutControlGroup3.Location = new System.Drawing.Point(121, 0);
      this.layoutControlGroup3.Name = "layoutControlGroup3";
      this.layoutControlGroup3.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
      this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
      this.layoutControlGroup3.Size = new System.Drawing.Size(289, 128);
      this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      // 
      // layoutControlItem11
      // 
      this.layoutControlItem11.Control = this.radioGroupPlaybackMode;
      resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
      this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem11.Name = "layoutControlItem11";
      this.layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem11.Size = new System.Drawing.Size(275, 29);
      this.layoutControlItem11.TextSize = new System.Drawing.Size(78, 13);
      this.layoutControlItem11.TextToControlDistance = 5;
      // 
      // layoutControlItem12
      // 
      this.layoutControlItem12.Control = this.textEditPeriodRangeStart;
      resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
      this.layoutControlItem12.Location = new System.Drawing.Point(0, 29);
      this.layoutControlItem12.Name = "layoutControlItem12";
      this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem12.Size = new System.Drawing.Size(137, 24);
      this.layoutControlItem12.TextSize = new System.Drawing.Size(78, 13);
      this.layoutControlItem12.TextToControlDistance = 5;
      // 
      // layoutControlItem13
      // 
      this.layoutControlItem13.Control = this.rangeControlPeriodRange;
      resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
      this.layoutControlItem13.Location = new System.Drawing.Point(137, 29);
      this.layoutControlItem13.Name = "layoutControlItem13";
      this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem13.Size = new System.Drawing.Size(84, 24);
      this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem13.TextToControlDistance = 0;
      this.layoutControlItem13.TextVisible = false;
      // 
      // layoutControlItem14
      // 
      this.layoutControlItem14.Control = this.textEditPeriodRangeEnd;
      resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
      this.layoutControlItem14.Location = new System.Drawing.Point(221, 29);
      this.layoutControlItem14.Name = "layoutControlItem14";
      this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem14.Size = new System.Drawing.Size(54, 24);
      this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem14.TextToControlDistance = 0;
      this.layoutControlItem14.TextVisible = false;
      // 
      // layoutControlItem15
      // 
      this.layoutControlItem15.Control = this.textEditPeriodsPerStep;
      resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
      this.layoutControlItem15.Location = new System.Drawing.Point(0, 53);
      this.layoutControlItem15.Name = "layoutControlItem15";
      this.layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem15.Size = new System.Drawing.Size(275, 24);
      this.layoutControlItem15.TextSize = new System.Drawing.Size(78, 13);
      this.layoutControlItem15.TextToControlDistance = 5;
      // 
      // layoutControlItem2
      // 
      this.layoutControlItem2.Control = this.textEditAnimationDelay;
      resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
      this.layoutControlItem2.Location = new System.Drawing.Point(0, 77);
      this.layoutControlItem2.Name = "layoutControlItem2";
      this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem2.Size = new System.Drawing.Size(137, 24);
      this.layoutControlItem2.TextSize = new System.Drawing.Size(78, 13);
      this.layoutControlItem2.TextToControlDistance = 5;
      // 
      // layoutControlItem17
      // 
      this.layoutControlItem17.Control = this.textEditFrameCount;
      resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
      this.layoutControlItem17.Location = new System.Drawing.Point(137, 77);
      this.layoutControlItem17.Name = "layoutControlItem17";
      this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem17.Size = new System.Drawing.Size(138, 24);
      this.layoutControlItem17.TextSize = new System.Drawing.Size(78, 13);
      this.layoutControlItem17.TextToControlDistance = 5;
      // 
      // layoutControlGroup2
      // 
      resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
      this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem8,
            this.layoutControlItem7,
            this.layoutControlItem6,
            this.layoutControlItem3});
      this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup2.Name = "layoutControlGroup2";
      this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
      this.layoutControlGroup2.Size = new System.Drawing.Size(121, 255);
      this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      // 
      // layoutControlItem9
      // 
      this.layoutControlItem9.Control = this.checkEditDisplayStockpiles;
      resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
      this.layoutControlItem9.Location = new System.Drawing.Point(0, 92);
      this.layoutControlItem9.Name = "layoutControlItem9";
      this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      this.layoutControlItem9.Size = new System.Drawing.Size(107, 23);
      this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem9.TextToControlDistance = 0;
      this.layoutControlItem9.TextVisible = false;
      // 
      // layoutControlItem10
      // 
      this.layoutControlItem10.Control = this.checkEditDisplayResources;
      resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
      this.layoutControlItem10.Location = new System.Drawing.Point(0, 115);
      this.layoutControlItem10.Name = "layoutControlItem10";
      this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      this.layoutControlItem10.Size = new System.Drawing.Size(107, 113);
      this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem10.TextToControlDistance = 0;
      this.layoutControlItem10.TextVisible = false;
      // 
      // layoutControlItem8
      // 
      this.layoutControlItem8.Control = this.checkEditDisplayActivities;
      resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
      this.layoutControlItem8.Location = new System.Drawing.Point(0, 69);
      this.layoutControlItem8.Name = "layoutControlItem8";
      this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      this.layoutControlItem8.Size = new System.Drawing.Size(107, 23);
      this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem8.TextToControlDistance = 0;
      this.layoutControlItem8.TextVisible = false;
      // 
      // layoutControlItem7
      // 
      this.layoutControlItem7.Control = this.checkEditDisplayPeriodSurfaces;
      resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
      this.layoutControlItem7.Location = new System.Drawing.Point(0, 46);
      this.layoutControlItem7.Name = "layoutControlItem7";
      this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      this.layoutControlItem7.Size = new System.Drawing.Size(107, 23);
      this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem7.TextToControlDistance = 0;
      this.layoutControlItem7.TextVisible = false;
      // 
      // layoutControlItem6
      // 
      this.layoutControlItem6.Control = this.checkEditDisplayDevelopment;
      resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
      this.layoutControlItem6.Location = new System.Drawing.Point(0, 23);
      this.layoutControlItem6.Name = "layoutControlItem6";
      this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      this.layoutControlItem6.Size = new System.Drawing.Size(107, 23);
      this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem6.TextToControlDistance = 0;
      this.layoutControlItem6.TextVisible = false;
      // 
      // layoutControlItem3
      // 
      this.layoutControlItem3.Control = this.checkEditDisplayProduction;
      resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
      this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem3.Name = "layoutControlItem3";
      this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      this.layoutControlItem3.Size = new System.Drawing.Size(107, 23);
      this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem3.TextToControlDistance = 0;
      this.layoutControlItem3.TextVisible = false;
      // 
      // layoutControlGroup4
      // 
      resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
      this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemRescaleScreen,
            this.itemProductionColourMode,
            this.itemDevelopmentMode,
            this.itemPeriodSurfacesColourMode,
            this.itemDevelopmentThickness,
            this.itemResourcesDisplayMode,
            this.itemProductionDisplayMode,
            this.emptySpaceItem2,
            this.layoutControlItem1});
      this.layoutControlGroup4.Location = new System.Drawing.Point(410, 0);
      this.layoutControlGroup4.Name = "layoutControlGroup4";
      this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
      this.layoutControlGroup4.Size = new System.Drawing.Size(294, 255);
      this.layoutControlGroup4.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      // 
      // itemRescaleScreen
      // 
      this.itemRescaleScreen.Control = this.checkEditRescaleScreen;
      resources.ApplyResources(this.itemRescaleScreen, "itemRescaleScreen");
      this.itemRescaleScreen.Location = new System.Drawing.Point(0, 168);
      this.itemRescaleScreen.Name = "itemRescaleScreen";
      this.itemRescaleScreen.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.itemRescaleScreen.Size = new System.Drawing.Size(280, 23);
      this.itemRescaleScreen.TextSize = new System.Drawing.Size(121, 13);
      this.itemRescaleScreen.TextToControlDistance = 5;
      // 
      // itemProductionColourMode
      // 
      this.itemProductionColourMode.Control = this.lookUpEditProductionColourMode;
      resources.ApplyResources(this.itemProductionColourMode, "itemProductionColourMode");
      this.itemProductionColourMode.Location = new System.Drawing.Point(0, 48);
      this.itemProductionColourMode.Name = "itemProductionColourMode";
      this.itemProductionColourMode.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.itemProductionColourMode.Size = new System.Drawing.Size(280, 24);
      this.itemProductionColourMode.TextSize = new System.Drawing.Size(121, 13);
      this.itemProductionColourMode.TextToControlDistance = 5;
      // 
      // itemDevelopmentMode
      // 
      this.itemDevelopmentMode.Control = this.lookUpEditDevelopmentMode;
      resources.ApplyResources(this.itemDevelopmentMode, "itemDevelopmentMode");
      this.itemDevelopmentMode.Location = new System.Drawing.Point(0, 72);
      this.itemDevelopmentMode.Name = "itemDevelopmentMode";
      this.itemDevelopmentMode.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.itemDevelopmentMode.Size = new System.Drawing.Size(280, 24);
      this.itemDevelopmentMode.TextSize = new System.Drawing.Size(121, 13);
      this.itemDevelopmentMode.TextToControlDistance = 5;
      // 
      // itemPeriodSurfacesColourMode
      // 
      this.itemPeriodSurfacesColourMode.Control = this.lookUpEditPeriodSurfacesColourMode;
      resources.ApplyResources(this.itemPeriodSurfacesColourMode, "itemPeriodSurfacesColourMode");
      this.itemPeriodSurfacesColourMode.Location = new System.Drawing.Point(0, 120);
      this.itemPeriodSurfacesColourMode.Name = "itemPeriodSurfacesColourMode";
      this.itemPeriodSurfacesColourMode.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.itemPeriodSurfacesColourMode.Size = new System.Drawing.Size(280, 24);
      this.itemPeriodSurfacesColourMode.TextSize = new System.Drawing.Size(121, 13);
      this.itemPeriodSurfacesColourMode.TextToControlDistance = 5;
      // 
      // itemDevelopmentThickness
      // 
      this.itemDevelopmentThickness.Control = this.textEditDevelopmentThickness;
      resources.ApplyResources(this.itemDevelopmentThickness, "itemDevelopmentThickness");
      this.itemDevelopmentThickness.Location = new System.Drawing.Point(0, 96);
      this.itemDevelopmentThickness.Name = "itemDevelopmentThickness";
      this.itemDevelopmentThickness.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.itemDevelopmentThickness.Size = new System.Drawing.Size(280, 24);
      this.itemDevelopmentThickness.TextSize = new System.Drawing.Size(121, 13);
      this.itemDevelopmentThickness.TextToControlDistance = 5;
      // 
      // itemResourcesDisplayMode
      // 
      this.itemResourcesDisplayMode.Control = this.lookUpEditResourcesDisplayMode;
      resources.ApplyResources(this.itemResourcesDisplayMode, "itemResourcesDisplayMode");
      this.itemResourcesDisplayMode.Location = new System.Drawing.Point(0, 144);
      this.itemResourcesDisplayMode.Name = "itemResourcesDisplayMode";
      this.itemResourcesDisplayMode.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.itemResourcesDisplayMode.Size = new System.Drawing.Size(280, 24);
      this.itemResourcesDisplayMode.TextSize = new System.Drawing.Size(121, 13);
      this.itemResourcesDisplayMode.TextToControlDistance = 5;
      // 
      // itemProductionDisplayMode
      // 
      this.itemProductionDisplayMode.Control = this.lookUpEditProductionDisplayMode;
      resources.ApplyResources(this.itemProductionDisplayMode, "itemProductionDisplayMode");
      this.itemProductionDisplayMode.Location = new System.Drawing.Point(0, 0);
      this.itemProductionDisplayMode.Name = "itemProductionDisplayMode";
      this.itemProductionDisplayMode.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.itemProductionDisplayMode.Size = new System.Drawing.Size(280, 24);
      this.itemProductionDisplayMode.TextSize = new System.Drawing.Size(121, 13);
      this.itemProductionDisplayMode.TextToControlDistance = 5;
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.AllowHotTrack = false;
      resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
      this.emptySpaceItem2.Location = new System.Drawing.Point(0, 191);
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Size = new System.Drawing.Size(280, 37);
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.locationsWildcardEdit;
      resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem1.Size = new System.Drawing.Size(280, 24);
      this.layoutControlItem1.TextSize = new System.Drawing.Size(121, 13);
      this.layoutControlItem1.TextToControlDistance = 5;
      // 
      // groupImageCapture
      // 
      resources.ApplyResources(this.groupImageCapture, "groupImageCapture");
      this.groupImageCapture.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.emptySpaceItem1,
            this.layoutControlItem21,
            this.layoutControlItem20,
            this.layoutControlItem19});
      this.groupImageCapture.Location = new System.Drawing.Point(121, 128);
      this.groupImageCapture.Name = "groupImageCapture";
      this.groupImageCapture.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
      this.groupImageCapture.OptionsItemText.TextToControlDistance = 5;
      this.groupImageCapture.Size = new System.Drawing.Size(289, 127);
      this.groupImageCapture.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
      // 
      // layoutControlItem22
      // 
      this.layoutControlItem22.Control = this.textEditResolutionX;
      resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
      this.layoutControlItem22.Location = new System.Drawing.Point(0, 76);
      this.layoutControlItem22.Name = "layoutControlItem22";
      this.layoutControlItem22.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem22.Size = new System.Drawing.Size(157, 24);
      this.layoutControlItem22.TextSize = new System.Drawing.Size(89, 13);
      this.layoutControlItem22.TextToControlDistance = 5;
      // 
      // layoutControlItem23
      // 
      this.layoutControlItem23.Control = this.textEditResolutionY;
      resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
      this.layoutControlItem23.Location = new System.Drawing.Point(157, 76);
      this.layoutControlItem23.Name = "layoutControlItem23";
      this.layoutControlItem23.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem23.Size = new System.Drawing.Size(70, 24);
      this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.layoutControlItem23.TextSize = new System.Drawing.Size(6, 13);
      this.layoutControlItem23.TextToControlDistance = 5;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
      this.emptySpaceItem1.Location = new System.Drawing.Point(227, 76);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(48, 24);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // layoutControlItem21
      // 
      this.layoutControlItem21.Control = this.buttonEditPNGFilename;
      resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
      this.layoutControlItem21.Location = new System.Drawing.Point(0, 52);
      this.layoutControlItem21.Name = "layoutControlItem21";
      this.layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem21.Size = new System.Drawing.Size(275, 24);
      this.layoutControlItem21.TextSize = new System.Drawing.Size(89, 13);
      this.layoutControlItem21.TextToControlDistance = 5;
      // 
      // layoutControlItem20
      // 
      this.layoutControlItem20.Control = this.radioGroupImageCaptureMode;
      resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
      this.layoutControlItem20.Location = new System.Drawing.Point(0, 23);
      this.layoutControlItem20.Name = "layoutControlItem20";
      this.layoutControlItem20.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem20.Size = new System.Drawing.Size(275, 29);
      this.layoutControlItem20.TextSize = new System.Drawing.Size(89, 13);
      this.layoutControlItem20.TextToControlDistance = 5;
      // 
      // layoutControlItem19
      // 
      this.layoutControlItem19.Control = this.checkEditCaptureImages;
      resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
      this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem19.Name = "layoutControlItem19";
      this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem19.Size = new System.Drawing.Size(275, 23);
      this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem19.TextToControlDistance = 0;
      this.layoutControlItem19.TextVisible = false;
      // 
      // AnimateOptions
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.layoutControl1);
      this.Name = "AnimateOptions";
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
      this.layoutControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.locationsWildcardEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOptions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProductionDisplayMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditResourcesDisplayMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPeriodSurfacesColourMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDevelopmentMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProductionColourMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditResolutionY.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditResolutionX.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditPNGFilename.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupImageCaptureMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditCaptureImages.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditDevelopmentThickness.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditFrameCount.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPeriodsPerStep.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPeriodRangeEnd.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rangeControlPeriodRange.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rangeControlPeriodRange)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPeriodRangeStart.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupPlaybackMode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayResources.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayStockpiles.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayActivities.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayDevelopment.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayProduction.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditRescaleScreen.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditAnimationDelay.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDisplayPeriodSurfaces.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemRescaleScreen)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemProductionColourMode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDevelopmentMode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPeriodSurfacesColourMode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDevelopmentThickness)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemResourcesDisplayMode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemProductionDisplayMode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupImageCapture)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private MineSched.UI.DX.MineSchedCheckEdit checkEditRescaleScreen;
    private DevExpress.XtraEditors.TextEdit textEditAnimationDelay;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraLayout.LayoutControlItem itemRescaleScreen;
    private DevExpress.XtraEditors.TextEdit textEditPeriodsPerStep;
    private DevExpress.XtraEditors.TextEdit textEditPeriodRangeEnd;
    private DevExpress.XtraEditors.RangeTrackBarControl rangeControlPeriodRange;
    private DevExpress.XtraEditors.TextEdit textEditPeriodRangeStart;
    private DevExpress.XtraEditors.RadioGroup radioGroupPlaybackMode;
    private MineSched.UI.DX.MineSchedCheckEdit checkEditDisplayResources;
    private MineSched.UI.DX.MineSchedCheckEdit checkEditDisplayStockpiles;
    private MineSched.UI.DX.MineSchedCheckEdit checkEditDisplayActivities;
    private MineSched.UI.DX.MineSchedCheckEdit checkEditDisplayDevelopment;
    private MineSched.UI.DX.MineSchedCheckEdit checkEditDisplayProduction;
    private MineSched.UI.DX.MineSchedCheckEdit checkEditDisplayPeriodSurfaces;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
    private System.Windows.Forms.BindingSource bindingSourceOptions;
    private DevExpress.XtraEditors.RadioGroup radioGroupImageCaptureMode;
    private MineSched.UI.DX.MineSchedCheckEdit checkEditCaptureImages;
    private DevExpress.XtraEditors.TextEdit textEditDevelopmentThickness;
    private DevExpress.XtraEditors.TextEdit textEditFrameCount;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
    private DevExpress.XtraLayout.LayoutControlItem itemDevelopmentThickness;
    private DevExpress.XtraEditors.TextEdit textEditResolutionY;
    private DevExpress.XtraEditors.TextEdit textEditResolutionX;
    private DevExpress.XtraEditors.ButtonEdit buttonEditPNGFilename;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
    private DevExpress.XtraLayout.LayoutControlGroup groupImageCapture;
    private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditProductionColourMode;
    private DevExpress.XtraLayout.LayoutControlItem itemProductionColourMode;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditPeriodSurfacesColourMode;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditDevelopmentMode;
    private DevExpress.XtraLayout.LayoutControlItem itemDevelopmentMode;
    private DevExpress.XtraLayout.LayoutControlItem itemPeriodSurfacesColourMode;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditProductionDisplayMode;
    private DevExpress.XtraEditors.LookUpEdit lookUpEditResourcesDisplayMode;
    private DevExpress.XtraLayout.LayoutControlItem itemResourcesDisplayMode;
    private DevExpress.XtraLayout.LayoutControlItem itemProductionDisplayMode;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private MineSched.UI.DX.Editors.WildcardEdit locationsWildcardEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
  }
}
