namespace MineSched.UI.SetupSchedule.Activities {
  partial class ActivityLocationPropertiesEditor {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityLocationPropertiesEditor));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
      this.itemEditOtherLocationsPrecedencePercentUnits = new DevExpress.XtraLayout.EmptySpaceItem();
      this.itemEditSameLocationPrecedencePercentUnits = new DevExpress.XtraLayout.EmptySpaceItem();
      this.itemEditProductionPrecedencesPercentUnits = new DevExpress.XtraLayout.EmptySpaceItem();
      this.itemDelayBeforeActivitySpinEditUnits = new DevExpress.XtraLayout.EmptySpaceItem();
      this.itemDelayBetweenPolygonsUnits = new DevExpress.XtraLayout.EmptySpaceItem();
      this.itemDelayAfterActivitySpinEditUnits = new DevExpress.XtraLayout.EmptySpaceItem();
      this.activityPropertiesBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.csvQuantityButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
      this.layoutControlWork = new MineSched.UI.DX.MineSchedLayoutControl();
      this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
      this.comboQuantityMethod = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.editSameLocationPrecedencePercent = new DevExpress.XtraEditors.TextEdit();
      this.editOtherLocationsPrecedencePercent = new DevExpress.XtraEditors.TextEdit();
      this.editProductionPrecedencesPercent = new DevExpress.XtraEditors.TextEdit();
      this.checkEditSequenceUseCustom = new DevExpress.XtraEditors.CheckEdit();
      this.textEditPolygonSequence = new DevExpress.XtraEditors.TextEdit();
      this.fixedQuantitySpinEdit = new DevExpress.XtraEditors.TextEdit();
      this.relQuantityButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
      this.butChooseSequenceGraphically = new DevExpress.XtraEditors.SimpleButton();
      this.quantityMaterialsWildcardEdit = new MineSched.UI.DX.Editors.WildcardEdit();
      this.mSProjectQuantityUnitsTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.delayBeforeActivitySpinEdit = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
      this.delayAfterActivitySpinEdit = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
      this.delayBetweenPolygonsSpinEdit = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
      this.honourProductionPrecCheckEdit = new MineSched.UI.DX.MineSchedCheckEdit();
      this.honourDevelopmentPrecCheckEdit = new MineSched.UI.DX.MineSchedCheckEdit();
      this.productionPrecActivitiesComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.usePolygonPrecOtherLocationsCheckEdit = new MineSched.UI.DX.MineSchedCheckEdit();
      this.usePolygonPrecSameLocationCheckEdit = new MineSched.UI.DX.MineSchedCheckEdit();
      this.polygonPrecOtherLocationActivitiesComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.polygonPrecSameLocationActivitiesComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.groupWorkOuter = new DevExpress.XtraLayout.LayoutControlGroup();
      this.groupPrecedences = new DevExpress.XtraLayout.LayoutControlGroup();
      this.itemHonourProdPrec = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemHonourDevPrec = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlGroupPolygonPrecedences = new DevExpress.XtraLayout.LayoutControlGroup();
      this.itemUsePolygonPrecOtherLocationsCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemUsePolygonPrecSameLocationCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemEditOtherLocationsPrecedencePercent = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemEditSameLocationPrecedencePercent = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemProductionPrecActivitiesComboBoxEdit = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemEditProductionPrecedencesPercent = new DevExpress.XtraLayout.LayoutControlItem();
      this.groupDelays = new DevExpress.XtraLayout.LayoutControlGroup();
      this.itemDelayBeforeActivitySpinEdit = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemDelayAfterActivitySpinEdit = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemDelayBetweenPolygons = new DevExpress.XtraLayout.LayoutControlItem();
      this.groupWork = new DevExpress.XtraLayout.LayoutControlGroup();
      this.itemComboQuantityMethod = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemFixedQuantity = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemRelativeQuantity = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemCSVFileQuantity = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemQuantityMaterials = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemQuantityUnit = new DevExpress.XtraLayout.LayoutControlItem();
      this.groupSequence = new DevExpress.XtraLayout.LayoutControlGroup();
      this.itemCheckEditSequenceUseCustom = new DevExpress.XtraLayout.LayoutControlItem();
      this.itemCustomPolygonSequence = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlActive = new DevExpress.XtraLayout.LayoutControlItem();
      this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditOtherLocationsPrecedencePercentUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditSameLocationPrecedencePercentUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditProductionPrecedencesPercentUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBeforeActivitySpinEditUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBetweenPolygonsUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfterActivitySpinEditUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.activityPropertiesBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.csvQuantityButtonEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlWork)).BeginInit();
      this.layoutControlWork.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboQuantityMethod.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.editSameLocationPrecedencePercent.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.editOtherLocationsPrecedencePercent.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.editProductionPrecedencesPercent.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditSequenceUseCustom.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPolygonSequence.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fixedQuantitySpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.relQuantityButtonEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.quantityMaterialsWildcardEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSProjectQuantityUnitsTextEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.delayBeforeActivitySpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.delayAfterActivitySpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.delayBetweenPolygonsSpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.honourProductionPrecCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.honourDevelopmentPrecCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.productionPrecActivitiesComboBoxEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.usePolygonPrecOtherLocationsCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.usePolygonPrecSameLocationCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.polygonPrecOtherLocationActivitiesComboBoxEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.polygonPrecSameLocationActivitiesComboBoxEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupWorkOuter)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupPrecedences)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemHonourProdPrec)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemHonourDevPrec)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPolygonPrecedences)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemUsePolygonPrecOtherLocationsCheckEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemUsePolygonPrecSameLocationCheckEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPolygonPrecSameLocationActivitiesComboBoxEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditOtherLocationsPrecedencePercent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditSameLocationPrecedencePercent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemProductionPrecActivitiesComboBoxEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditProductionPrecedencesPercent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupDelays)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBeforeActivitySpinEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfterActivitySpinEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBetweenPolygons)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupWork)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemComboQuantityMethod)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemFixedQuantity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemRelativeQuantity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemCSVFileQuantity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemQuantityMaterials)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemQuantityUnit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupSequence)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemCheckEditSequenceUseCustom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemCustomPolygonSequence)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlActive)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // itemEditOtherLocationsPrecedencePercentUnits
      // 
      this.itemEditOtherLocationsPrecedencePercentUnits.AllowHotTrack = false;
      resources.ApplyResources(this.itemEditOtherLocationsPrecedencePercentUnits, "itemEditOtherLocationsPrecedencePercentUnits");
      this.itemEditOtherLocationsPrecedencePercentUnits.Location = new System.Drawing.Point(389, 0);
      this.itemEditOtherLocationsPrecedencePercentUnits.Name = "itemEditOtherLocationsPrecedencePercentUnits";
      this.itemEditOtherLocationsPrecedencePercentUnits.Size = new System.Drawing.Size(95, 26);
      this.itemEditOtherLocationsPrecedencePercentUnits.TextSize = new System.Drawing.Size(81, 0);
      this.itemEditOtherLocationsPrecedencePercentUnits.TextVisible = true;
      // 
      // itemEditSameLocationPrecedencePercentUnits
      // 
      this.itemEditSameLocationPrecedencePercentUnits.AllowHotTrack = false;
      resources.ApplyResources(this.itemEditSameLocationPrecedencePercentUnits, "itemEditSameLocationPrecedencePercentUnits");
      this.itemEditSameLocationPrecedencePercentUnits.Location = new System.Drawing.Point(389, 26);
      this.itemEditSameLocationPrecedencePercentUnits.Name = "itemEditSameLocationPrecedencePercentUnits";
      this.itemEditSameLocationPrecedencePercentUnits.Size = new System.Drawing.Size(95, 26);
      this.itemEditSameLocationPrecedencePercentUnits.TextSize = new System.Drawing.Size(81, 0);
      this.itemEditSameLocationPrecedencePercentUnits.TextVisible = true;
      // 
      // itemEditProductionPrecedencesPercentUnits
      // 
      this.itemEditProductionPrecedencesPercentUnits.AllowHotTrack = false;
      resources.ApplyResources(this.itemEditProductionPrecedencesPercentUnits, "itemEditProductionPrecedencesPercentUnits");
      this.itemEditProductionPrecedencesPercentUnits.Location = new System.Drawing.Point(379, 0);
      this.itemEditProductionPrecedencesPercentUnits.Name = "itemEditProductionPrecedencesPercentUnits";
      this.itemEditProductionPrecedencesPercentUnits.Size = new System.Drawing.Size(113, 26);
      this.itemEditProductionPrecedencesPercentUnits.TextSize = new System.Drawing.Size(71, 0);
      this.itemEditProductionPrecedencesPercentUnits.TextVisible = true;
      // 
      // itemDelayBeforeActivitySpinEditUnits
      // 
      this.itemDelayBeforeActivitySpinEditUnits.AllowHotTrack = false;
      resources.ApplyResources(this.itemDelayBeforeActivitySpinEditUnits, "itemDelayBeforeActivitySpinEditUnits");
      this.itemDelayBeforeActivitySpinEditUnits.Location = new System.Drawing.Point(146, 0);
      this.itemDelayBeforeActivitySpinEditUnits.MaxSize = new System.Drawing.Size(0, 26);
      this.itemDelayBeforeActivitySpinEditUnits.MinSize = new System.Drawing.Size(10, 26);
      this.itemDelayBeforeActivitySpinEditUnits.Name = "itemDelayBeforeActivitySpinEditUnits";
      this.itemDelayBeforeActivitySpinEditUnits.Size = new System.Drawing.Size(346, 26);
      this.itemDelayBeforeActivitySpinEditUnits.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.itemDelayBeforeActivitySpinEditUnits.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemDelayBeforeActivitySpinEditUnits.TextSize = new System.Drawing.Size(0, 0);
      this.itemDelayBeforeActivitySpinEditUnits.TextVisible = true;
      // 
      // itemDelayBetweenPolygonsUnits
      // 
      this.itemDelayBetweenPolygonsUnits.AllowHotTrack = false;
      resources.ApplyResources(this.itemDelayBetweenPolygonsUnits, "itemDelayBetweenPolygonsUnits");
      this.itemDelayBetweenPolygonsUnits.Location = new System.Drawing.Point(146, 52);
      this.itemDelayBetweenPolygonsUnits.MaxSize = new System.Drawing.Size(0, 26);
      this.itemDelayBetweenPolygonsUnits.MinSize = new System.Drawing.Size(10, 26);
      this.itemDelayBetweenPolygonsUnits.Name = "itemDelayBetweenPolygonsUnits";
      this.itemDelayBetweenPolygonsUnits.Size = new System.Drawing.Size(346, 26);
      this.itemDelayBetweenPolygonsUnits.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.itemDelayBetweenPolygonsUnits.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemDelayBetweenPolygonsUnits.TextSize = new System.Drawing.Size(0, 0);
      this.itemDelayBetweenPolygonsUnits.TextVisible = true;
      // 
      // itemDelayAfterActivitySpinEditUnits
      // 
      this.itemDelayAfterActivitySpinEditUnits.AllowHotTrack = false;
      resources.ApplyResources(this.itemDelayAfterActivitySpinEditUnits, "itemDelayAfterActivitySpinEditUnits");
      this.itemDelayAfterActivitySpinEditUnits.Location = new System.Drawing.Point(146, 26);
      this.itemDelayAfterActivitySpinEditUnits.MaxSize = new System.Drawing.Size(0, 26);
      this.itemDelayAfterActivitySpinEditUnits.MinSize = new System.Drawing.Size(10, 26);
      this.itemDelayAfterActivitySpinEditUnits.Name = "itemDelayAfterActivitySpinEditUnits";
      this.itemDelayAfterActivitySpinEditUnits.Size = new System.Drawing.Size(346, 26);
      this.itemDelayAfterActivitySpinEditUnits.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.itemDelayAfterActivitySpinEditUnits.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemDelayAfterActivitySpinEditUnits.TextSize = new System.Drawing.Size(0, 0);
      this.itemDelayAfterActivitySpinEditUnits.TextVisible = true;
      // 
      // activityPropertiesBindingSource
      // 
      this.activityPropertiesBindingSource.DataSource = typeof(MineSched.Model.Activities.MultipleActivityLocationProperties);
      this.activityPropertiesBindingSource.CurrentItemChanged += new System.EventHandler(this.activityDefinitionBindingSource_CurrentItemChanged);
      // 
      // csvQuantityButtonEdit
      // 
      this.csvQuantityButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "CSVFileQuantity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.csvQuantityButtonEdit, "csvQuantityButtonEdit");
      this.csvQuantityButtonEdit.MaximumSize = new System.Drawing.Size(0, 20);
      this.csvQuantityButtonEdit.MinimumSize = new System.Drawing.Size(150, 20);
      this.csvQuantityButtonEdit.Name = "csvQuantityButtonEdit";
      this.csvQuantityButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.csvQuantityButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.csvQuantityButtonEdit_Properties_ButtonClick);
      resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
      toolTipItem1.LeftIndent = 6;
      resources.ApplyResources(toolTipItem1, "toolTipItem1");
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.csvQuantityButtonEdit.SuperTip = superToolTip1;
      // 
      // layoutControlWork
      // 
      this.layoutControlWork.AllowCustomizationMenu = false;
      this.layoutControlWork.Controls.Add(this.checkEditActive);
      this.layoutControlWork.Controls.Add(this.comboQuantityMethod);
      this.layoutControlWork.Controls.Add(this.editSameLocationPrecedencePercent);
      this.layoutControlWork.Controls.Add(this.editOtherLocationsPrecedencePercent);
      this.layoutControlWork.Controls.Add(this.editProductionPrecedencesPercent);
      this.layoutControlWork.Controls.Add(this.checkEditSequenceUseCustom);
      this.layoutControlWork.Controls.Add(this.textEditPolygonSequence);
      this.layoutControlWork.Controls.Add(this.fixedQuantitySpinEdit);
      this.layoutControlWork.Controls.Add(this.relQuantityButtonEdit);
      this.layoutControlWork.Controls.Add(this.butChooseSequenceGraphically);
      this.layoutControlWork.Controls.Add(this.csvQuantityButtonEdit);
      this.layoutControlWork.Controls.Add(this.quantityMaterialsWildcardEdit);
      this.layoutControlWork.Controls.Add(this.mSProjectQuantityUnitsTextEdit);
      this.layoutControlWork.Controls.Add(this.delayBeforeActivitySpinEdit);
      this.layoutControlWork.Controls.Add(this.delayAfterActivitySpinEdit);
      this.layoutControlWork.Controls.Add(this.delayBetweenPolygonsSpinEdit);
      this.layoutControlWork.Controls.Add(this.honourProductionPrecCheckEdit);
      this.layoutControlWork.Controls.Add(this.honourDevelopmentPrecCheckEdit);
      this.layoutControlWork.Controls.Add(this.productionPrecActivitiesComboBoxEdit);
      this.layoutControlWork.Controls.Add(this.usePolygonPrecOtherLocationsCheckEdit);
      this.layoutControlWork.Controls.Add(this.usePolygonPrecSameLocationCheckEdit);
      this.layoutControlWork.Controls.Add(this.polygonPrecOtherLocationActivitiesComboBoxEdit);
      this.layoutControlWork.Controls.Add(this.polygonPrecSameLocationActivitiesComboBoxEdit);
      resources.ApplyResources(this.layoutControlWork, "layoutControlWork");
      this.layoutControlWork.LookAndFeel.UseDefaultLookAndFeel = false;
      this.layoutControlWork.LookAndFeel.UseWindowsXPTheme = true;
      this.layoutControlWork.Name = "layoutControlWork";
      this.layoutControlWork.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignMode.AlignInGroups;
      this.layoutControlWork.OptionsView.ShareLookAndFeelWithChildren = false;
      this.layoutControlWork.Root = this.groupWorkOuter;
      this.helpProviderComponent.SetShowHelp(this.layoutControlWork, ((bool)(resources.GetObject("layoutControlWork.ShowHelp"))));
      // 
      // checkEditActive
      // 
      this.checkEditActive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "Active", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditActive, "checkEditActive");
      this.checkEditActive.Name = "checkEditActive";
      this.checkEditActive.Properties.Caption = resources.GetString("checkEditActive.Properties.Caption");
      // 
      // comboQuantityMethod
      // 
      this.comboQuantityMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "QuantityEntryMethod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.comboQuantityMethod, "comboQuantityMethod");
      this.comboQuantityMethod.MaximumSize = new System.Drawing.Size(80, 20);
      this.comboQuantityMethod.MinimumSize = new System.Drawing.Size(80, 20);
      this.comboQuantityMethod.Name = "comboQuantityMethod";
      this.comboQuantityMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboQuantityMethod.Properties.Buttons"))))});
      this.helpProviderComponent.SetShowHelp(this.comboQuantityMethod, ((bool)(resources.GetObject("comboQuantityMethod.ShowHelp"))));
      resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
      toolTipItem2.LeftIndent = 6;
      resources.ApplyResources(toolTipItem2, "toolTipItem2");
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      this.comboQuantityMethod.SuperTip = superToolTip2;
      this.comboQuantityMethod.SelectedIndexChanged += new System.EventHandler(this.comboQuantityMethod_SelectedIndexChanged);
      // 
      // editSameLocationPrecedencePercent
      // 
      this.editSameLocationPrecedencePercent.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "ActivityOnSameLocationForSplitPrecedencesPercent", true));
      resources.ApplyResources(this.editSameLocationPrecedencePercent, "editSameLocationPrecedencePercent");
      this.editSameLocationPrecedencePercent.MaximumSize = new System.Drawing.Size(60, 20);
      this.editSameLocationPrecedencePercent.MinimumSize = new System.Drawing.Size(60, 20);
      this.editSameLocationPrecedencePercent.Name = "editSameLocationPrecedencePercent";
      this.editSameLocationPrecedencePercent.Properties.Mask.EditMask = resources.GetString("editSameLocationPrecedencePercent.Properties.Mask.EditMask");
      this.editSameLocationPrecedencePercent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editSameLocationPrecedencePercent.Properties.Mask.MaskType")));
      this.editSameLocationPrecedencePercent.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("editSameLocationPrecedencePercent.Properties.Mask.SaveLiteral")));
      this.editSameLocationPrecedencePercent.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editSameLocationPrecedencePercent.Properties.Mask.ShowPlaceHolders")));
      resources.ApplyResources(toolTipTitleItem3, "toolTipTitleItem3");
      toolTipItem3.LeftIndent = 6;
      resources.ApplyResources(toolTipItem3, "toolTipItem3");
      superToolTip3.Items.Add(toolTipTitleItem3);
      superToolTip3.Items.Add(toolTipItem3);
      this.editSameLocationPrecedencePercent.SuperTip = superToolTip3;
      // 
      // editOtherLocationsPrecedencePercent
      // 
      this.editOtherLocationsPrecedencePercent.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "ActivityOnOtherLocationForSplitPrecedencesPercent", true));
      resources.ApplyResources(this.editOtherLocationsPrecedencePercent, "editOtherLocationsPrecedencePercent");
      this.editOtherLocationsPrecedencePercent.MaximumSize = new System.Drawing.Size(60, 20);
      this.editOtherLocationsPrecedencePercent.MinimumSize = new System.Drawing.Size(60, 20);
      this.editOtherLocationsPrecedencePercent.Name = "editOtherLocationsPrecedencePercent";
      this.editOtherLocationsPrecedencePercent.Properties.Mask.EditMask = resources.GetString("editOtherLocationsPrecedencePercent.Properties.Mask.EditMask");
      this.editOtherLocationsPrecedencePercent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editOtherLocationsPrecedencePercent.Properties.Mask.MaskType")));
      this.editOtherLocationsPrecedencePercent.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("editOtherLocationsPrecedencePercent.Properties.Mask.SaveLiteral")));
      this.editOtherLocationsPrecedencePercent.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editOtherLocationsPrecedencePercent.Properties.Mask.ShowPlaceHolders")));
      resources.ApplyResources(toolTipTitleItem4, "toolTipTitleItem4");
      toolTipItem4.LeftIndent = 6;
      resources.ApplyResources(toolTipItem4, "toolTipItem4");
      superToolTip4.Items.Add(toolTipTitleItem4);
      superToolTip4.Items.Add(toolTipItem4);
      this.editOtherLocationsPrecedencePercent.SuperTip = superToolTip4;
      // 
      // editProductionPrecedencesPercent
      // 
      this.editProductionPrecedencesPercent.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "ProductionPrecedencesActivityPercent", true));
      resources.ApplyResources(this.editProductionPrecedencesPercent, "editProductionPrecedencesPercent");
      this.editProductionPrecedencesPercent.MaximumSize = new System.Drawing.Size(60, 20);
      this.editProductionPrecedencesPercent.MinimumSize = new System.Drawing.Size(60, 20);
      this.editProductionPrecedencesPercent.Name = "editProductionPrecedencesPercent";
      this.editProductionPrecedencesPercent.Properties.Mask.EditMask = resources.GetString("editProductionPrecedencesPercent.Properties.Mask.EditMask");
      this.editProductionPrecedencesPercent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editProductionPrecedencesPercent.Properties.Mask.MaskType")));
      this.editProductionPrecedencesPercent.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("editProductionPrecedencesPercent.Properties.Mask.SaveLiteral")));
      this.editProductionPrecedencesPercent.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("editProductionPrecedencesPercent.Properties.Mask.ShowPlaceHolders")));
      resources.ApplyResources(toolTipTitleItem5, "toolTipTitleItem5");
      toolTipItem5.LeftIndent = 6;
      resources.ApplyResources(toolTipItem5, "toolTipItem5");
      superToolTip5.Items.Add(toolTipTitleItem5);
      superToolTip5.Items.Add(toolTipItem5);
      this.editProductionPrecedencesPercent.SuperTip = superToolTip5;
      // 
      // checkEditSequenceUseCustom
      // 
      this.checkEditSequenceUseCustom.AutoSizeInLayoutControl = true;
      this.checkEditSequenceUseCustom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "UseCustomPolygonSequence", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.checkEditSequenceUseCustom, "checkEditSequenceUseCustom");
      this.checkEditSequenceUseCustom.Name = "checkEditSequenceUseCustom";
      this.checkEditSequenceUseCustom.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditSequenceUseCustom.Properties.Appearance.Font")));
      this.checkEditSequenceUseCustom.Properties.Appearance.Options.UseFont = true;
      this.checkEditSequenceUseCustom.Properties.Caption = resources.GetString("checkEditSequenceUseCustom.Properties.Caption");
      resources.ApplyResources(toolTipTitleItem6, "toolTipTitleItem6");
      toolTipItem6.LeftIndent = 6;
      resources.ApplyResources(toolTipItem6, "toolTipItem6");
      superToolTip6.Items.Add(toolTipTitleItem6);
      superToolTip6.Items.Add(toolTipItem6);
      this.checkEditSequenceUseCustom.SuperTip = superToolTip6;
      // 
      // textEditPolygonSequence
      // 
      this.textEditPolygonSequence.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "PolygonSequenceUser", true));
      resources.ApplyResources(this.textEditPolygonSequence, "textEditPolygonSequence");
      this.textEditPolygonSequence.MinimumSize = new System.Drawing.Size(100, 20);
      this.textEditPolygonSequence.Name = "textEditPolygonSequence";
      resources.ApplyResources(toolTipTitleItem7, "toolTipTitleItem7");
      toolTipItem7.LeftIndent = 6;
      resources.ApplyResources(toolTipItem7, "toolTipItem7");
      superToolTip7.Items.Add(toolTipTitleItem7);
      superToolTip7.Items.Add(toolTipItem7);
      this.textEditPolygonSequence.SuperTip = superToolTip7;
      // 
      // fixedQuantitySpinEdit
      // 
      this.fixedQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "FixedNumericQuantity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.fixedQuantitySpinEdit, "fixedQuantitySpinEdit");
      this.fixedQuantitySpinEdit.MaximumSize = new System.Drawing.Size(80, 20);
      this.fixedQuantitySpinEdit.MinimumSize = new System.Drawing.Size(80, 20);
      this.fixedQuantitySpinEdit.Name = "fixedQuantitySpinEdit";
      resources.ApplyResources(toolTipTitleItem8, "toolTipTitleItem8");
      toolTipItem8.LeftIndent = 6;
      resources.ApplyResources(toolTipItem8, "toolTipItem8");
      superToolTip8.Items.Add(toolTipTitleItem8);
      superToolTip8.Items.Add(toolTipItem8);
      this.fixedQuantitySpinEdit.SuperTip = superToolTip8;
      // 
      // relQuantityButtonEdit
      // 
      this.relQuantityButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "RelativeExpressionQuantity", true));
      resources.ApplyResources(this.relQuantityButtonEdit, "relQuantityButtonEdit");
      this.relQuantityButtonEdit.MaximumSize = new System.Drawing.Size(0, 20);
      this.relQuantityButtonEdit.MinimumSize = new System.Drawing.Size(150, 20);
      this.relQuantityButtonEdit.Name = "relQuantityButtonEdit";
      this.relQuantityButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.relQuantityButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.relQuantityButtonEdit_Properties_ButtonClick);
      resources.ApplyResources(toolTipTitleItem9, "toolTipTitleItem9");
      toolTipItem9.LeftIndent = 6;
      resources.ApplyResources(toolTipItem9, "toolTipItem9");
      superToolTip9.Items.Add(toolTipTitleItem9);
      superToolTip9.Items.Add(toolTipItem9);
      this.relQuantityButtonEdit.SuperTip = superToolTip9;
      // 
      // butChooseSequenceGraphically
      // 
      this.butChooseSequenceGraphically.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("butChooseSequenceGraphically.Appearance.Font")));
      this.butChooseSequenceGraphically.Appearance.Options.UseFont = true;
      this.butChooseSequenceGraphically.AutoWidthInLayoutControl = true;
      resources.ApplyResources(this.butChooseSequenceGraphically, "butChooseSequenceGraphically");
      this.butChooseSequenceGraphically.Name = "butChooseSequenceGraphically";
      resources.ApplyResources(toolTipTitleItem10, "toolTipTitleItem10");
      toolTipItem10.LeftIndent = 6;
      resources.ApplyResources(toolTipItem10, "toolTipItem10");
      superToolTip10.Items.Add(toolTipTitleItem10);
      superToolTip10.Items.Add(toolTipItem10);
      this.butChooseSequenceGraphically.SuperTip = superToolTip10;
      this.butChooseSequenceGraphically.Click += new System.EventHandler(this.butChooseSequenceGraphically_Click);
      // 
      // quantityMaterialsWildcardEdit
      // 
      resources.ApplyResources(this.quantityMaterialsWildcardEdit, "quantityMaterialsWildcardEdit");
      this.quantityMaterialsWildcardEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "QuantityMaterials", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.quantityMaterialsWildcardEdit.MaximumSize = new System.Drawing.Size(0, 20);
      this.quantityMaterialsWildcardEdit.MinimumSize = new System.Drawing.Size(150, 20);
      this.quantityMaterialsWildcardEdit.Name = "quantityMaterialsWildcardEdit";
      this.quantityMaterialsWildcardEdit.Properties.AssignedWildcardDisplayText = null;
      this.quantityMaterialsWildcardEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("quantityMaterialsWildcardEdit.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.quantityMaterialsWildcardEdit.Properties.ShowWildcardNothing = false;
      resources.ApplyResources(toolTipTitleItem11, "toolTipTitleItem11");
      toolTipItem11.LeftIndent = 6;
      resources.ApplyResources(toolTipItem11, "toolTipItem11");
      superToolTip11.Items.Add(toolTipTitleItem11);
      superToolTip11.Items.Add(toolTipItem11);
      this.quantityMaterialsWildcardEdit.SuperTip = superToolTip11;
      this.quantityMaterialsWildcardEdit.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.IgnoreMouseWheel_Handler);
      // 
      // mSProjectQuantityUnitsTextEdit
      // 
      this.mSProjectQuantityUnitsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "MSProjectQuantityUnits", true));
      resources.ApplyResources(this.mSProjectQuantityUnitsTextEdit, "mSProjectQuantityUnitsTextEdit");
      this.mSProjectQuantityUnitsTextEdit.MaximumSize = new System.Drawing.Size(80, 20);
      this.mSProjectQuantityUnitsTextEdit.MinimumSize = new System.Drawing.Size(80, 20);
      this.mSProjectQuantityUnitsTextEdit.Name = "mSProjectQuantityUnitsTextEdit";
      resources.ApplyResources(toolTipTitleItem12, "toolTipTitleItem12");
      toolTipItem12.LeftIndent = 6;
      resources.ApplyResources(toolTipItem12, "toolTipItem12");
      superToolTip12.Items.Add(toolTipTitleItem12);
      superToolTip12.Items.Add(toolTipItem12);
      this.mSProjectQuantityUnitsTextEdit.SuperTip = superToolTip12;
      // 
      // delayBeforeActivitySpinEdit
      // 
      this.delayBeforeActivitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "DelayBeforeActivity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.delayBeforeActivitySpinEdit, "delayBeforeActivitySpinEdit");
      this.delayBeforeActivitySpinEdit.MaximumSize = new System.Drawing.Size(60, 20);
      this.delayBeforeActivitySpinEdit.MinimumSize = new System.Drawing.Size(60, 20);
      this.delayBeforeActivitySpinEdit.Name = "delayBeforeActivitySpinEdit";
      this.delayBeforeActivitySpinEdit.Properties.Mask.EditMask = resources.GetString("delayBeforeActivitySpinEdit.Properties.Mask.EditMask");
      this.delayBeforeActivitySpinEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("delayBeforeActivitySpinEdit.Properties.Mask.MaskType")));
      resources.ApplyResources(toolTipTitleItem13, "toolTipTitleItem13");
      toolTipItem13.LeftIndent = 6;
      resources.ApplyResources(toolTipItem13, "toolTipItem13");
      superToolTip13.Items.Add(toolTipTitleItem13);
      superToolTip13.Items.Add(toolTipItem13);
      this.delayBeforeActivitySpinEdit.SuperTip = superToolTip13;
      // 
      // delayAfterActivitySpinEdit
      // 
      this.delayAfterActivitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "DelayAfterActivity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.delayAfterActivitySpinEdit, "delayAfterActivitySpinEdit");
      this.delayAfterActivitySpinEdit.MaximumSize = new System.Drawing.Size(60, 20);
      this.delayAfterActivitySpinEdit.MinimumSize = new System.Drawing.Size(60, 20);
      this.delayAfterActivitySpinEdit.Name = "delayAfterActivitySpinEdit";
      this.delayAfterActivitySpinEdit.Properties.Mask.EditMask = resources.GetString("delayAfterActivitySpinEdit.Properties.Mask.EditMask");
      this.delayAfterActivitySpinEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("delayAfterActivitySpinEdit.Properties.Mask.MaskType")));
      resources.ApplyResources(toolTipTitleItem14, "toolTipTitleItem14");
      toolTipItem14.LeftIndent = 6;
      resources.ApplyResources(toolTipItem14, "toolTipItem14");
      superToolTip14.Items.Add(toolTipTitleItem14);
      superToolTip14.Items.Add(toolTipItem14);
      this.delayAfterActivitySpinEdit.SuperTip = superToolTip14;
      // 
      // delayBetweenPolygonsSpinEdit
      // 
      this.delayBetweenPolygonsSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "DelayBetweenPolygons", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.delayBetweenPolygonsSpinEdit, "delayBetweenPolygonsSpinEdit");
      this.delayBetweenPolygonsSpinEdit.MaximumSize = new System.Drawing.Size(60, 20);
      this.delayBetweenPolygonsSpinEdit.MinimumSize = new System.Drawing.Size(60, 20);
      this.delayBetweenPolygonsSpinEdit.Name = "delayBetweenPolygonsSpinEdit";
      this.delayBetweenPolygonsSpinEdit.Properties.Mask.EditMask = resources.GetString("delayBetweenPolygonsSpinEdit.Properties.Mask.EditMask");
      this.delayBetweenPolygonsSpinEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("delayBetweenPolygonsSpinEdit.Properties.Mask.MaskType")));
      resources.ApplyResources(toolTipTitleItem15, "toolTipTitleItem15");
      toolTipItem15.LeftIndent = 6;
      resources.ApplyResources(toolTipItem15, "toolTipItem15");
      superToolTip15.Items.Add(toolTipTitleItem15);
      superToolTip15.Items.Add(toolTipItem15);
      this.delayBetweenPolygonsSpinEdit.SuperTip = superToolTip15;
      // 
      // honourProductionPrecCheckEdit
      // 
      this.honourProductionPrecCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "UseProductionPrecedences", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.honourProductionPrecCheckEdit, "honourProductionPrecCheckEdit");
      this.honourProductionPrecCheckEdit.MaximumSize = new System.Drawing.Size(20, 19);
      this.honourProductionPrecCheckEdit.MinimumSize = new System.Drawing.Size(20, 19);
      this.honourProductionPrecCheckEdit.Name = "honourProductionPrecCheckEdit";
      this.honourProductionPrecCheckEdit.Properties.Caption = resources.GetString("honourProductionPrecCheckEdit.Properties.Caption");
      resources.ApplyResources(toolTipTitleItem16, "toolTipTitleItem16");
      toolTipItem16.LeftIndent = 6;
      resources.ApplyResources(toolTipItem16, "toolTipItem16");
      superToolTip16.Items.Add(toolTipTitleItem16);
      superToolTip16.Items.Add(toolTipItem16);
      this.honourProductionPrecCheckEdit.SuperTip = superToolTip16;
      // 
      // honourDevelopmentPrecCheckEdit
      // 
      this.honourDevelopmentPrecCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "HonourDevelopmentPrec", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.honourDevelopmentPrecCheckEdit, "honourDevelopmentPrecCheckEdit");
      this.honourDevelopmentPrecCheckEdit.MaximumSize = new System.Drawing.Size(20, 19);
      this.honourDevelopmentPrecCheckEdit.MinimumSize = new System.Drawing.Size(20, 19);
      this.honourDevelopmentPrecCheckEdit.Name = "honourDevelopmentPrecCheckEdit";
      this.honourDevelopmentPrecCheckEdit.Properties.Caption = resources.GetString("honourDevelopmentPrecCheckEdit.Properties.Caption");
      resources.ApplyResources(toolTipTitleItem17, "toolTipTitleItem17");
      toolTipItem17.LeftIndent = 6;
      resources.ApplyResources(toolTipItem17, "toolTipItem17");
      superToolTip17.Items.Add(toolTipTitleItem17);
      superToolTip17.Items.Add(toolTipItem17);
      this.honourDevelopmentPrecCheckEdit.SuperTip = superToolTip17;
      // 
      // productionPrecActivitiesComboBoxEdit
      // 
      this.productionPrecActivitiesComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "ProductionPrecedencesActivity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.productionPrecActivitiesComboBoxEdit, "productionPrecActivitiesComboBoxEdit");
      this.productionPrecActivitiesComboBoxEdit.MaximumSize = new System.Drawing.Size(128, 20);
      this.productionPrecActivitiesComboBoxEdit.MinimumSize = new System.Drawing.Size(128, 20);
      this.productionPrecActivitiesComboBoxEdit.Name = "productionPrecActivitiesComboBoxEdit";
      this.productionPrecActivitiesComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("productionPrecActivitiesComboBoxEdit.Properties.Buttons"))))});
      resources.ApplyResources(toolTipTitleItem18, "toolTipTitleItem18");
      toolTipItem18.LeftIndent = 6;
      resources.ApplyResources(toolTipItem18, "toolTipItem18");
      superToolTip18.Items.Add(toolTipTitleItem18);
      superToolTip18.Items.Add(toolTipItem18);
      this.productionPrecActivitiesComboBoxEdit.SuperTip = superToolTip18;
      this.productionPrecActivitiesComboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.activityComboBoxEdit_QueryPopUp);
      // 
      // usePolygonPrecOtherLocationsCheckEdit
      // 
      this.usePolygonPrecOtherLocationsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "UseActivityOnOtherLocationForSplitPrecedences", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.usePolygonPrecOtherLocationsCheckEdit, "usePolygonPrecOtherLocationsCheckEdit");
      this.usePolygonPrecOtherLocationsCheckEdit.MaximumSize = new System.Drawing.Size(20, 19);
      this.usePolygonPrecOtherLocationsCheckEdit.MinimumSize = new System.Drawing.Size(20, 19);
      this.usePolygonPrecOtherLocationsCheckEdit.Name = "usePolygonPrecOtherLocationsCheckEdit";
      this.usePolygonPrecOtherLocationsCheckEdit.Properties.Caption = resources.GetString("usePolygonPrecOtherLocationsCheckEdit.Properties.Caption");
      resources.ApplyResources(toolTipTitleItem19, "toolTipTitleItem19");
      toolTipItem19.LeftIndent = 6;
      resources.ApplyResources(toolTipItem19, "toolTipItem19");
      superToolTip19.Items.Add(toolTipTitleItem19);
      superToolTip19.Items.Add(toolTipItem19);
      this.usePolygonPrecOtherLocationsCheckEdit.SuperTip = superToolTip19;
      // 
      // usePolygonPrecSameLocationCheckEdit
      // 
      this.usePolygonPrecSameLocationCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "UseActivityOnSameLocationForSplitPrecedences", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.usePolygonPrecSameLocationCheckEdit, "usePolygonPrecSameLocationCheckEdit");
      this.usePolygonPrecSameLocationCheckEdit.MaximumSize = new System.Drawing.Size(20, 19);
      this.usePolygonPrecSameLocationCheckEdit.MinimumSize = new System.Drawing.Size(20, 19);
      this.usePolygonPrecSameLocationCheckEdit.Name = "usePolygonPrecSameLocationCheckEdit";
      this.usePolygonPrecSameLocationCheckEdit.Properties.Caption = resources.GetString("usePolygonPrecSameLocationCheckEdit.Properties.Caption");
      resources.ApplyResources(toolTipTitleItem20, "toolTipTitleItem20");
      toolTipItem20.LeftIndent = 6;
      resources.ApplyResources(toolTipItem20, "toolTipItem20");
      superToolTip20.Items.Add(toolTipTitleItem20);
      superToolTip20.Items.Add(toolTipItem20);
      this.usePolygonPrecSameLocationCheckEdit.SuperTip = superToolTip20;
      // 
      // polygonPrecOtherLocationActivitiesComboBoxEdit
      // 
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "ActivityOnOtherLocationForSplitPrecedences", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.polygonPrecOtherLocationActivitiesComboBoxEdit, "polygonPrecOtherLocationActivitiesComboBoxEdit");
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.MaximumSize = new System.Drawing.Size(128, 20);
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.MinimumSize = new System.Drawing.Size(128, 20);
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.Name = "polygonPrecOtherLocationActivitiesComboBoxEdit";
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("polygonPrecOtherLocationActivitiesComboBoxEdit.Properties.Buttons"))))});
      resources.ApplyResources(toolTipTitleItem21, "toolTipTitleItem21");
      toolTipItem21.LeftIndent = 6;
      resources.ApplyResources(toolTipItem21, "toolTipItem21");
      superToolTip21.Items.Add(toolTipTitleItem21);
      superToolTip21.Items.Add(toolTipItem21);
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.SuperTip = superToolTip21;
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.activityComboBoxEdit_QueryPopUp);
      this.polygonPrecOtherLocationActivitiesComboBoxEdit.EditValueChanged += new System.EventHandler(this.polygonSplittingActivitiesChanged);
      // 
      // polygonPrecSameLocationActivitiesComboBoxEdit
      // 
      this.polygonPrecSameLocationActivitiesComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.activityPropertiesBindingSource, "ActivityOnSameLocationForSplitPrecedences", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.polygonPrecSameLocationActivitiesComboBoxEdit, "polygonPrecSameLocationActivitiesComboBoxEdit");
      this.polygonPrecSameLocationActivitiesComboBoxEdit.MaximumSize = new System.Drawing.Size(128, 20);
      this.polygonPrecSameLocationActivitiesComboBoxEdit.MinimumSize = new System.Drawing.Size(128, 20);
      this.polygonPrecSameLocationActivitiesComboBoxEdit.Name = "polygonPrecSameLocationActivitiesComboBoxEdit";
      this.polygonPrecSameLocationActivitiesComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("polygonPrecSameLocationActivitiesComboBoxEdit.Properties.Buttons"))))});
      resources.ApplyResources(toolTipTitleItem22, "toolTipTitleItem22");
      toolTipItem22.LeftIndent = 6;
      resources.ApplyResources(toolTipItem22, "toolTipItem22");
      superToolTip22.Items.Add(toolTipTitleItem22);
      superToolTip22.Items.Add(toolTipItem22);
      this.polygonPrecSameLocationActivitiesComboBoxEdit.SuperTip = superToolTip22;
      this.polygonPrecSameLocationActivitiesComboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.activityComboBoxEdit_QueryPopUp);
      this.polygonPrecSameLocationActivitiesComboBoxEdit.EditValueChanged += new System.EventHandler(this.polygonSplittingActivitiesChanged);
      // 
      // groupWorkOuter
      // 
      resources.ApplyResources(this.groupWorkOuter, "groupWorkOuter");
      this.groupWorkOuter.GroupBordersVisible = false;
      this.groupWorkOuter.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupPrecedences,
            this.groupDelays,
            this.groupWork,
            this.groupSequence,
            this.emptySpaceItem1,
            this.layoutControlActive});
      this.groupWorkOuter.Location = new System.Drawing.Point(0, 0);
      this.groupWorkOuter.Name = "groupWorkOuter";
      this.groupWorkOuter.OptionsItemText.TextToControlDistance = 5;
      this.groupWorkOuter.Size = new System.Drawing.Size(500, 600);
      // 
      // groupPrecedences
      // 
      this.groupPrecedences.AppearanceGroup.Font = ((System.Drawing.Font)(resources.GetObject("groupPrecedences.AppearanceGroup.Font")));
      this.groupPrecedences.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(this.groupPrecedences, "groupPrecedences");
      this.groupPrecedences.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemHonourProdPrec,
            this.itemHonourDevPrec,
            this.layoutControlGroupPolygonPrecedences,
            this.itemProductionPrecActivitiesComboBoxEdit,
            this.itemEditProductionPrecedencesPercent,
            this.itemEditProductionPrecedencesPercentUnits});
      this.groupPrecedences.Location = new System.Drawing.Point(0, 399);
      this.groupPrecedences.Name = "groupPrecedences";
      this.groupPrecedences.OptionsItemText.TextToControlDistance = 5;
      this.groupPrecedences.Size = new System.Drawing.Size(500, 159);
      // 
      // itemHonourProdPrec
      // 
      this.itemHonourProdPrec.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemHonourProdPrec.AppearanceItemCaption.Font")));
      this.itemHonourProdPrec.AppearanceItemCaption.Options.UseFont = true;
      this.itemHonourProdPrec.Control = this.honourProductionPrecCheckEdit;
      resources.ApplyResources(this.itemHonourProdPrec, "itemHonourProdPrec");
      this.itemHonourProdPrec.Location = new System.Drawing.Point(0, 0);
      this.itemHonourProdPrec.Name = "itemHonourProdPrec";
      this.itemHonourProdPrec.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 20, 3, 3);
      this.itemHonourProdPrec.Size = new System.Drawing.Size(119, 26);
      this.itemHonourProdPrec.TextSize = new System.Drawing.Size(71, 15);
      this.itemHonourProdPrec.TextToControlDistance = 5;
      // 
      // itemHonourDevPrec
      // 
      this.itemHonourDevPrec.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemHonourDevPrec.AppearanceItemCaption.Font")));
      this.itemHonourDevPrec.AppearanceItemCaption.Options.UseFont = true;
      this.itemHonourDevPrec.Control = this.honourDevelopmentPrecCheckEdit;
      resources.ApplyResources(this.itemHonourDevPrec, "itemHonourDevPrec");
      this.itemHonourDevPrec.Location = new System.Drawing.Point(0, 26);
      this.itemHonourDevPrec.Name = "itemHonourDevPrec";
      this.itemHonourDevPrec.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemHonourDevPrec.Size = new System.Drawing.Size(492, 25);
      this.itemHonourDevPrec.TextSize = new System.Drawing.Size(71, 15);
      this.itemHonourDevPrec.TextToControlDistance = 5;
      // 
      // layoutControlGroupPolygonPrecedences
      // 
      resources.ApplyResources(this.layoutControlGroupPolygonPrecedences, "layoutControlGroupPolygonPrecedences");
      this.layoutControlGroupPolygonPrecedences.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemUsePolygonPrecOtherLocationsCheckEdit,
            this.itemUsePolygonPrecSameLocationCheckEdit,
            this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit,
            this.itemPolygonPrecSameLocationActivitiesComboBoxEdit,
            this.itemEditOtherLocationsPrecedencePercent,
            this.itemEditSameLocationPrecedencePercent,
            this.itemEditOtherLocationsPrecedencePercentUnits,
            this.itemEditSameLocationPrecedencePercentUnits});
      this.layoutControlGroupPolygonPrecedences.Location = new System.Drawing.Point(0, 51);
      this.layoutControlGroupPolygonPrecedences.Name = "layoutControlGroupPolygonPrecedences";
      this.layoutControlGroupPolygonPrecedences.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
      this.layoutControlGroupPolygonPrecedences.OptionsItemText.TextToControlDistance = 5;
      this.layoutControlGroupPolygonPrecedences.Size = new System.Drawing.Size(492, 80);
      // 
      // itemUsePolygonPrecOtherLocationsCheckEdit
      // 
      this.itemUsePolygonPrecOtherLocationsCheckEdit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemUsePolygonPrecOtherLocationsCheckEdit.AppearanceItemCaption.Font")));
      this.itemUsePolygonPrecOtherLocationsCheckEdit.AppearanceItemCaption.Options.UseFont = true;
      this.itemUsePolygonPrecOtherLocationsCheckEdit.Control = this.usePolygonPrecOtherLocationsCheckEdit;
      resources.ApplyResources(this.itemUsePolygonPrecOtherLocationsCheckEdit, "itemUsePolygonPrecOtherLocationsCheckEdit");
      this.itemUsePolygonPrecOtherLocationsCheckEdit.Location = new System.Drawing.Point(0, 0);
      this.itemUsePolygonPrecOtherLocationsCheckEdit.Name = "itemUsePolygonPrecOtherLocationsCheckEdit";
      this.itemUsePolygonPrecOtherLocationsCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 20, 3, 3);
      this.itemUsePolygonPrecOtherLocationsCheckEdit.Size = new System.Drawing.Size(129, 26);
      this.itemUsePolygonPrecOtherLocationsCheckEdit.TextSize = new System.Drawing.Size(81, 15);
      this.itemUsePolygonPrecOtherLocationsCheckEdit.TextToControlDistance = 5;
      // 
      // itemUsePolygonPrecSameLocationCheckEdit
      // 
      this.itemUsePolygonPrecSameLocationCheckEdit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemUsePolygonPrecSameLocationCheckEdit.AppearanceItemCaption.Font")));
      this.itemUsePolygonPrecSameLocationCheckEdit.AppearanceItemCaption.Options.UseFont = true;
      this.itemUsePolygonPrecSameLocationCheckEdit.Control = this.usePolygonPrecSameLocationCheckEdit;
      resources.ApplyResources(this.itemUsePolygonPrecSameLocationCheckEdit, "itemUsePolygonPrecSameLocationCheckEdit");
      this.itemUsePolygonPrecSameLocationCheckEdit.Location = new System.Drawing.Point(0, 26);
      this.itemUsePolygonPrecSameLocationCheckEdit.Name = "itemUsePolygonPrecSameLocationCheckEdit";
      this.itemUsePolygonPrecSameLocationCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 20, 3, 3);
      this.itemUsePolygonPrecSameLocationCheckEdit.Size = new System.Drawing.Size(129, 26);
      this.itemUsePolygonPrecSameLocationCheckEdit.TextSize = new System.Drawing.Size(81, 15);
      this.itemUsePolygonPrecSameLocationCheckEdit.TextToControlDistance = 5;
      // 
      // itemPolygonPrecOtherLocationActivitiesComboBoxEdit
      // 
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemPolygonPrecOtherLocationActivitiesComboBoxEdit.AppearanceItemCaption.Font")));
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.AppearanceItemCaption.Options.UseFont = true;
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.Control = this.polygonPrecOtherLocationActivitiesComboBoxEdit;
      resources.ApplyResources(this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit, "itemPolygonPrecOtherLocationActivitiesComboBoxEdit");
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.Location = new System.Drawing.Point(129, 0);
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.Name = "itemPolygonPrecOtherLocationActivitiesComboBoxEdit";
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.Size = new System.Drawing.Size(179, 26);
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.TextSize = new System.Drawing.Size(40, 15);
      this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit.TextToControlDistance = 5;
      // 
      // itemPolygonPrecSameLocationActivitiesComboBoxEdit
      // 
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemPolygonPrecSameLocationActivitiesComboBoxEdit.AppearanceItemCaption.Font")));
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.AppearanceItemCaption.Options.UseFont = true;
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.Control = this.polygonPrecSameLocationActivitiesComboBoxEdit;
      resources.ApplyResources(this.itemPolygonPrecSameLocationActivitiesComboBoxEdit, "itemPolygonPrecSameLocationActivitiesComboBoxEdit");
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.Location = new System.Drawing.Point(129, 26);
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.Name = "itemPolygonPrecSameLocationActivitiesComboBoxEdit";
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.Size = new System.Drawing.Size(179, 26);
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.TextSize = new System.Drawing.Size(40, 15);
      this.itemPolygonPrecSameLocationActivitiesComboBoxEdit.TextToControlDistance = 5;
      // 
      // itemEditOtherLocationsPrecedencePercent
      // 
      this.itemEditOtherLocationsPrecedencePercent.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemEditOtherLocationsPrecedencePercent.AppearanceItemCaption.Font")));
      this.itemEditOtherLocationsPrecedencePercent.AppearanceItemCaption.Options.UseFont = true;
      this.itemEditOtherLocationsPrecedencePercent.Control = this.editOtherLocationsPrecedencePercent;
      resources.ApplyResources(this.itemEditOtherLocationsPrecedencePercent, "itemEditOtherLocationsPrecedencePercent");
      this.itemEditOtherLocationsPrecedencePercent.Location = new System.Drawing.Point(308, 0);
      this.itemEditOtherLocationsPrecedencePercent.Name = "itemEditOtherLocationsPrecedencePercent";
      this.itemEditOtherLocationsPrecedencePercent.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemEditOtherLocationsPrecedencePercent.Size = new System.Drawing.Size(81, 26);
      this.itemEditOtherLocationsPrecedencePercent.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemEditOtherLocationsPrecedencePercent.TextSize = new System.Drawing.Size(10, 15);
      this.itemEditOtherLocationsPrecedencePercent.TextToControlDistance = 5;
      // 
      // itemEditSameLocationPrecedencePercent
      // 
      this.itemEditSameLocationPrecedencePercent.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemEditSameLocationPrecedencePercent.AppearanceItemCaption.Font")));
      this.itemEditSameLocationPrecedencePercent.AppearanceItemCaption.Options.UseFont = true;
      this.itemEditSameLocationPrecedencePercent.Control = this.editSameLocationPrecedencePercent;
      resources.ApplyResources(this.itemEditSameLocationPrecedencePercent, "itemEditSameLocationPrecedencePercent");
      this.itemEditSameLocationPrecedencePercent.Location = new System.Drawing.Point(308, 26);
      this.itemEditSameLocationPrecedencePercent.Name = "itemEditSameLocationPrecedencePercent";
      this.itemEditSameLocationPrecedencePercent.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemEditSameLocationPrecedencePercent.Size = new System.Drawing.Size(81, 26);
      this.itemEditSameLocationPrecedencePercent.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemEditSameLocationPrecedencePercent.TextSize = new System.Drawing.Size(10, 15);
      this.itemEditSameLocationPrecedencePercent.TextToControlDistance = 5;
      // 
      // itemProductionPrecActivitiesComboBoxEdit
      // 
      this.itemProductionPrecActivitiesComboBoxEdit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemProductionPrecActivitiesComboBoxEdit.AppearanceItemCaption.Font")));
      this.itemProductionPrecActivitiesComboBoxEdit.AppearanceItemCaption.Options.UseFont = true;
      this.itemProductionPrecActivitiesComboBoxEdit.Control = this.productionPrecActivitiesComboBoxEdit;
      resources.ApplyResources(this.itemProductionPrecActivitiesComboBoxEdit, "itemProductionPrecActivitiesComboBoxEdit");
      this.itemProductionPrecActivitiesComboBoxEdit.Location = new System.Drawing.Point(119, 0);
      this.itemProductionPrecActivitiesComboBoxEdit.Name = "itemProductionPrecActivitiesComboBoxEdit";
      this.itemProductionPrecActivitiesComboBoxEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemProductionPrecActivitiesComboBoxEdit.Size = new System.Drawing.Size(179, 26);
      this.itemProductionPrecActivitiesComboBoxEdit.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemProductionPrecActivitiesComboBoxEdit.TextSize = new System.Drawing.Size(40, 15);
      this.itemProductionPrecActivitiesComboBoxEdit.TextToControlDistance = 5;
      // 
      // itemEditProductionPrecedencesPercent
      // 
      this.itemEditProductionPrecedencesPercent.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemEditProductionPrecedencesPercent.AppearanceItemCaption.Font")));
      this.itemEditProductionPrecedencesPercent.AppearanceItemCaption.Options.UseFont = true;
      this.itemEditProductionPrecedencesPercent.Control = this.editProductionPrecedencesPercent;
      resources.ApplyResources(this.itemEditProductionPrecedencesPercent, "itemEditProductionPrecedencesPercent");
      this.itemEditProductionPrecedencesPercent.Location = new System.Drawing.Point(298, 0);
      this.itemEditProductionPrecedencesPercent.Name = "itemEditProductionPrecedencesPercent";
      this.itemEditProductionPrecedencesPercent.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemEditProductionPrecedencesPercent.Size = new System.Drawing.Size(81, 26);
      this.itemEditProductionPrecedencesPercent.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.itemEditProductionPrecedencesPercent.TextSize = new System.Drawing.Size(10, 15);
      this.itemEditProductionPrecedencesPercent.TextToControlDistance = 5;
      // 
      // groupDelays
      // 
      this.groupDelays.AppearanceGroup.Font = ((System.Drawing.Font)(resources.GetObject("groupDelays.AppearanceGroup.Font")));
      this.groupDelays.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(this.groupDelays, "groupDelays");
      this.groupDelays.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemDelayBeforeActivitySpinEdit,
            this.itemDelayAfterActivitySpinEdit,
            this.itemDelayBetweenPolygons,
            this.itemDelayBeforeActivitySpinEditUnits,
            this.itemDelayAfterActivitySpinEditUnits,
            this.itemDelayBetweenPolygonsUnits});
      this.groupDelays.Location = new System.Drawing.Point(0, 293);
      this.groupDelays.Name = "groupDelays";
      this.groupDelays.OptionsItemText.TextToControlDistance = 5;
      this.groupDelays.Size = new System.Drawing.Size(500, 106);
      // 
      // itemDelayBeforeActivitySpinEdit
      // 
      this.itemDelayBeforeActivitySpinEdit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemDelayBeforeActivitySpinEdit.AppearanceItemCaption.Font")));
      this.itemDelayBeforeActivitySpinEdit.AppearanceItemCaption.Options.UseFont = true;
      this.itemDelayBeforeActivitySpinEdit.Control = this.delayBeforeActivitySpinEdit;
      resources.ApplyResources(this.itemDelayBeforeActivitySpinEdit, "itemDelayBeforeActivitySpinEdit");
      this.itemDelayBeforeActivitySpinEdit.Location = new System.Drawing.Point(0, 0);
      this.itemDelayBeforeActivitySpinEdit.MaxSize = new System.Drawing.Size(146, 26);
      this.itemDelayBeforeActivitySpinEdit.MinSize = new System.Drawing.Size(146, 26);
      this.itemDelayBeforeActivitySpinEdit.Name = "itemDelayBeforeActivitySpinEdit";
      this.itemDelayBeforeActivitySpinEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemDelayBeforeActivitySpinEdit.Size = new System.Drawing.Size(146, 26);
      this.itemDelayBeforeActivitySpinEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.itemDelayBeforeActivitySpinEdit.TextSize = new System.Drawing.Size(75, 15);
      this.itemDelayBeforeActivitySpinEdit.TextToControlDistance = 5;
      // 
      // itemDelayAfterActivitySpinEdit
      // 
      this.itemDelayAfterActivitySpinEdit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemDelayAfterActivitySpinEdit.AppearanceItemCaption.Font")));
      this.itemDelayAfterActivitySpinEdit.AppearanceItemCaption.Options.UseFont = true;
      this.itemDelayAfterActivitySpinEdit.Control = this.delayAfterActivitySpinEdit;
      resources.ApplyResources(this.itemDelayAfterActivitySpinEdit, "itemDelayAfterActivitySpinEdit");
      this.itemDelayAfterActivitySpinEdit.Location = new System.Drawing.Point(0, 26);
      this.itemDelayAfterActivitySpinEdit.MaxSize = new System.Drawing.Size(146, 26);
      this.itemDelayAfterActivitySpinEdit.MinSize = new System.Drawing.Size(146, 26);
      this.itemDelayAfterActivitySpinEdit.Name = "itemDelayAfterActivitySpinEdit";
      this.itemDelayAfterActivitySpinEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemDelayAfterActivitySpinEdit.Size = new System.Drawing.Size(146, 26);
      this.itemDelayAfterActivitySpinEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.itemDelayAfterActivitySpinEdit.TextSize = new System.Drawing.Size(75, 15);
      this.itemDelayAfterActivitySpinEdit.TextToControlDistance = 5;
      // 
      // itemDelayBetweenPolygons
      // 
      this.itemDelayBetweenPolygons.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemDelayBetweenPolygons.AppearanceItemCaption.Font")));
      this.itemDelayBetweenPolygons.AppearanceItemCaption.Options.UseFont = true;
      this.itemDelayBetweenPolygons.Control = this.delayBetweenPolygonsSpinEdit;
      resources.ApplyResources(this.itemDelayBetweenPolygons, "itemDelayBetweenPolygons");
      this.itemDelayBetweenPolygons.Location = new System.Drawing.Point(0, 52);
      this.itemDelayBetweenPolygons.MaxSize = new System.Drawing.Size(146, 26);
      this.itemDelayBetweenPolygons.MinSize = new System.Drawing.Size(146, 26);
      this.itemDelayBetweenPolygons.Name = "itemDelayBetweenPolygons";
      this.itemDelayBetweenPolygons.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemDelayBetweenPolygons.Size = new System.Drawing.Size(146, 26);
      this.itemDelayBetweenPolygons.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.itemDelayBetweenPolygons.TextSize = new System.Drawing.Size(75, 15);
      this.itemDelayBetweenPolygons.TextToControlDistance = 5;
      // 
      // groupWork
      // 
      this.groupWork.AppearanceGroup.Font = ((System.Drawing.Font)(resources.GetObject("groupWork.AppearanceGroup.Font")));
      this.groupWork.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(this.groupWork, "groupWork");
      this.groupWork.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemComboQuantityMethod,
            this.itemFixedQuantity,
            this.itemRelativeQuantity,
            this.itemCSVFileQuantity,
            this.itemQuantityMaterials,
            this.itemQuantityUnit});
      this.groupWork.Location = new System.Drawing.Point(0, 29);
      this.groupWork.Name = "groupWork";
      this.groupWork.OptionsItemText.TextToControlDistance = 5;
      this.groupWork.Size = new System.Drawing.Size(500, 184);
      // 
      // itemComboQuantityMethod
      // 
      this.itemComboQuantityMethod.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemComboQuantityMethod.AppearanceItemCaption.Font")));
      this.itemComboQuantityMethod.AppearanceItemCaption.Options.UseFont = true;
      this.itemComboQuantityMethod.Control = this.comboQuantityMethod;
      resources.ApplyResources(this.itemComboQuantityMethod, "itemComboQuantityMethod");
      this.itemComboQuantityMethod.Location = new System.Drawing.Point(0, 0);
      this.itemComboQuantityMethod.Name = "itemComboQuantityMethod";
      this.itemComboQuantityMethod.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemComboQuantityMethod.Size = new System.Drawing.Size(492, 26);
      this.itemComboQuantityMethod.TextSize = new System.Drawing.Size(82, 15);
      this.itemComboQuantityMethod.TextToControlDistance = 5;
      // 
      // itemFixedQuantity
      // 
      this.itemFixedQuantity.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemFixedQuantity.AppearanceItemCaption.Font")));
      this.itemFixedQuantity.AppearanceItemCaption.Options.UseFont = true;
      this.itemFixedQuantity.Control = this.fixedQuantitySpinEdit;
      resources.ApplyResources(this.itemFixedQuantity, "itemFixedQuantity");
      this.itemFixedQuantity.Location = new System.Drawing.Point(0, 26);
      this.itemFixedQuantity.Name = "itemFixedQuantity";
      this.itemFixedQuantity.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemFixedQuantity.Size = new System.Drawing.Size(492, 26);
      this.itemFixedQuantity.TextSize = new System.Drawing.Size(82, 15);
      this.itemFixedQuantity.TextToControlDistance = 5;
      // 
      // itemRelativeQuantity
      // 
      this.itemRelativeQuantity.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemRelativeQuantity.AppearanceItemCaption.Font")));
      this.itemRelativeQuantity.AppearanceItemCaption.Options.UseFont = true;
      this.itemRelativeQuantity.Control = this.relQuantityButtonEdit;
      resources.ApplyResources(this.itemRelativeQuantity, "itemRelativeQuantity");
      this.itemRelativeQuantity.Location = new System.Drawing.Point(0, 52);
      this.itemRelativeQuantity.Name = "itemRelativeQuantity";
      this.itemRelativeQuantity.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemRelativeQuantity.Size = new System.Drawing.Size(492, 26);
      this.itemRelativeQuantity.TextSize = new System.Drawing.Size(82, 15);
      this.itemRelativeQuantity.TextToControlDistance = 5;
      // 
      // itemCSVFileQuantity
      // 
      this.itemCSVFileQuantity.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemCSVFileQuantity.AppearanceItemCaption.Font")));
      this.itemCSVFileQuantity.AppearanceItemCaption.Options.UseFont = true;
      this.itemCSVFileQuantity.Control = this.csvQuantityButtonEdit;
      resources.ApplyResources(this.itemCSVFileQuantity, "itemCSVFileQuantity");
      this.itemCSVFileQuantity.Location = new System.Drawing.Point(0, 78);
      this.itemCSVFileQuantity.Name = "itemCSVFileQuantity";
      this.itemCSVFileQuantity.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemCSVFileQuantity.Size = new System.Drawing.Size(492, 26);
      this.itemCSVFileQuantity.TextSize = new System.Drawing.Size(82, 15);
      this.itemCSVFileQuantity.TextToControlDistance = 5;
      // 
      // itemQuantityMaterials
      // 
      this.itemQuantityMaterials.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemQuantityMaterials.AppearanceItemCaption.Font")));
      this.itemQuantityMaterials.AppearanceItemCaption.Options.UseFont = true;
      this.itemQuantityMaterials.Control = this.quantityMaterialsWildcardEdit;
      resources.ApplyResources(this.itemQuantityMaterials, "itemQuantityMaterials");
      this.itemQuantityMaterials.Location = new System.Drawing.Point(0, 104);
      this.itemQuantityMaterials.Name = "itemQuantityMaterials";
      this.itemQuantityMaterials.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemQuantityMaterials.Size = new System.Drawing.Size(492, 26);
      this.itemQuantityMaterials.TextSize = new System.Drawing.Size(82, 15);
      this.itemQuantityMaterials.TextToControlDistance = 5;
      // 
      // itemQuantityUnit
      // 
      this.itemQuantityUnit.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("itemQuantityUnit.AppearanceItemCaption.Font")));
      this.itemQuantityUnit.AppearanceItemCaption.Options.UseFont = true;
      this.itemQuantityUnit.Control = this.mSProjectQuantityUnitsTextEdit;
      resources.ApplyResources(this.itemQuantityUnit, "itemQuantityUnit");
      this.itemQuantityUnit.Location = new System.Drawing.Point(0, 130);
      this.itemQuantityUnit.Name = "itemQuantityUnit";
      this.itemQuantityUnit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemQuantityUnit.Size = new System.Drawing.Size(492, 26);
      this.itemQuantityUnit.TextSize = new System.Drawing.Size(82, 15);
      this.itemQuantityUnit.TextToControlDistance = 5;
      // 
      // groupSequence
      // 
      this.groupSequence.AppearanceGroup.Font = ((System.Drawing.Font)(resources.GetObject("groupSequence.AppearanceGroup.Font")));
      this.groupSequence.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(this.groupSequence, "groupSequence");
      this.groupSequence.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemCheckEditSequenceUseCustom,
            this.itemCustomPolygonSequence,
            this.layoutControlItem3});
      this.groupSequence.Location = new System.Drawing.Point(0, 213);
      this.groupSequence.Name = "groupSequence";
      this.groupSequence.OptionsItemText.TextToControlDistance = 5;
      this.groupSequence.Size = new System.Drawing.Size(500, 80);
      // 
      // itemCheckEditSequenceUseCustom
      // 
      this.itemCheckEditSequenceUseCustom.Control = this.checkEditSequenceUseCustom;
      resources.ApplyResources(this.itemCheckEditSequenceUseCustom, "itemCheckEditSequenceUseCustom");
      this.itemCheckEditSequenceUseCustom.Location = new System.Drawing.Point(0, 0);
      this.itemCheckEditSequenceUseCustom.Name = "itemCheckEditSequenceUseCustom";
      this.itemCheckEditSequenceUseCustom.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemCheckEditSequenceUseCustom.Size = new System.Drawing.Size(492, 26);
      this.itemCheckEditSequenceUseCustom.TextSize = new System.Drawing.Size(0, 0);
      this.itemCheckEditSequenceUseCustom.TextToControlDistance = 0;
      this.itemCheckEditSequenceUseCustom.TextVisible = false;
      // 
      // itemCustomPolygonSequence
      // 
      this.itemCustomPolygonSequence.Control = this.textEditPolygonSequence;
      resources.ApplyResources(this.itemCustomPolygonSequence, "itemCustomPolygonSequence");
      this.itemCustomPolygonSequence.Location = new System.Drawing.Point(0, 26);
      this.itemCustomPolygonSequence.Name = "itemCustomPolygonSequence";
      this.itemCustomPolygonSequence.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.itemCustomPolygonSequence.Size = new System.Drawing.Size(364, 26);
      this.itemCustomPolygonSequence.TextSize = new System.Drawing.Size(0, 0);
      this.itemCustomPolygonSequence.TextToControlDistance = 0;
      this.itemCustomPolygonSequence.TextVisible = false;
      // 
      // layoutControlItem3
      // 
      this.layoutControlItem3.Control = this.butChooseSequenceGraphically;
      resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
      this.layoutControlItem3.Location = new System.Drawing.Point(364, 26);
      this.layoutControlItem3.Name = "layoutControlItem3";
      this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.layoutControlItem3.Size = new System.Drawing.Size(128, 26);
      this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem3.TextToControlDistance = 0;
      this.layoutControlItem3.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
      this.emptySpaceItem1.Location = new System.Drawing.Point(0, 558);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(500, 42);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // layoutControlActive
      // 
      this.layoutControlActive.Control = this.checkEditActive;
      resources.ApplyResources(this.layoutControlActive, "layoutControlActive");
      this.layoutControlActive.Location = new System.Drawing.Point(0, 0);
      this.layoutControlActive.Name = "layoutControlActive";
      this.layoutControlActive.Size = new System.Drawing.Size(500, 29);
      this.layoutControlActive.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlActive.TextToControlDistance = 0;
      this.layoutControlActive.TextVisible = false;
      // 
      // dxErrorProvider1
      // 
      this.dxErrorProvider1.ContainerControl = this;
      // 
      // ActivityLocationPropertiesEditor
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.layoutControlWork);
      this.Name = "ActivityLocationPropertiesEditor";
      ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditOtherLocationsPrecedencePercentUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditSameLocationPrecedencePercentUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditProductionPrecedencesPercentUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBeforeActivitySpinEditUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBetweenPolygonsUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfterActivitySpinEditUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.activityPropertiesBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.csvQuantityButtonEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlWork)).EndInit();
      this.layoutControlWork.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboQuantityMethod.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.editSameLocationPrecedencePercent.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.editOtherLocationsPrecedencePercent.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.editProductionPrecedencesPercent.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditSequenceUseCustom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPolygonSequence.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fixedQuantitySpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.relQuantityButtonEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.quantityMaterialsWildcardEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSProjectQuantityUnitsTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.delayBeforeActivitySpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.delayAfterActivitySpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.delayBetweenPolygonsSpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.honourProductionPrecCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.honourDevelopmentPrecCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.productionPrecActivitiesComboBoxEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.usePolygonPrecOtherLocationsCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.usePolygonPrecSameLocationCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.polygonPrecOtherLocationActivitiesComboBoxEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.polygonPrecSameLocationActivitiesComboBoxEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupWorkOuter)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupPrecedences)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemHonourProdPrec)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemHonourDevPrec)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPolygonPrecedences)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemUsePolygonPrecOtherLocationsCheckEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemUsePolygonPrecSameLocationCheckEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPolygonPrecOtherLocationActivitiesComboBoxEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPolygonPrecSameLocationActivitiesComboBoxEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditOtherLocationsPrecedencePercent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditSameLocationPrecedencePercent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemProductionPrecActivitiesComboBoxEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemEditProductionPrecedencesPercent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupDelays)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBeforeActivitySpinEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfterActivitySpinEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemDelayBetweenPolygons)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupWork)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemComboQuantityMethod)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemFixedQuantity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemRelativeQuantity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemCSVFileQuantity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemQuantityMaterials)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemQuantityUnit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupSequence)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemCheckEditSequenceUseCustom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemCustomPolygonSequence)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlActive)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.BindingSource activityPropertiesBindingSource;
    private DevExpress.XtraEditors.ButtonEdit csvQuantityButtonEdit;
    private DevExpress.XtraEditors.ButtonEdit relQuantityButtonEdit;
    private DevExpress.XtraEditors.TextEdit fixedQuantitySpinEdit;
    private MineSched.UI.DX.Editors.MineSchedSpinEdit delayBetweenPolygonsSpinEdit;
    private MineSched.UI.DX.Editors.WildcardEdit quantityMaterialsWildcardEdit;
    private DevExpress.XtraEditors.TextEdit mSProjectQuantityUnitsTextEdit;
    private MineSched.UI.DX.Editors.MineSchedSpinEdit delayAfterActivitySpinEdit;
    private MineSched.UI.DX.Editors.MineSchedSpinEdit delayBeforeActivitySpinEdit;
    private DevExpress.XtraEditors.ComboBoxEdit polygonPrecSameLocationActivitiesComboBoxEdit;
    private MineSched.UI.DX.MineSchedCheckEdit usePolygonPrecSameLocationCheckEdit;
    private MineSched.UI.DX.MineSchedCheckEdit usePolygonPrecOtherLocationsCheckEdit;
    private DevExpress.XtraEditors.ComboBoxEdit polygonPrecOtherLocationActivitiesComboBoxEdit;
    private MineSched.UI.DX.MineSchedCheckEdit honourProductionPrecCheckEdit;
    private DevExpress.XtraEditors.ComboBoxEdit productionPrecActivitiesComboBoxEdit;
    private MineSched.UI.DX.MineSchedCheckEdit honourDevelopmentPrecCheckEdit;
    private DevExpress.XtraLayout.LayoutControlGroup groupPrecedences;
    private DevExpress.XtraLayout.LayoutControlItem itemHonourProdPrec;
    private DevExpress.XtraLayout.LayoutControlItem itemHonourDevPrec;
    private DevExpress.XtraLayout.LayoutControlItem itemProductionPrecActivitiesComboBoxEdit;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPolygonPrecedences;
    private DevExpress.XtraLayout.LayoutControlItem itemUsePolygonPrecOtherLocationsCheckEdit;
    private DevExpress.XtraLayout.LayoutControlItem itemUsePolygonPrecSameLocationCheckEdit;
    private DevExpress.XtraLayout.LayoutControlItem itemPolygonPrecOtherLocationActivitiesComboBoxEdit;
    private DevExpress.XtraLayout.LayoutControlItem itemPolygonPrecSameLocationActivitiesComboBoxEdit;
    private MineSched.UI.DX.MineSchedLayoutControl layoutControlWork;
    private DevExpress.XtraLayout.LayoutControlGroup groupWorkOuter;
    private DevExpress.XtraLayout.LayoutControlGroup groupDelays;
    private DevExpress.XtraLayout.LayoutControlItem itemDelayBeforeActivitySpinEdit;
    private DevExpress.XtraLayout.LayoutControlItem itemDelayAfterActivitySpinEdit;
    private DevExpress.XtraLayout.LayoutControlItem itemDelayBetweenPolygons;
    private DevExpress.XtraLayout.LayoutControlGroup groupWork;
    private DevExpress.XtraEditors.TextEdit textEditPolygonSequence;
    private DevExpress.XtraLayout.LayoutControlGroup groupSequence;
    private DevExpress.XtraLayout.LayoutControlItem itemCustomPolygonSequence;
    private DevExpress.XtraEditors.SimpleButton butChooseSequenceGraphically;
    private DevExpress.XtraEditors.CheckEdit checkEditSequenceUseCustom;
    private DevExpress.XtraLayout.LayoutControlItem itemCheckEditSequenceUseCustom;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private DevExpress.XtraEditors.TextEdit editSameLocationPrecedencePercent;
    private DevExpress.XtraEditors.TextEdit editOtherLocationsPrecedencePercent;
    private DevExpress.XtraEditors.TextEdit editProductionPrecedencesPercent;
    private DevExpress.XtraLayout.LayoutControlItem itemEditOtherLocationsPrecedencePercent;
    private DevExpress.XtraLayout.LayoutControlItem itemEditSameLocationPrecedencePercent;
    private DevExpress.XtraLayout.LayoutControlItem itemEditProductionPrecedencesPercent;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    private DevExpress.XtraEditors.ImageComboBoxEdit comboQuantityMethod;
    private DevExpress.XtraLayout.LayoutControlItem itemComboQuantityMethod;
    private DevExpress.XtraLayout.LayoutControlItem itemFixedQuantity;
    private DevExpress.XtraLayout.LayoutControlItem itemRelativeQuantity;
    private DevExpress.XtraLayout.LayoutControlItem itemCSVFileQuantity;
    private DevExpress.XtraLayout.LayoutControlItem itemQuantityMaterials;
    private DevExpress.XtraLayout.LayoutControlItem itemQuantityUnit;
    private DevExpress.XtraEditors.CheckEdit checkEditActive;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlActive;
    private DevExpress.XtraLayout.EmptySpaceItem itemEditOtherLocationsPrecedencePercentUnits;
    private DevExpress.XtraLayout.EmptySpaceItem itemEditSameLocationPrecedencePercentUnits;
    private DevExpress.XtraLayout.EmptySpaceItem itemEditProductionPrecedencesPercentUnits;
    private DevExpress.XtraLayout.EmptySpaceItem itemDelayBeforeActivitySpinEditUnits;
    private DevExpress.XtraLayout.EmptySpaceItem itemDelayBetweenPolygonsUnits;
    private DevExpress.XtraLayout.EmptySpaceItem itemDelayAfterActivitySpinEditUnits;
  }
}
