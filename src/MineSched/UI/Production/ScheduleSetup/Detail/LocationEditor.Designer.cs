namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class LocationEditor
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationEditor));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            this.geologicalModelRepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.locationDefinitionBindingSource = new System.Windows.Forms.BindingSource();
            this.layoutControl3 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.textEditDTMObject = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditDTMFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonAddConstraint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRemoveConstraint = new DevExpress.XtraBars.BarButtonItem();
            this.constraintBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemColorEdit1 = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
            this.butChooseGraphicallySolids = new DevExpress.XtraEditors.SimpleButton();
            this.butChooseGraphicallyPolygons = new DevExpress.XtraEditors.SimpleButton();
            this.textEditSolidsGroupRange = new DevExpress.XtraEditors.TextEdit();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditPolygonsGroupRange = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditStartPositionCSVFile = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditStartPositionStringFile = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditStartPositionY = new DevExpress.XtraEditors.TextEdit();
            this.textEditWholeGroupRange = new DevExpress.XtraEditors.TextEdit();
            this.textEditStartPositionX = new DevExpress.XtraEditors.TextEdit();
            this.spinEditStartPositionStringNumber = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.lookUpEditStartPosition = new DevExpress.XtraEditors.LookUpEdit();
            this.buttonEditSolidsFile = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditWholeStringFile = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxDirectionDField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonEditStringFile = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditBenchHeight = new DevExpress.XtraEditors.ButtonEdit();
            this.spinEditLastBenchElev = new DevExpress.XtraEditors.TextEdit();
            this.spinEditFirstBenchElev = new DevExpress.XtraEditors.TextEdit();
            this.imageComboBoxEditBenchesPosition = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.ImageListBenchesLarge = new System.Windows.Forms.ImageList();
            this.ImageListBenchesSmall = new System.Windows.Forms.ImageList();
            this.constraintPanel = new System.Windows.Forms.Panel();
            this.constraintGridControl = new DevExpress.XtraGrid.GridControl();
            this.constraintsBindingSource = new System.Windows.Forms.BindingSource();
            this.constraintGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colConstraint1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemConstraintButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonEditSolidsStringFile = new DevExpress.XtraEditors.ButtonEdit();
            this.SpinEditBlockSizeY = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.imageComboBoxEditStringPosition = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinEditDirectionAzimuth = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.SpinEditBlockSizeX = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.editDelayBefore = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.lookUpEditMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.spinEditBlockSizeZ = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.lookUpEditDirection = new DevExpress.XtraEditors.LookUpEdit();
            this.editDelayAfter = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.spinEditPartialPrecision = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.lookUpEditPartialConstraint = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditUsePartialPercentages = new MineSched.UI.DX.MineSchedCheckEdit();
            this.consolidateBlocksCheckEdit = new MineSched.UI.DX.MineSchedCheckEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupConstraints = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupMining = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupBenches = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPolygons = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSolids = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBlockSizeZ = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConsolidateBlocks = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAzimuth = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDirectionDField = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWhole = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWholeGroupRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStartPosition = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConsolidatedBenchStringFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemStartPositionStringNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStartPositionX = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStartPositionStringFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStartPositionCSVFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStartPositionY = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStringPosition = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPartialPercentages = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPartialAttr = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPartialPrec = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup3DCanvas = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlDTMFilePath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlDTMObject = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupDelays = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemDelayBefore = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemDelayAfter = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemDelayBeforeUnits = new DevExpress.XtraLayout.EmptySpaceItem();
            this.itemDelayAfterUnits = new DevExpress.XtraLayout.EmptySpaceItem();
            this.geologicalModelSourceBindingSource = new System.Windows.Forms.BindingSource();
            this.collectionBindingSource = new System.Windows.Forms.BindingSource();
            this.colorEditModifier1 = new MineSched.UI.DX.ColorEditModifier();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelRepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDTMObject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDTMFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSolidsGroupRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPolygonsGroupRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditStartPositionCSVFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditStartPositionStringFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartPositionY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWholeGroupRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartPositionX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStartPositionStringNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStartPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSolidsFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWholeStringFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDirectionDField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditStringFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditBenchHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLastBenchElev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFirstBenchElev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditBenchesPosition.Properties)).BeginInit();
            this.constraintPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.constraintGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemConstraintButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSolidsStringFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditBlockSizeY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditStringPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDirectionAzimuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditBlockSizeX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDelayBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlockSizeZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDelayAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPartialPrecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPartialConstraint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePartialPercentages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolidateBlocksCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupConstraints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMining)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBenches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPolygons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSolids)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBlockSizeZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConsolidateBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAzimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDirectionDField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWhole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWholeGroupRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConsolidatedBenchStringFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionStringNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionStringFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionCSVFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStringPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPartialPercentages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartialAttr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartialPrec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3DCanvas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDTMFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDTMObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupDelays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayBefore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayBeforeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfterUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // geologicalModelRepositoryItemPictureEdit
            // 
            this.geologicalModelRepositoryItemPictureEdit.CustomHeight = 32;
            this.geologicalModelRepositoryItemPictureEdit.Name = "geologicalModelRepositoryItemPictureEdit";
            this.geologicalModelRepositoryItemPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // locationDefinitionBindingSource
            // 
            this.locationDefinitionBindingSource.DataSource = typeof(MineSched.Model.LocationDefinition);
            this.locationDefinitionBindingSource.CurrentItemChanged += new System.EventHandler(this.locationDefinitionBindingSource_CurrentItemChanged);
            // 
            // layoutControl3
            // 
            this.layoutControl3.AllowCustomizationMenu = false;
            this.layoutControl3.Controls.Add(this.textEditDTMObject);
            this.layoutControl3.Controls.Add(this.buttonEditDTMFilePath);
            this.layoutControl3.Controls.Add(this.butChooseGraphicallySolids);
            this.layoutControl3.Controls.Add(this.butChooseGraphicallyPolygons);
            this.layoutControl3.Controls.Add(this.textEditSolidsGroupRange);
            this.layoutControl3.Controls.Add(this.buttonEdit1);
            this.layoutControl3.Controls.Add(this.textEditPolygonsGroupRange);
            this.layoutControl3.Controls.Add(this.buttonEditStartPositionCSVFile);
            this.layoutControl3.Controls.Add(this.buttonEditStartPositionStringFile);
            this.layoutControl3.Controls.Add(this.textEditStartPositionY);
            this.layoutControl3.Controls.Add(this.textEditWholeGroupRange);
            this.layoutControl3.Controls.Add(this.textEditStartPositionX);
            this.layoutControl3.Controls.Add(this.spinEditStartPositionStringNumber);
            this.layoutControl3.Controls.Add(this.lookUpEditStartPosition);
            this.layoutControl3.Controls.Add(this.buttonEditSolidsFile);
            this.layoutControl3.Controls.Add(this.buttonEditWholeStringFile);
            this.layoutControl3.Controls.Add(this.comboBoxDirectionDField);
            this.layoutControl3.Controls.Add(this.buttonEditStringFile);
            this.layoutControl3.Controls.Add(this.buttonEditBenchHeight);
            this.layoutControl3.Controls.Add(this.spinEditLastBenchElev);
            this.layoutControl3.Controls.Add(this.spinEditFirstBenchElev);
            this.layoutControl3.Controls.Add(this.imageComboBoxEditBenchesPosition);
            this.layoutControl3.Controls.Add(this.constraintPanel);
            this.layoutControl3.Controls.Add(this.buttonEditSolidsStringFile);
            this.layoutControl3.Controls.Add(this.SpinEditBlockSizeY);
            this.layoutControl3.Controls.Add(this.imageComboBoxEditStringPosition);
            this.layoutControl3.Controls.Add(this.spinEditDirectionAzimuth);
            this.layoutControl3.Controls.Add(this.SpinEditBlockSizeX);
            this.layoutControl3.Controls.Add(this.editDelayBefore);
            this.layoutControl3.Controls.Add(this.lookUpEditMethod);
            this.layoutControl3.Controls.Add(this.spinEditBlockSizeZ);
            this.layoutControl3.Controls.Add(this.lookUpEditDirection);
            this.layoutControl3.Controls.Add(this.editDelayAfter);
            this.layoutControl3.Controls.Add(this.spinEditPartialPrecision);
            this.layoutControl3.Controls.Add(this.lookUpEditPartialConstraint);
            this.layoutControl3.Controls.Add(this.checkEditUsePartialPercentages);
            this.layoutControl3.Controls.Add(this.consolidateBlocksCheckEdit);
            resources.ApplyResources(this.layoutControl3, "layoutControl3");
            this.layoutControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl3.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(484, 139, 250, 350);
            this.layoutControl3.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignMode.CustomSize;
            this.layoutControl3.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.layoutControl3.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.helpProviderComponent.SetShowHelp(this.layoutControl3, ((bool)(resources.GetObject("layoutControl3.ShowHelp"))));
            this.layoutControl3.GroupExpandChanged += new DevExpress.XtraLayout.Utils.LayoutGroupEventHandler(this.layoutControl3_GroupExpandChanged);
            // 
            // textEditDTMObject
            // 
            this.textEditDTMObject.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "DTMObject", true));
            resources.ApplyResources(this.textEditDTMObject, "textEditDTMObject");
            this.textEditDTMObject.Name = "textEditDTMObject";
            this.textEditDTMObject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditDTMObject_KeyPress);
            // 
            // buttonEditDTMFilePath
            // 
            this.buttonEditDTMFilePath.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "DTMFilePath", true));
            resources.ApplyResources(this.buttonEditDTMFilePath, "buttonEditDTMFilePath");
            this.buttonEditDTMFilePath.MenuManager = this.barManager1;
            this.buttonEditDTMFilePath.Name = "buttonEditDTMFilePath";
            this.buttonEditDTMFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditDTMFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit2_ButtonClick);
            this.buttonEditDTMFilePath.EditValueChanged += new System.EventHandler(this.buttonEditDTMFile_EditValueChanged);
            this.buttonEditDTMFilePath.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEditDTMFilePath_Validating);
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
            this.barManager1.DockControls.Add(this.constraintBarDockControl);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonAddConstraint,
            this.barButtonRemoveConstraint,
            this.barEditItem1});
            this.barManager1.MaxItemId = 7;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemColorEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(455, 247);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAddConstraint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonRemoveConstraint)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.constraintBarDockControl;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonAddConstraint
            // 
            resources.ApplyResources(this.barButtonAddConstraint, "barButtonAddConstraint");
            this.barButtonAddConstraint.Glyph = global::MineSched.UI.Properties.Resources.add;
            this.barButtonAddConstraint.GlyphDisabled = global::MineSched.UI.Properties.Resources.add_disabled;
            this.barButtonAddConstraint.Id = 0;
            this.barButtonAddConstraint.Name = "barButtonAddConstraint";
            this.barButtonAddConstraint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonRemoveConstraint
            // 
            resources.ApplyResources(this.barButtonRemoveConstraint, "barButtonRemoveConstraint");
            this.barButtonRemoveConstraint.Glyph = global::MineSched.UI.Properties.Resources.delete;
            this.barButtonRemoveConstraint.GlyphDisabled = global::MineSched.UI.Properties.Resources.delete_disabled;
            this.barButtonRemoveConstraint.Id = 1;
            this.barButtonRemoveConstraint.Name = "barButtonRemoveConstraint";
            this.barButtonRemoveConstraint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // constraintBarDockControl
            // 
            resources.ApplyResources(this.constraintBarDockControl, "constraintBarDockControl");
            this.constraintBarDockControl.CausesValidation = false;
            this.constraintBarDockControl.Name = "constraintBarDockControl";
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
            // barEditItem1
            // 
            resources.ApplyResources(this.barEditItem1, "barEditItem1");
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 3;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.ActionButtonIndex = 1;
            resources.ApplyResources(this.repositoryItemColorEdit1, "repositoryItemColorEdit1");
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons"))), resources.GetString("repositoryItemColorEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemColorEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemColorEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemColorEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemColorEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemColorEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemColorEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemColorEdit1.Buttons8"), resources.GetObject("repositoryItemColorEdit1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemColorEdit1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemColorEdit1.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons12"))))});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            this.repositoryItemColorEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemColorEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColorEdit1_ButtonClick);
            // 
            // butChooseGraphicallySolids
            // 
            resources.ApplyResources(this.butChooseGraphicallySolids, "butChooseGraphicallySolids");
            this.butChooseGraphicallySolids.MaximumSize = new System.Drawing.Size(130, 24);
            this.butChooseGraphicallySolids.MinimumSize = new System.Drawing.Size(130, 24);
            this.butChooseGraphicallySolids.Name = "butChooseGraphicallySolids";
            this.butChooseGraphicallySolids.Click += new System.EventHandler(this.butChooseGraphically_Click);
            // 
            // butChooseGraphicallyPolygons
            // 
            resources.ApplyResources(this.butChooseGraphicallyPolygons, "butChooseGraphicallyPolygons");
            this.butChooseGraphicallyPolygons.MaximumSize = new System.Drawing.Size(130, 24);
            this.butChooseGraphicallyPolygons.MinimumSize = new System.Drawing.Size(130, 24);
            this.butChooseGraphicallyPolygons.Name = "butChooseGraphicallyPolygons";
            this.butChooseGraphicallyPolygons.Click += new System.EventHandler(this.butChooseGraphically_Click);
            // 
            // textEditSolidsGroupRange
            // 
            this.textEditSolidsGroupRange.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "GroupRange", true));
            resources.ApplyResources(this.textEditSolidsGroupRange, "textEditSolidsGroupRange");
            this.textEditSolidsGroupRange.Name = "textEditSolidsGroupRange";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StringFilename", true));
            resources.ApplyResources(this.buttonEdit1, "buttonEdit1");
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditStringFile_ButtonClick);
            this.buttonEdit1.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // textEditPolygonsGroupRange
            // 
            this.textEditPolygonsGroupRange.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "GroupRange", true));
            resources.ApplyResources(this.textEditPolygonsGroupRange, "textEditPolygonsGroupRange");
            this.textEditPolygonsGroupRange.Name = "textEditPolygonsGroupRange";
            // 
            // buttonEditStartPositionCSVFile
            // 
            this.buttonEditStartPositionCSVFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StartPositionFile", true));
            resources.ApplyResources(this.buttonEditStartPositionCSVFile, "buttonEditStartPositionCSVFile");
            this.buttonEditStartPositionCSVFile.Name = "buttonEditStartPositionCSVFile";
            this.buttonEditStartPositionCSVFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditStartPositionCSVFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditStartPositionCSVFile_ButtonClick);
            // 
            // buttonEditStartPositionStringFile
            // 
            this.buttonEditStartPositionStringFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StartPositionFile", true));
            resources.ApplyResources(this.buttonEditStartPositionStringFile, "buttonEditStartPositionStringFile");
            this.buttonEditStartPositionStringFile.Name = "buttonEditStartPositionStringFile";
            this.buttonEditStartPositionStringFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditStartPositionStringFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditStartPositionStringFile_ButtonClick);
            // 
            // textEditStartPositionY
            // 
            this.textEditStartPositionY.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StartPositionY", true));
            resources.ApplyResources(this.textEditStartPositionY, "textEditStartPositionY");
            this.textEditStartPositionY.MaximumSize = new System.Drawing.Size(100, 0);
            this.textEditStartPositionY.Name = "textEditStartPositionY";
            // 
            // textEditWholeGroupRange
            // 
            this.textEditWholeGroupRange.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "GroupRange", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.textEditWholeGroupRange, "textEditWholeGroupRange");
            this.textEditWholeGroupRange.Name = "textEditWholeGroupRange";
            // 
            // textEditStartPositionX
            // 
            this.textEditStartPositionX.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StartPositionX", true));
            resources.ApplyResources(this.textEditStartPositionX, "textEditStartPositionX");
            this.textEditStartPositionX.MaximumSize = new System.Drawing.Size(100, 0);
            this.textEditStartPositionX.Name = "textEditStartPositionX";

            // 
            // spinEditStartPositionStringNumber
            // 
            this.spinEditStartPositionStringNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StartPositionStringNumber", true));
            resources.ApplyResources(this.spinEditStartPositionStringNumber, "spinEditStartPositionStringNumber");
            this.spinEditStartPositionStringNumber.MaximumSize = new System.Drawing.Size(100, 0);
            this.spinEditStartPositionStringNumber.Name = "spinEditStartPositionStringNumber";
            this.spinEditStartPositionStringNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons"))), resources.GetString("spinEditStartPositionStringNumber.Properties.Buttons1"), ((int)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons2"))), ((bool)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons3"))), ((bool)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons4"))), ((bool)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("spinEditStartPositionStringNumber.Properties.Buttons8"), resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons10"))), ((bool)(resources.GetObject("spinEditStartPositionStringNumber.Properties.Buttons11"))))});
            this.spinEditStartPositionStringNumber.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.spinEditStartPositionStringNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lookUpEditStartPosition
            // 
            this.lookUpEditStartPosition.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StartPosition", true));
            resources.ApplyResources(this.lookUpEditStartPosition, "lookUpEditStartPosition");
            this.lookUpEditStartPosition.MaximumSize = new System.Drawing.Size(150, 0);
            this.lookUpEditStartPosition.Name = "lookUpEditStartPosition";
            this.lookUpEditStartPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditStartPosition.Properties.Buttons"))))});
            this.lookUpEditStartPosition.Properties.DropDownRows = 8;
            this.lookUpEditStartPosition.Properties.NullText = resources.GetString("lookUpEditStartPosition.Properties.NullText");
            this.lookUpEditStartPosition.EditValueChanged += new System.EventHandler(this.lookUpEditStartPosition_EditValueChanged);
            // 
            // buttonEditSolidsFile
            // 
            this.buttonEditSolidsFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "SolidsFilename", true));
            resources.ApplyResources(this.buttonEditSolidsFile, "buttonEditSolidsFile");
            this.buttonEditSolidsFile.Name = "buttonEditSolidsFile";
            this.buttonEditSolidsFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditSolidsFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditSolidsFile_ButtonClick);
            this.buttonEditSolidsFile.EditValueChanged += new System.EventHandler(this.buttonEditSolidsFile_EditValueChanged);
            this.buttonEditSolidsFile.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // buttonEditWholeStringFile
            // 
            this.buttonEditWholeStringFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StringFilename", true));
            resources.ApplyResources(this.buttonEditWholeStringFile, "buttonEditWholeStringFile");
            this.buttonEditWholeStringFile.Name = "buttonEditWholeStringFile";
            this.buttonEditWholeStringFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditWholeStringFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditStringFile_ButtonClick);
            this.buttonEditWholeStringFile.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // comboBoxDirectionDField
            // 
            this.comboBoxDirectionDField.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "DirectionDField", true));
            resources.ApplyResources(this.comboBoxDirectionDField, "comboBoxDirectionDField");
            this.comboBoxDirectionDField.MaximumSize = new System.Drawing.Size(150, 0);
            this.comboBoxDirectionDField.Name = "comboBoxDirectionDField";
            this.comboBoxDirectionDField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxDirectionDField.Properties.Buttons"))))});
            this.comboBoxDirectionDField.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxDirectionDField.Properties.Items"),
            resources.GetString("comboBoxDirectionDField.Properties.Items1"),
            resources.GetString("comboBoxDirectionDField.Properties.Items2"),
            resources.GetString("comboBoxDirectionDField.Properties.Items3"),
            resources.GetString("comboBoxDirectionDField.Properties.Items4"),
            resources.GetString("comboBoxDirectionDField.Properties.Items5"),
            resources.GetString("comboBoxDirectionDField.Properties.Items6"),
            resources.GetString("comboBoxDirectionDField.Properties.Items7"),
            resources.GetString("comboBoxDirectionDField.Properties.Items8"),
            resources.GetString("comboBoxDirectionDField.Properties.Items9"),
            resources.GetString("comboBoxDirectionDField.Properties.Items10"),
            resources.GetString("comboBoxDirectionDField.Properties.Items11"),
            resources.GetString("comboBoxDirectionDField.Properties.Items12"),
            resources.GetString("comboBoxDirectionDField.Properties.Items13"),
            resources.GetString("comboBoxDirectionDField.Properties.Items14"),
            resources.GetString("comboBoxDirectionDField.Properties.Items15"),
            resources.GetString("comboBoxDirectionDField.Properties.Items16"),
            resources.GetString("comboBoxDirectionDField.Properties.Items17"),
            resources.GetString("comboBoxDirectionDField.Properties.Items18"),
            resources.GetString("comboBoxDirectionDField.Properties.Items19"),
            resources.GetString("comboBoxDirectionDField.Properties.Items20"),
            resources.GetString("comboBoxDirectionDField.Properties.Items21"),
            resources.GetString("comboBoxDirectionDField.Properties.Items22"),
            resources.GetString("comboBoxDirectionDField.Properties.Items23"),
            resources.GetString("comboBoxDirectionDField.Properties.Items24"),
            resources.GetString("comboBoxDirectionDField.Properties.Items25"),
            resources.GetString("comboBoxDirectionDField.Properties.Items26"),
            resources.GetString("comboBoxDirectionDField.Properties.Items27"),
            resources.GetString("comboBoxDirectionDField.Properties.Items28"),
            resources.GetString("comboBoxDirectionDField.Properties.Items29"),
            resources.GetString("comboBoxDirectionDField.Properties.Items30"),
            resources.GetString("comboBoxDirectionDField.Properties.Items31"),
            resources.GetString("comboBoxDirectionDField.Properties.Items32"),
            resources.GetString("comboBoxDirectionDField.Properties.Items33"),
            resources.GetString("comboBoxDirectionDField.Properties.Items34"),
            resources.GetString("comboBoxDirectionDField.Properties.Items35"),
            resources.GetString("comboBoxDirectionDField.Properties.Items36"),
            resources.GetString("comboBoxDirectionDField.Properties.Items37"),
            resources.GetString("comboBoxDirectionDField.Properties.Items38"),
            resources.GetString("comboBoxDirectionDField.Properties.Items39"),
            resources.GetString("comboBoxDirectionDField.Properties.Items40"),
            resources.GetString("comboBoxDirectionDField.Properties.Items41"),
            resources.GetString("comboBoxDirectionDField.Properties.Items42"),
            resources.GetString("comboBoxDirectionDField.Properties.Items43"),
            resources.GetString("comboBoxDirectionDField.Properties.Items44"),
            resources.GetString("comboBoxDirectionDField.Properties.Items45"),
            resources.GetString("comboBoxDirectionDField.Properties.Items46"),
            resources.GetString("comboBoxDirectionDField.Properties.Items47"),
            resources.GetString("comboBoxDirectionDField.Properties.Items48"),
            resources.GetString("comboBoxDirectionDField.Properties.Items49"),
            resources.GetString("comboBoxDirectionDField.Properties.Items50"),
            resources.GetString("comboBoxDirectionDField.Properties.Items51"),
            resources.GetString("comboBoxDirectionDField.Properties.Items52"),
            resources.GetString("comboBoxDirectionDField.Properties.Items53"),
            resources.GetString("comboBoxDirectionDField.Properties.Items54"),
            resources.GetString("comboBoxDirectionDField.Properties.Items55"),
            resources.GetString("comboBoxDirectionDField.Properties.Items56"),
            resources.GetString("comboBoxDirectionDField.Properties.Items57"),
            resources.GetString("comboBoxDirectionDField.Properties.Items58"),
            resources.GetString("comboBoxDirectionDField.Properties.Items59"),
            resources.GetString("comboBoxDirectionDField.Properties.Items60"),
            resources.GetString("comboBoxDirectionDField.Properties.Items61"),
            resources.GetString("comboBoxDirectionDField.Properties.Items62"),
            resources.GetString("comboBoxDirectionDField.Properties.Items63"),
            resources.GetString("comboBoxDirectionDField.Properties.Items64"),
            resources.GetString("comboBoxDirectionDField.Properties.Items65"),
            resources.GetString("comboBoxDirectionDField.Properties.Items66"),
            resources.GetString("comboBoxDirectionDField.Properties.Items67"),
            resources.GetString("comboBoxDirectionDField.Properties.Items68"),
            resources.GetString("comboBoxDirectionDField.Properties.Items69"),
            resources.GetString("comboBoxDirectionDField.Properties.Items70"),
            resources.GetString("comboBoxDirectionDField.Properties.Items71"),
            resources.GetString("comboBoxDirectionDField.Properties.Items72"),
            resources.GetString("comboBoxDirectionDField.Properties.Items73"),
            resources.GetString("comboBoxDirectionDField.Properties.Items74"),
            resources.GetString("comboBoxDirectionDField.Properties.Items75"),
            resources.GetString("comboBoxDirectionDField.Properties.Items76"),
            resources.GetString("comboBoxDirectionDField.Properties.Items77"),
            resources.GetString("comboBoxDirectionDField.Properties.Items78"),
            resources.GetString("comboBoxDirectionDField.Properties.Items79"),
            resources.GetString("comboBoxDirectionDField.Properties.Items80"),
            resources.GetString("comboBoxDirectionDField.Properties.Items81"),
            resources.GetString("comboBoxDirectionDField.Properties.Items82"),
            resources.GetString("comboBoxDirectionDField.Properties.Items83"),
            resources.GetString("comboBoxDirectionDField.Properties.Items84"),
            resources.GetString("comboBoxDirectionDField.Properties.Items85"),
            resources.GetString("comboBoxDirectionDField.Properties.Items86"),
            resources.GetString("comboBoxDirectionDField.Properties.Items87"),
            resources.GetString("comboBoxDirectionDField.Properties.Items88"),
            resources.GetString("comboBoxDirectionDField.Properties.Items89"),
            resources.GetString("comboBoxDirectionDField.Properties.Items90"),
            resources.GetString("comboBoxDirectionDField.Properties.Items91"),
            resources.GetString("comboBoxDirectionDField.Properties.Items92"),
            resources.GetString("comboBoxDirectionDField.Properties.Items93"),
            resources.GetString("comboBoxDirectionDField.Properties.Items94"),
            resources.GetString("comboBoxDirectionDField.Properties.Items95"),
            resources.GetString("comboBoxDirectionDField.Properties.Items96"),
            resources.GetString("comboBoxDirectionDField.Properties.Items97"),
            resources.GetString("comboBoxDirectionDField.Properties.Items98")});
            this.comboBoxDirectionDField.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // buttonEditStringFile
            // 
            this.buttonEditStringFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StringFilename", true));
            resources.ApplyResources(this.buttonEditStringFile, "buttonEditStringFile");
            this.buttonEditStringFile.Name = "buttonEditStringFile";
            this.buttonEditStringFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditStringFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditStringFile_ButtonClick);
            this.buttonEditStringFile.EditValueChanged += new System.EventHandler(this.buttonEditStringFile_EditValueChanged);
            this.buttonEditStringFile.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // buttonEditBenchHeight
            // 
            this.buttonEditBenchHeight.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "BenchHeight", true));
            resources.ApplyResources(this.buttonEditBenchHeight, "buttonEditBenchHeight");
            this.buttonEditBenchHeight.MaximumSize = new System.Drawing.Size(150, 0);
            this.buttonEditBenchHeight.Name = "buttonEditBenchHeight";
            this.buttonEditBenchHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons"))), resources.GetString("buttonEditBenchHeight.Properties.Buttons1"), ((int)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons2"))), ((bool)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons3"))), ((bool)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons4"))), ((bool)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("buttonEditBenchHeight.Properties.Buttons8"), resources.GetObject("buttonEditBenchHeight.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons10"))), ((bool)(resources.GetObject("buttonEditBenchHeight.Properties.Buttons11"))))});
            this.buttonEditBenchHeight.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEditBenchHeight.Properties.Mask.BeepOnError")));
            this.buttonEditBenchHeight.Properties.Mask.EditMask = resources.GetString("buttonEditBenchHeight.Properties.Mask.EditMask");
            this.buttonEditBenchHeight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditBenchHeight.Properties.Mask.MaskType")));
            this.buttonEditBenchHeight.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEditBenchHeight.Properties.Mask.ShowPlaceHolders")));
            this.buttonEditBenchHeight.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // spinEditLastBenchElev
            // 
            this.spinEditLastBenchElev.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "LastBenchElevation", true));
            resources.ApplyResources(this.spinEditLastBenchElev, "spinEditLastBenchElev");
            this.spinEditLastBenchElev.MaximumSize = new System.Drawing.Size(80, 0);
            this.spinEditLastBenchElev.Name = "spinEditLastBenchElev";
            this.spinEditLastBenchElev.Properties.Mask.EditMask = resources.GetString("spinEditLastBenchElev.Properties.Mask.EditMask");
            this.spinEditLastBenchElev.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditLastBenchElev.Properties.Mask.MaskType")));
            this.spinEditLastBenchElev.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditLastBenchElev.Properties.Mask.ShowPlaceHolders")));
            this.spinEditLastBenchElev.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // spinEditFirstBenchElev
            // 
            this.spinEditFirstBenchElev.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "FirstBenchElevation", true));
            resources.ApplyResources(this.spinEditFirstBenchElev, "spinEditFirstBenchElev");
            this.spinEditFirstBenchElev.MaximumSize = new System.Drawing.Size(80, 0);
            this.spinEditFirstBenchElev.Name = "spinEditFirstBenchElev";
            this.spinEditFirstBenchElev.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditFirstBenchElev.Properties.Mask.BeepOnError")));
            this.spinEditFirstBenchElev.Properties.Mask.EditMask = resources.GetString("spinEditFirstBenchElev.Properties.Mask.EditMask");
            this.spinEditFirstBenchElev.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditFirstBenchElev.Properties.Mask.MaskType")));
            this.spinEditFirstBenchElev.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditFirstBenchElev.Properties.Mask.ShowPlaceHolders")));
            this.spinEditFirstBenchElev.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // imageComboBoxEditBenchesPosition
            // 
            this.imageComboBoxEditBenchesPosition.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "BenchElevation", true));
            resources.ApplyResources(this.imageComboBoxEditBenchesPosition, "imageComboBoxEditBenchesPosition");
            this.imageComboBoxEditBenchesPosition.MaximumSize = new System.Drawing.Size(210, 0);
            this.imageComboBoxEditBenchesPosition.MinimumSize = new System.Drawing.Size(210, 0);
            this.imageComboBoxEditBenchesPosition.Name = "imageComboBoxEditBenchesPosition";
            this.imageComboBoxEditBenchesPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEditBenchesPosition.Properties.Buttons"))))});
            this.imageComboBoxEditBenchesPosition.Properties.LargeImages = this.ImageListBenchesLarge;
            this.imageComboBoxEditBenchesPosition.Properties.NullText = resources.GetString("imageComboBoxEditBenchesPosition.Properties.NullText");
            this.imageComboBoxEditBenchesPosition.Properties.SmallImages = this.ImageListBenchesSmall;
            this.imageComboBoxEditBenchesPosition.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // ImageListBenchesLarge
            // 
            this.ImageListBenchesLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListBenchesLarge.ImageStream")));
            this.ImageListBenchesLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageListBenchesLarge.Images.SetKeyName(0, "Above.png");
            this.ImageListBenchesLarge.Images.SetKeyName(1, "Middle.png");
            this.ImageListBenchesLarge.Images.SetKeyName(2, "Below.png");
            // 
            // ImageListBenchesSmall
            // 
            this.ImageListBenchesSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListBenchesSmall.ImageStream")));
            this.ImageListBenchesSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageListBenchesSmall.Images.SetKeyName(0, "Above_small.png");
            this.ImageListBenchesSmall.Images.SetKeyName(1, "Middle_small.png");
            this.ImageListBenchesSmall.Images.SetKeyName(2, "Below_small.png");
            // 
            // constraintPanel
            // 
            resources.ApplyResources(this.constraintPanel, "constraintPanel");
            this.constraintPanel.Controls.Add(this.constraintGridControl);
            this.constraintPanel.Controls.Add(this.constraintBarDockControl);
            this.constraintPanel.MaximumSize = new System.Drawing.Size(0, 151);
            this.constraintPanel.MinimumSize = new System.Drawing.Size(0, 151);
            this.constraintPanel.Name = "constraintPanel";
            // 
            // constraintGridControl
            // 
            this.constraintGridControl.DataSource = this.constraintsBindingSource;
            resources.ApplyResources(this.constraintGridControl, "constraintGridControl");
            this.constraintGridControl.MainView = this.constraintGridView;
            this.constraintGridControl.Name = "constraintGridControl";
            this.constraintGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemConstraintButton});
            this.constraintGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.constraintGridView});
            this.constraintGridControl.Load += new System.EventHandler(this.constraintGridControl_Load);
            this.constraintGridControl.TextChanged += new System.EventHandler(this.constraintGridControl_TextChanged);
            this.constraintGridControl.Paint += new System.Windows.Forms.PaintEventHandler(this.constraintGridControl_Paint);
            this.constraintGridControl.Validating += new System.ComponentModel.CancelEventHandler(this.constraintGridControl_Validating);
            // 
            // constraintsBindingSource
            // 
            this.constraintsBindingSource.DataMember = "Constraints";
            this.constraintsBindingSource.DataSource = this.locationDefinitionBindingSource;
            // 
            // constraintGridView
            // 
            this.constraintGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.constraintGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colConstraint1});
            this.constraintGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.constraintGridView.GridControl = this.constraintGridControl;
            this.constraintGridView.Name = "constraintGridView";
            this.constraintGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.constraintGridView.OptionsView.ShowColumnHeaders = false;
            this.constraintGridView.OptionsView.ShowGroupPanel = false;
            this.constraintGridView.OptionsView.ShowIndicator = false;
            this.constraintGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.constraintGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            this.constraintGridView.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colConstraint1
            // 
            resources.ApplyResources(this.colConstraint1, "colConstraint1");
            this.colConstraint1.ColumnEdit = this.repositoryItemConstraintButton;
            this.colConstraint1.FieldName = "Constraint";
            this.colConstraint1.Name = "colConstraint1";
            // 
            // repositoryItemConstraintButton
            // 
            this.repositoryItemConstraintButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemConstraintButton.Name = "repositoryItemConstraintButton";
            this.repositoryItemConstraintButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemConstraintButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            this.repositoryItemConstraintButton.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemButtonEdit1_CustomDisplayText);
            this.repositoryItemConstraintButton.DoubleClick += new System.EventHandler(this.repositoryItemButtonEdit1_DoubleClick);
            // 
            // buttonEditSolidsStringFile
            // 
            this.buttonEditSolidsStringFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "StringFilename", true));
            resources.ApplyResources(this.buttonEditSolidsStringFile, "buttonEditSolidsStringFile");
            this.buttonEditSolidsStringFile.Name = "buttonEditSolidsStringFile";
            this.buttonEditSolidsStringFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditSolidsStringFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditSolidsStringFile_ButtonClick);
            this.buttonEditSolidsStringFile.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // SpinEditBlockSizeY
            // 
            this.SpinEditBlockSizeY.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "BlockSizeY", true));
            resources.ApplyResources(this.SpinEditBlockSizeY, "SpinEditBlockSizeY");
            this.SpinEditBlockSizeY.MaximumSize = new System.Drawing.Size(80, 0);
            this.SpinEditBlockSizeY.Name = "SpinEditBlockSizeY";
            this.SpinEditBlockSizeY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons"))), resources.GetString("SpinEditBlockSizeY.Properties.Buttons1"), ((int)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons2"))), ((bool)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons3"))), ((bool)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons4"))), ((bool)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("SpinEditBlockSizeY.Properties.Buttons8"), resources.GetObject("SpinEditBlockSizeY.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons10"))), ((bool)(resources.GetObject("SpinEditBlockSizeY.Properties.Buttons11"))))});
            this.SpinEditBlockSizeY.Properties.Mask.EditMask = resources.GetString("SpinEditBlockSizeY.Properties.Mask.EditMask");
            this.SpinEditBlockSizeY.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("SpinEditBlockSizeY.Properties.Mask.MaskType")));
            this.SpinEditBlockSizeY.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // imageComboBoxEditStringPosition
            // 
            this.imageComboBoxEditStringPosition.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "BenchElevation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.imageComboBoxEditStringPosition, "imageComboBoxEditStringPosition");
            this.imageComboBoxEditStringPosition.MaximumSize = new System.Drawing.Size(220, 0);
            this.imageComboBoxEditStringPosition.MinimumSize = new System.Drawing.Size(220, 0);
            this.imageComboBoxEditStringPosition.Name = "imageComboBoxEditStringPosition";
            this.imageComboBoxEditStringPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEditStringPosition.Properties.Buttons"))))});
            this.imageComboBoxEditStringPosition.Properties.LargeImages = this.ImageListBenchesLarge;
            this.imageComboBoxEditStringPosition.Properties.NullText = resources.GetString("imageComboBoxEditStringPosition.Properties.NullText");
            this.imageComboBoxEditStringPosition.Properties.SmallImages = this.ImageListBenchesSmall;
            this.imageComboBoxEditStringPosition.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // spinEditDirectionAzimuth
            // 
            this.spinEditDirectionAzimuth.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "DirectionNumber", true));
            resources.ApplyResources(this.spinEditDirectionAzimuth, "spinEditDirectionAzimuth");
            this.spinEditDirectionAzimuth.MaximumSize = new System.Drawing.Size(75, 0);
            this.spinEditDirectionAzimuth.MinimumSize = new System.Drawing.Size(75, 0);
            this.spinEditDirectionAzimuth.Name = "spinEditDirectionAzimuth";
            this.spinEditDirectionAzimuth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons"))), resources.GetString("spinEditDirectionAzimuth.Properties.Buttons1"), ((int)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons2"))), ((bool)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons3"))), ((bool)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons4"))), ((bool)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("spinEditDirectionAzimuth.Properties.Buttons8"), resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons10"))), ((bool)(resources.GetObject("spinEditDirectionAzimuth.Properties.Buttons11"))))});
            this.spinEditDirectionAzimuth.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // SpinEditBlockSizeX
            // 
            this.SpinEditBlockSizeX.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "BlockSizeX", true));
            resources.ApplyResources(this.SpinEditBlockSizeX, "SpinEditBlockSizeX");
            this.SpinEditBlockSizeX.MaximumSize = new System.Drawing.Size(80, 0);
            this.SpinEditBlockSizeX.Name = "SpinEditBlockSizeX";
            this.SpinEditBlockSizeX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons"))), resources.GetString("SpinEditBlockSizeX.Properties.Buttons1"), ((int)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons2"))), ((bool)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons3"))), ((bool)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons4"))), ((bool)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, resources.GetString("SpinEditBlockSizeX.Properties.Buttons8"), resources.GetObject("SpinEditBlockSizeX.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons10"))), ((bool)(resources.GetObject("SpinEditBlockSizeX.Properties.Buttons11"))))});
            this.SpinEditBlockSizeX.Properties.Mask.EditMask = resources.GetString("SpinEditBlockSizeX.Properties.Mask.EditMask");
            this.SpinEditBlockSizeX.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("SpinEditBlockSizeX.Properties.Mask.MaskType")));
            this.SpinEditBlockSizeX.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // editDelayBefore
            // 
            this.editDelayBefore.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "DelayBeforeActivity", true));
            resources.ApplyResources(this.editDelayBefore, "editDelayBefore");
            this.editDelayBefore.MaximumSize = new System.Drawing.Size(60, 20);
            this.editDelayBefore.MinimumSize = new System.Drawing.Size(60, 20);
            this.editDelayBefore.Name = "editDelayBefore";
            this.editDelayBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editDelayBefore.Properties.Buttons"))), resources.GetString("editDelayBefore.Properties.Buttons1"), ((int)(resources.GetObject("editDelayBefore.Properties.Buttons2"))), ((bool)(resources.GetObject("editDelayBefore.Properties.Buttons3"))), ((bool)(resources.GetObject("editDelayBefore.Properties.Buttons4"))), ((bool)(resources.GetObject("editDelayBefore.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("editDelayBefore.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("editDelayBefore.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, resources.GetString("editDelayBefore.Properties.Buttons8"), resources.GetObject("editDelayBefore.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("editDelayBefore.Properties.Buttons10"))), ((bool)(resources.GetObject("editDelayBefore.Properties.Buttons11"))))});
            this.editDelayBefore.Properties.Mask.EditMask = resources.GetString("editDelayBefore.Properties.Mask.EditMask");
            this.editDelayBefore.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editDelayBefore.Properties.Mask.MaskType")));
            this.editDelayBefore.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // ******************** COMBO BOX: METHODS *********************
            // 
            // lookUpEditMethod
            //  
            this.lookUpEditMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "MiningMethod", true));
            resources.ApplyResources(this.lookUpEditMethod, "lookUpEditMethod");
            this.lookUpEditMethod.MaximumSize = new System.Drawing.Size(150, 0);
            this.lookUpEditMethod.Name = "lookUpEditMethod";
            this.lookUpEditMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditMethod.Properties.Buttons"))))});
            this.lookUpEditMethod.Properties.NullText = resources.GetString("lookUpEditMethod.Properties.NullText");
            this.lookUpEditMethod.EditValueChanged += new System.EventHandler(this.EditValueChanged_UpdateDisplay);
            this.lookUpEditMethod.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // spinEditBlockSizeZ
            // 
            this.spinEditBlockSizeZ.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "BenchHeight", true));
            resources.ApplyResources(this.spinEditBlockSizeZ, "spinEditBlockSizeZ");
            this.spinEditBlockSizeZ.MaximumSize = new System.Drawing.Size(80, 0);
            this.spinEditBlockSizeZ.Name = "spinEditBlockSizeZ";
            this.spinEditBlockSizeZ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons"))), resources.GetString("spinEditBlockSizeZ.Properties.Buttons1"), ((int)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons2"))), ((bool)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons3"))), ((bool)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons4"))), ((bool)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8, resources.GetString("spinEditBlockSizeZ.Properties.Buttons8"), resources.GetObject("spinEditBlockSizeZ.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons10"))), ((bool)(resources.GetObject("spinEditBlockSizeZ.Properties.Buttons11"))))});
            this.spinEditBlockSizeZ.Properties.Mask.EditMask = resources.GetString("spinEditBlockSizeZ.Properties.Mask.EditMask");
            this.spinEditBlockSizeZ.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditBlockSizeZ.Properties.Mask.MaskType")));
            this.spinEditBlockSizeZ.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // lookUpEditDirection
            // 
            this.lookUpEditDirection.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "Direction", true));
            resources.ApplyResources(this.lookUpEditDirection, "lookUpEditDirection");
            this.lookUpEditDirection.MaximumSize = new System.Drawing.Size(150, 0);
            this.lookUpEditDirection.Name = "lookUpEditDirection";
            this.lookUpEditDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDirection.Properties.Buttons"))))});
            this.lookUpEditDirection.Properties.DropDownRows = 9;
            this.lookUpEditDirection.Properties.NullText = resources.GetString("lookUpEditDirection.Properties.NullText");
            this.lookUpEditDirection.EditValueChanged += new System.EventHandler(this.EditValueChanged_UpdateDisplay);
            this.lookUpEditDirection.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // editDelayAfter
            // 
            this.editDelayAfter.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "DelayAfterActivity", true));
            resources.ApplyResources(this.editDelayAfter, "editDelayAfter");
            this.editDelayAfter.MaximumSize = new System.Drawing.Size(60, 20);
            this.editDelayAfter.MinimumSize = new System.Drawing.Size(60, 20);
            this.editDelayAfter.Name = "editDelayAfter";
            this.editDelayAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editDelayAfter.Properties.Buttons"))), resources.GetString("editDelayAfter.Properties.Buttons1"), ((int)(resources.GetObject("editDelayAfter.Properties.Buttons2"))), ((bool)(resources.GetObject("editDelayAfter.Properties.Buttons3"))), ((bool)(resources.GetObject("editDelayAfter.Properties.Buttons4"))), ((bool)(resources.GetObject("editDelayAfter.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("editDelayAfter.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("editDelayAfter.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, resources.GetString("editDelayAfter.Properties.Buttons8"), resources.GetObject("editDelayAfter.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("editDelayAfter.Properties.Buttons10"))), ((bool)(resources.GetObject("editDelayAfter.Properties.Buttons11"))))});
            this.editDelayAfter.Properties.Mask.EditMask = resources.GetString("editDelayAfter.Properties.Mask.EditMask");
            this.editDelayAfter.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("editDelayAfter.Properties.Mask.MaskType")));
            this.editDelayAfter.Validating += new System.ComponentModel.CancelEventHandler(this.buttonEdit1_Validating);
            // 
            // spinEditPartialPrecision
            // 
            this.spinEditPartialPrecision.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "PartialPrecision", true));
            resources.ApplyResources(this.spinEditPartialPrecision, "spinEditPartialPrecision");
            this.spinEditPartialPrecision.MaximumSize = new System.Drawing.Size(60, 20);
            this.spinEditPartialPrecision.MinimumSize = new System.Drawing.Size(60, 20);
            this.spinEditPartialPrecision.Name = "spinEditPartialPrecision";
            this.spinEditPartialPrecision.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons"))), resources.GetString("spinEditPartialPrecision.Properties.Buttons1"), ((int)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons2"))), ((bool)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons3"))), ((bool)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons4"))), ((bool)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject10, resources.GetString("spinEditPartialPrecision.Properties.Buttons8"), resources.GetObject("spinEditPartialPrecision.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons10"))), ((bool)(resources.GetObject("spinEditPartialPrecision.Properties.Buttons11"))))});
            this.spinEditPartialPrecision.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinEditPartialPrecision.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lookUpEditPartialConstraint
            // 
            this.lookUpEditPartialConstraint.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "PartialConstraint", true));
            resources.ApplyResources(this.lookUpEditPartialConstraint, "lookUpEditPartialConstraint");
            this.lookUpEditPartialConstraint.MaximumSize = new System.Drawing.Size(180, 0);
            this.lookUpEditPartialConstraint.Name = "lookUpEditPartialConstraint";
            this.lookUpEditPartialConstraint.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPartialConstraint.Properties.Buttons"))))});
            this.lookUpEditPartialConstraint.Properties.NullText = resources.GetString("lookUpEditPartialConstraint.Properties.NullText");
            // 
            // checkEditUsePartialPercentages
            // 
            this.checkEditUsePartialPercentages.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "UsePartialPercentages", true));
            resources.ApplyResources(this.checkEditUsePartialPercentages, "checkEditUsePartialPercentages");
            this.checkEditUsePartialPercentages.Name = "checkEditUsePartialPercentages";
            this.checkEditUsePartialPercentages.Properties.AutoWidth = true;
            this.checkEditUsePartialPercentages.Properties.Caption = resources.GetString("checkEditUsePartialPercentages.Properties.Caption");
            this.checkEditUsePartialPercentages.CheckedChanged += new System.EventHandler(checkEditUsePartialPercentages_CheckedChanged);
            // 
            // consolidateBlocksCheckEdit
            // 
            this.consolidateBlocksCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.locationDefinitionBindingSource, "ConsolidateBlocks", true));
            resources.ApplyResources(this.consolidateBlocksCheckEdit, "consolidateBlocksCheckEdit");
            this.consolidateBlocksCheckEdit.Name = "consolidateBlocksCheckEdit";
            this.consolidateBlocksCheckEdit.Properties.AutoWidth = true;
            this.consolidateBlocksCheckEdit.Properties.Caption = resources.GetString("consolidateBlocksCheckEdit.Properties.Caption");
            this.consolidateBlocksCheckEdit.EditValueChanged += new System.EventHandler(this.EditValueChanged_UpdateDisplay);
            // ********************************
            // layoutControlGroup3
            // ********************************
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupConstraints,
            this.layoutControlGroupMining,
            this.layoutControlGroupPartialPercentages,
            this.emptySpaceItem2,
            this.layoutControlGroup3DCanvas,
            this.layoutGroupDelays});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(442, 1205);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroupConstraints
            // 
            resources.ApplyResources(this.layoutControlGroupConstraints, "layoutControlGroupConstraints");
            this.layoutControlGroupConstraints.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11});
            this.layoutControlGroupConstraints.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupConstraints.Name = "layoutControlGroupConstraints";
            this.layoutControlGroupConstraints.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupConstraints.Size = new System.Drawing.Size(442, 179);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.constraintPanel;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem11.Size = new System.Drawing.Size(434, 153);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // *************
            // Mining group
            // *************
            resources.ApplyResources(this.layoutControlGroupMining, "layoutControlGroupMining");
            this.layoutControlGroupMining.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupBenches,
            this.layoutControlGroupPolygons,
            this.layoutControlGroupSolids,
            this.layoutControlItem8,
            this.layoutControlItemBlockSizeZ,
            this.layoutControlItemConsolidateBlocks,
            this.layoutControlItem4,
            this.layoutControlItemAzimuth,
            this.layoutControlItemDirectionDField,
            this.layoutControlGroupWhole,
            this.layoutControlItemStartPosition,
            this.layoutControlItemConsolidatedBenchStringFile,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlGroup1,
            this.layoutControlItemStringPosition});
            this.layoutControlGroupMining.Location = new System.Drawing.Point(0, 235);
            this.layoutControlGroupMining.Name = "layoutControlGroupMining";
            this.layoutControlGroupMining.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupMining.Size = new System.Drawing.Size(442, 721);
            this.layoutControlGroupMining.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            // *************
            // Bench Group
            // *************
            resources.ApplyResources(this.layoutControlGroupBenches, "layoutControlGroupBenches");
            this.layoutControlGroupBenches.ExpandButtonVisible = true;
            this.layoutControlGroupBenches.ExpandOnDoubleClick = true;
            this.layoutControlGroupBenches.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14});
            this.layoutControlGroupBenches.Location = new System.Drawing.Point(0, 26);
            this.layoutControlGroupBenches.Name = "layoutControlGroupBenches";
            this.layoutControlGroupBenches.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupBenches.Size = new System.Drawing.Size(432, 132);
            this.layoutControlGroupBenches.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 3, 3, 3);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.imageComboBoxEditBenchesPosition;
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(321, 26);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(131, 26);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem9.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(100, 13);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.spinEditFirstBenchElev;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(191, 26);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(131, 26);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem12.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(100, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.spinEditLastBenchElev;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem13.MaxSize = new System.Drawing.Size(191, 26);
            this.layoutControlItem13.MinSize = new System.Drawing.Size(131, 26);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem13.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(100, 13);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.buttonEditBenchHeight;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem14.MaxSize = new System.Drawing.Size(261, 26);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(131, 26);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem14.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(100, 13);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // layoutControlGroupPolygons
            // 
            resources.ApplyResources(this.layoutControlGroupPolygons, "layoutControlGroupPolygons");
            this.layoutControlGroupPolygons.ExpandButtonVisible = true;
            this.layoutControlGroupPolygons.ExpandOnDoubleClick = true;
            this.layoutControlGroupPolygons.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem15,
            this.layoutControlItem20,
            this.layoutControlItem24});
            this.layoutControlGroupPolygons.Location = new System.Drawing.Point(0, 158);
            this.layoutControlGroupPolygons.Name = "layoutControlGroupPolygons";
            this.layoutControlGroupPolygons.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupPolygons.Size = new System.Drawing.Size(432, 82);
            this.layoutControlGroupPolygons.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 3, 3, 3);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.buttonEditStringFile;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem15.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItem15.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem15.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(59, 13);
            this.layoutControlItem15.TextToControlDistance = 5;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.textEditPolygonsGroupRange;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem20.MaxSize = new System.Drawing.Size(0, 28);
            this.layoutControlItem20.MinSize = new System.Drawing.Size(120, 28);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem20.Size = new System.Drawing.Size(276, 28);
            this.layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(59, 13);
            this.layoutControlItem20.TextToControlDistance = 5;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.butChooseGraphicallyPolygons;
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            this.layoutControlItem24.Location = new System.Drawing.Point(276, 26);
            this.layoutControlItem24.MaxSize = new System.Drawing.Size(134, 28);
            this.layoutControlItem24.MinSize = new System.Drawing.Size(134, 28);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem24.Size = new System.Drawing.Size(134, 28);
            this.layoutControlItem24.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextToControlDistance = 0;
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlGroupSolids
            // 
            resources.ApplyResources(this.layoutControlGroupSolids, "layoutControlGroupSolids");
            this.layoutControlGroupSolids.ExpandButtonVisible = true;
            this.layoutControlGroupSolids.ExpandOnDoubleClick = true;
            this.layoutControlGroupSolids.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem21,
            this.layoutControlItem25});
            this.layoutControlGroupSolids.Location = new System.Drawing.Point(0, 240);
            this.layoutControlGroupSolids.Name = "layoutControlGroupSolids";
            this.layoutControlGroupSolids.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupSolids.Size = new System.Drawing.Size(432, 108);
            this.layoutControlGroupSolids.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 3, 3, 3);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.buttonEditSolidsStringFile;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(124, 26);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem16.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(63, 13);
            this.layoutControlItem16.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.buttonEditSolidsFile;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItem17.MinSize = new System.Drawing.Size(124, 26);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem17.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(63, 13);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.textEditSolidsGroupRange;
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem21.MaxSize = new System.Drawing.Size(0, 28);
            this.layoutControlItem21.MinSize = new System.Drawing.Size(124, 28);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem21.Size = new System.Drawing.Size(276, 28);
            this.layoutControlItem21.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(63, 13);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.butChooseGraphicallySolids;
            resources.ApplyResources(this.layoutControlItem25, "layoutControlItem25");
            this.layoutControlItem25.Location = new System.Drawing.Point(276, 52);
            this.layoutControlItem25.MaxSize = new System.Drawing.Size(134, 28);
            this.layoutControlItem25.MinSize = new System.Drawing.Size(134, 28);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem25.Size = new System.Drawing.Size(134, 28);
            this.layoutControlItem25.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextToControlDistance = 0;
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.lookUpEditMethod;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(229, 26);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(99, 26);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem8.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(68, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItemBlockSizeZ
            // 
            this.layoutControlItemBlockSizeZ.Control = this.spinEditBlockSizeZ;
            resources.ApplyResources(this.layoutControlItemBlockSizeZ, "layoutControlItemBlockSizeZ");
            this.layoutControlItemBlockSizeZ.Location = new System.Drawing.Point(257, 667);
            this.layoutControlItemBlockSizeZ.MaxSize = new System.Drawing.Size(112, 26);
            this.layoutControlItemBlockSizeZ.MinSize = new System.Drawing.Size(52, 26);
            this.layoutControlItemBlockSizeZ.Name = "layoutControlItemBlockSizeZ";
            this.layoutControlItemBlockSizeZ.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemBlockSizeZ.Size = new System.Drawing.Size(175, 26);
            this.layoutControlItemBlockSizeZ.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBlockSizeZ.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItemBlockSizeZ.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemBlockSizeZ.TextSize = new System.Drawing.Size(6, 13);
            this.layoutControlItemBlockSizeZ.TextToControlDistance = 5;
            // 
            // layoutControlItemConsolidateBlocks
            // 
            this.layoutControlItemConsolidateBlocks.Control = this.consolidateBlocksCheckEdit;
            resources.ApplyResources(this.layoutControlItemConsolidateBlocks, "layoutControlItemConsolidateBlocks");
            this.layoutControlItemConsolidateBlocks.Location = new System.Drawing.Point(0, 616);
            this.layoutControlItemConsolidateBlocks.MaxSize = new System.Drawing.Size(0, 25);
            this.layoutControlItemConsolidateBlocks.MinSize = new System.Drawing.Size(56, 25);
            this.layoutControlItemConsolidateBlocks.Name = "layoutControlItemConsolidateBlocks";
            this.layoutControlItemConsolidateBlocks.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemConsolidateBlocks.Size = new System.Drawing.Size(432, 25);
            this.layoutControlItemConsolidateBlocks.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemConsolidateBlocks.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemConsolidateBlocks.TextToControlDistance = 0;
            this.layoutControlItemConsolidateBlocks.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.lookUpEditDirection;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 454);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(229, 26);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(99, 26);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem4.Size = new System.Drawing.Size(150, 26);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(68, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItemAzimuth
            // 
            this.layoutControlItemAzimuth.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemAzimuth.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.layoutControlItemAzimuth.Control = this.spinEditDirectionAzimuth;
            resources.ApplyResources(this.layoutControlItemAzimuth, "layoutControlItemAzimuth");
            this.layoutControlItemAzimuth.Location = new System.Drawing.Point(150, 454);
            this.layoutControlItemAzimuth.Name = "layoutControlItemAzimuth";
            this.layoutControlItemAzimuth.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemAzimuth.Size = new System.Drawing.Size(125, 26);
            this.layoutControlItemAzimuth.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemAzimuth.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItemAzimuth.TextSize = new System.Drawing.Size(39, 13);
            this.layoutControlItemAzimuth.TextToControlDistance = 5;


            // 
            // layoutControlItemDirectionDField
            // 
            this.layoutControlItemDirectionDField.Control = this.comboBoxDirectionDField;
            resources.ApplyResources(this.layoutControlItemDirectionDField, "layoutControlItemDirectionDField");
            this.layoutControlItemDirectionDField.Location = new System.Drawing.Point(275, 454);
            this.layoutControlItemDirectionDField.MaxSize = new System.Drawing.Size(192, 26);
            this.layoutControlItemDirectionDField.MinSize = new System.Drawing.Size(62, 26);
            this.layoutControlItemDirectionDField.Name = "layoutControlItemDirectionDField";
            this.layoutControlItemDirectionDField.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemDirectionDField.Size = new System.Drawing.Size(157, 26);
            this.layoutControlItemDirectionDField.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemDirectionDField.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDirectionDField.TextSize = new System.Drawing.Size(31, 13);
            this.layoutControlItemDirectionDField.TextToControlDistance = 5;

            // 
            // layoutControlGroupWhole
            // 
            resources.ApplyResources(this.layoutControlGroupWhole, "layoutControlGroupWhole");
            this.layoutControlGroupWhole.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItemWholeGroupRange});
            this.layoutControlGroupWhole.Location = new System.Drawing.Point(0, 348);
            this.layoutControlGroupWhole.Name = "layoutControlGroupWhole";
            this.layoutControlGroupWhole.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupWhole.Size = new System.Drawing.Size(432, 80);
            this.layoutControlGroupWhole.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 3, 3, 3);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.buttonEditWholeStringFile;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItem19.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem19.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem19.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(59, 13);
            this.layoutControlItem19.TextToControlDistance = 5;
            // 
            // layoutControlItemWholeGroupRange
            // 
            this.layoutControlItemWholeGroupRange.Control = this.textEditWholeGroupRange;
            resources.ApplyResources(this.layoutControlItemWholeGroupRange, "layoutControlItemWholeGroupRange");
            this.layoutControlItemWholeGroupRange.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemWholeGroupRange.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItemWholeGroupRange.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemWholeGroupRange.Name = "layoutControlItemWholeGroupRange";
            this.layoutControlItemWholeGroupRange.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemWholeGroupRange.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItemWholeGroupRange.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemWholeGroupRange.TextSize = new System.Drawing.Size(59, 13);
            this.layoutControlItemWholeGroupRange.TextToControlDistance = 5;
            // 
            // layoutControlItemStartPosition
            // 
            this.layoutControlItemStartPosition.Control = this.lookUpEditStartPosition;
            resources.ApplyResources(this.layoutControlItemStartPosition, "layoutControlItemStartPosition");
            this.layoutControlItemStartPosition.Location = new System.Drawing.Point(0, 480);
            this.layoutControlItemStartPosition.MaxSize = new System.Drawing.Size(240, 26);
            this.layoutControlItemStartPosition.MinSize = new System.Drawing.Size(110, 26);
            this.layoutControlItemStartPosition.Name = "layoutControlItemStartPosition";
            this.layoutControlItemStartPosition.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemStartPosition.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemStartPosition.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStartPosition.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItemStartPosition.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemStartPosition.TextSize = new System.Drawing.Size(64, 13);
            this.layoutControlItemStartPosition.TextToControlDistance = 5;
            // 
            // layoutControlItemConsolidatedBenchStringFile
            // 
            this.layoutControlItemConsolidatedBenchStringFile.Control = this.buttonEdit1;
            resources.ApplyResources(this.layoutControlItemConsolidatedBenchStringFile, "layoutControlItemConsolidatedBenchStringFile");
            this.layoutControlItemConsolidatedBenchStringFile.Location = new System.Drawing.Point(0, 641);
            this.layoutControlItemConsolidatedBenchStringFile.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItemConsolidatedBenchStringFile.MinSize = new System.Drawing.Size(144, 26);
            this.layoutControlItemConsolidatedBenchStringFile.Name = "layoutControlItemConsolidatedBenchStringFile";
            this.layoutControlItemConsolidatedBenchStringFile.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemConsolidatedBenchStringFile.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemConsolidatedBenchStringFile.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemConsolidatedBenchStringFile.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItemConsolidatedBenchStringFile.TextSize = new System.Drawing.Size(68, 13);
            this.layoutControlItemConsolidatedBenchStringFile.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.SpinEditBlockSizeY;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 667);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(145, 26);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(85, 26);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem5.Size = new System.Drawing.Size(145, 26);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(54, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.SpinEditBlockSizeX;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(145, 667);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(112, 26);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(52, 26);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem6.Size = new System.Drawing.Size(112, 26);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(6, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // *************
            // Start position group
            // *************
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemStartPositionStringNumber,
            this.layoutControlItemStartPositionX,
            this.layoutControlItemStartPositionStringFile,
            this.layoutControlItemStartPositionCSVFile,
            this.layoutControlItemStartPositionY});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 506);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(432, 110);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            // 
            // layoutControlItemStartPositionStringNumber
            // 
            this.layoutControlItemStartPositionStringNumber.Control = this.spinEditStartPositionStringNumber;
            resources.ApplyResources(this.layoutControlItemStartPositionStringNumber, "layoutControlItemStartPositionStringNumber");
            this.layoutControlItemStartPositionStringNumber.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemStartPositionStringNumber.MaxSize = new System.Drawing.Size(213, 26);
            this.layoutControlItemStartPositionStringNumber.MinSize = new System.Drawing.Size(133, 26);
            this.layoutControlItemStartPositionStringNumber.Name = "layoutControlItemStartPositionStringNumber";
            this.layoutControlItemStartPositionStringNumber.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemStartPositionStringNumber.Size = new System.Drawing.Size(426, 26);
            this.layoutControlItemStartPositionStringNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStartPositionStringNumber.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.layoutControlItemStartPositionStringNumber.TextSize = new System.Drawing.Size(67, 13);
            this.layoutControlItemStartPositionStringNumber.TextToControlDistance = 5;
            // 
            // layoutControlItemStartPositionX
            // 
            this.layoutControlItemStartPositionX.Control = this.textEditStartPositionX;
            resources.ApplyResources(this.layoutControlItemStartPositionX, "layoutControlItemStartPositionX");
            this.layoutControlItemStartPositionX.Location = new System.Drawing.Point(152, 26);
            this.layoutControlItemStartPositionX.MaxSize = new System.Drawing.Size(132, 26);
            this.layoutControlItemStartPositionX.MinSize = new System.Drawing.Size(52, 26);
            this.layoutControlItemStartPositionX.Name = "layoutControlItemStartPositionX";
            this.layoutControlItemStartPositionX.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemStartPositionX.Size = new System.Drawing.Size(274, 26);
            this.layoutControlItemStartPositionX.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStartPositionX.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItemStartPositionX.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemStartPositionX.TextSize = new System.Drawing.Size(6, 13);
            this.layoutControlItemStartPositionX.TextToControlDistance = 5;
            // 
            // layoutControlItemStartPositionStringFile
            // 
            this.layoutControlItemStartPositionStringFile.Control = this.buttonEditStartPositionStringFile;
            resources.ApplyResources(this.layoutControlItemStartPositionStringFile, "layoutControlItemStartPositionStringFile");
            this.layoutControlItemStartPositionStringFile.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItemStartPositionStringFile.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItemStartPositionStringFile.MinSize = new System.Drawing.Size(163, 26);
            this.layoutControlItemStartPositionStringFile.Name = "layoutControlItemStartPositionStringFile";
            this.layoutControlItemStartPositionStringFile.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemStartPositionStringFile.Size = new System.Drawing.Size(426, 26);
            this.layoutControlItemStartPositionStringFile.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStartPositionStringFile.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.layoutControlItemStartPositionStringFile.TextSize = new System.Drawing.Size(67, 13);
            this.layoutControlItemStartPositionStringFile.TextToControlDistance = 5;
            // 
            // layoutControlItemStartPositionCSVFile
            // 
            this.layoutControlItemStartPositionCSVFile.Control = this.buttonEditStartPositionCSVFile;
            resources.ApplyResources(this.layoutControlItemStartPositionCSVFile, "layoutControlItemStartPositionCSVFile");
            this.layoutControlItemStartPositionCSVFile.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItemStartPositionCSVFile.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItemStartPositionCSVFile.MinSize = new System.Drawing.Size(163, 26);
            this.layoutControlItemStartPositionCSVFile.Name = "layoutControlItemStartPositionCSVFile";
            this.layoutControlItemStartPositionCSVFile.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemStartPositionCSVFile.Size = new System.Drawing.Size(426, 26);
            this.layoutControlItemStartPositionCSVFile.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStartPositionCSVFile.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.layoutControlItemStartPositionCSVFile.TextSize = new System.Drawing.Size(67, 13);
            this.layoutControlItemStartPositionCSVFile.TextToControlDistance = 5;
            // 
            // layoutControlItemStartPositionY
            // 
            this.layoutControlItemStartPositionY.Control = this.textEditStartPositionY;
            resources.ApplyResources(this.layoutControlItemStartPositionY, "layoutControlItemStartPositionY");
            this.layoutControlItemStartPositionY.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemStartPositionY.MaxSize = new System.Drawing.Size(152, 26);
            this.layoutControlItemStartPositionY.MinSize = new System.Drawing.Size(72, 26);
            this.layoutControlItemStartPositionY.Name = "layoutControlItemStartPositionY";
            this.layoutControlItemStartPositionY.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemStartPositionY.Size = new System.Drawing.Size(152, 26);
            this.layoutControlItemStartPositionY.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStartPositionY.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.layoutControlItemStartPositionY.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemStartPositionY.TextSize = new System.Drawing.Size(6, 13);
            this.layoutControlItemStartPositionY.TextToControlDistance = 5;
            // 
            // layoutControlItemStringPosition
            // 
            this.layoutControlItemStringPosition.Control = this.imageComboBoxEditStringPosition;
            resources.ApplyResources(this.layoutControlItemStringPosition, "layoutControlItemStringPosition");
            this.layoutControlItemStringPosition.Location = new System.Drawing.Point(0, 428);
            this.layoutControlItemStringPosition.MaxSize = new System.Drawing.Size(244, 26);
            this.layoutControlItemStringPosition.MinSize = new System.Drawing.Size(114, 26);
            this.layoutControlItemStringPosition.Name = "layoutControlItemStringPosition";
            this.layoutControlItemStringPosition.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemStringPosition.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemStringPosition.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStringPosition.Spacing = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
            this.layoutControlItemStringPosition.TextSize = new System.Drawing.Size(68, 13);
            this.layoutControlItemStringPosition.TextToControlDistance = 5;
            // 
            // layoutControlGroupPartialPercentages
            // 
            resources.ApplyResources(this.layoutControlGroupPartialPercentages, "layoutControlGroupPartialPercentages");
            this.layoutControlGroupPartialPercentages.ExpandButtonVisible = true;
            this.layoutControlGroupPartialPercentages.ExpandOnDoubleClick = true;
            this.layoutControlGroupPartialPercentages.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItemPartialAttr,
            this.layoutControlItemPartialPrec});
            this.layoutControlGroupPartialPercentages.Location = new System.Drawing.Point(0, 956);
            this.layoutControlGroupPartialPercentages.Name = "layoutControlGroupPartialPercentages";
            this.layoutControlGroupPartialPercentages.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroupPartialPercentages.Size = new System.Drawing.Size(442, 105);
            this.layoutControlGroupPartialPercentages.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditUsePartialPercentages;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.MaxSize = new System.Drawing.Size(0, 25);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(56, 25);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem10.Size = new System.Drawing.Size(432, 25);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItemPartialAttr
            // 
            this.layoutControlItemPartialAttr.Control = this.lookUpEditPartialConstraint;
            resources.ApplyResources(this.layoutControlItemPartialAttr, "layoutControlItemPartialAttr");
            this.layoutControlItemPartialAttr.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItemPartialAttr.MaxSize = new System.Drawing.Size(236, 26);
            this.layoutControlItemPartialAttr.MinSize = new System.Drawing.Size(76, 26);
            this.layoutControlItemPartialAttr.Name = "layoutControlItemPartialAttr";
            this.layoutControlItemPartialAttr.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemPartialAttr.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPartialAttr.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemPartialAttr.TextSize = new System.Drawing.Size(45, 13);
            this.layoutControlItemPartialAttr.TextToControlDistance = 5;
            // 
            // layoutControlItemPartialPrec
            // 
            this.layoutControlItemPartialPrec.Control = this.spinEditPartialPrecision;
            resources.ApplyResources(this.layoutControlItemPartialPrec, "layoutControlItemPartialPrec");
            this.layoutControlItemPartialPrec.Location = new System.Drawing.Point(0, 51);
            this.layoutControlItemPartialPrec.MaxSize = new System.Drawing.Size(126, 26);
            this.layoutControlItemPartialPrec.MinSize = new System.Drawing.Size(76, 26);
            this.layoutControlItemPartialPrec.Name = "layoutControlItemPartialPrec";
            this.layoutControlItemPartialPrec.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItemPartialPrec.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPartialPrec.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemPartialPrec.TextSize = new System.Drawing.Size(45, 13);
            this.layoutControlItemPartialPrec.TextToControlDistance = 5;
            // ************
            // other items
            // ************
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 1139);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(442, 66);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // layoutControlGroup3DCanvas
            // 
            resources.ApplyResources(this.layoutControlGroup3DCanvas, "layoutControlGroup3DCanvas");
            this.layoutControlGroup3DCanvas.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlDTMFilePath,
            this.layoutControlDTMObject});
            this.layoutControlGroup3DCanvas.Location = new System.Drawing.Point(0, 179);
            this.layoutControlGroup3DCanvas.Name = "layoutControlGroup3DCanvas";
            this.layoutControlGroup3DCanvas.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3DCanvas.Size = new System.Drawing.Size(442, 56);
            // 
            // layoutControlDTMFilePath
            // 
            this.layoutControlDTMFilePath.Control = this.buttonEditDTMFilePath;
            resources.ApplyResources(this.layoutControlDTMFilePath, "layoutControlDTMFilePath");
            this.layoutControlDTMFilePath.Location = new System.Drawing.Point(0, 0);
            this.layoutControlDTMFilePath.Name = "layoutControlDTMFilePath";
            this.layoutControlDTMFilePath.Size = new System.Drawing.Size(327, 30);
            this.layoutControlDTMFilePath.TextSize = new System.Drawing.Size(38, 13);
            this.layoutControlDTMFilePath.TextToControlDistance = 5;
            // 
            // layoutControlDTMObject
            // 
            this.layoutControlDTMObject.Control = this.textEditDTMObject;
            resources.ApplyResources(this.layoutControlDTMObject, "layoutControlDTMObject");
            this.layoutControlDTMObject.Location = new System.Drawing.Point(327, 0);
            this.layoutControlDTMObject.Name = "layoutControlDTMObject";
            this.layoutControlDTMObject.Size = new System.Drawing.Size(107, 30);
            this.layoutControlDTMObject.TextSize = new System.Drawing.Size(38, 13);
            this.layoutControlDTMObject.TextToControlDistance = 5;
            // 
            // layoutGroupDelays
            // 
            resources.ApplyResources(this.layoutGroupDelays, "layoutGroupDelays");
            this.layoutGroupDelays.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemDelayBefore,
            this.itemDelayAfter,
            this.itemDelayBeforeUnits,
            this.itemDelayAfterUnits});
            this.layoutGroupDelays.Location = new System.Drawing.Point(0, 1061);
            this.layoutGroupDelays.Name = "layoutGroupDelays";
            this.layoutGroupDelays.OptionsItemText.TextToControlDistance = 5;
            this.layoutGroupDelays.Size = new System.Drawing.Size(442, 78);

            // 
            // itemDelayBefore
            // 
            this.itemDelayBefore.Control = this.editDelayBefore;
            resources.ApplyResources(this.itemDelayBefore, "itemDelayBefore");
            this.itemDelayBefore.Location = new System.Drawing.Point(0, 0);
            this.itemDelayBefore.MaxSize = new System.Drawing.Size(141, 26);
            this.itemDelayBefore.MinSize = new System.Drawing.Size(141, 26);
            this.itemDelayBefore.Name = "itemDelayBefore";
            this.itemDelayBefore.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.itemDelayBefore.Size = new System.Drawing.Size(141, 26);
            this.itemDelayBefore.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemDelayBefore.TextSize = new System.Drawing.Size(70, 13);
            this.itemDelayBefore.TextToControlDistance = 5;
            // 
            // itemDelayAfter
            // 
            this.itemDelayAfter.Control = this.editDelayAfter;
            resources.ApplyResources(this.itemDelayAfter, "itemDelayAfter");
            this.itemDelayAfter.Location = new System.Drawing.Point(0, 26);
            this.itemDelayAfter.MaxSize = new System.Drawing.Size(141, 26);
            this.itemDelayAfter.MinSize = new System.Drawing.Size(141, 26);
            this.itemDelayAfter.Name = "itemDelayAfter";
            this.itemDelayAfter.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.itemDelayAfter.Size = new System.Drawing.Size(141, 26);
            this.itemDelayAfter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemDelayAfter.TextSize = new System.Drawing.Size(70, 13);
            this.itemDelayAfter.TextToControlDistance = 5;
            // 
            // itemDelayBeforeUnits
            // 
            this.itemDelayBeforeUnits.AllowHotTrack = false;
            resources.ApplyResources(this.itemDelayBeforeUnits, "itemDelayBeforeUnits");
            this.itemDelayBeforeUnits.Location = new System.Drawing.Point(141, 0);
            this.itemDelayBeforeUnits.MaxSize = new System.Drawing.Size(0, 26);
            this.itemDelayBeforeUnits.MinSize = new System.Drawing.Size(10, 26);
            this.itemDelayBeforeUnits.Name = "itemDelayBeforeUnits";
            this.itemDelayBeforeUnits.Size = new System.Drawing.Size(293, 26);
            this.itemDelayBeforeUnits.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemDelayBeforeUnits.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemDelayBeforeUnits.TextSize = new System.Drawing.Size(0, 0);
            this.itemDelayBeforeUnits.TextVisible = true;
            // 
            // itemDelayAfterUnits
            // 
            this.itemDelayAfterUnits.AllowHotTrack = false;
            resources.ApplyResources(this.itemDelayAfterUnits, "itemDelayAfterUnits");
            this.itemDelayAfterUnits.Location = new System.Drawing.Point(141, 26);
            this.itemDelayAfterUnits.MaxSize = new System.Drawing.Size(0, 26);
            this.itemDelayAfterUnits.MinSize = new System.Drawing.Size(10, 26);
            this.itemDelayAfterUnits.Name = "itemDelayAfterUnits";
            this.itemDelayAfterUnits.Size = new System.Drawing.Size(293, 26);
            this.itemDelayAfterUnits.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemDelayAfterUnits.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemDelayAfterUnits.TextSize = new System.Drawing.Size(0, 0);
            this.itemDelayAfterUnits.TextVisible = true;
            // 
            // geologicalModelSourceBindingSource
            // 
            this.geologicalModelSourceBindingSource.DataSource = typeof(MineSched.Model.GeologicalModelSource);
            // 
            // collectionBindingSource
            //          
            this.collectionBindingSource.DataSource = typeof(MineSched.Model.MiningLocationsCollection);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.buttonEditStringFile;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlItem7.Size = new System.Drawing.Size(410, 26);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(59, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // LocationEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl3);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LocationEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelRepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDTMObject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDTMFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSolidsGroupRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPolygonsGroupRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditStartPositionCSVFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditStartPositionStringFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartPositionY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWholeGroupRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartPositionX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStartPositionStringNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStartPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSolidsFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWholeStringFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDirectionDField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditStringFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditBenchHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLastBenchElev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFirstBenchElev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditBenchesPosition.Properties)).EndInit();
            this.constraintPanel.ResumeLayout(false);
            this.constraintPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.constraintGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.constraintGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemConstraintButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSolidsStringFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditBlockSizeY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditStringPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDirectionAzimuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditBlockSizeX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDelayBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditBlockSizeZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDelayAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPartialPrecision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPartialConstraint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePartialPercentages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolidateBlocksCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupConstraints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMining)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBenches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPolygons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSolids)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBlockSizeZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConsolidateBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAzimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDirectionDField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWhole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWholeGroupRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConsolidatedBenchStringFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionStringNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionStringFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionCSVFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartPositionY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStringPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPartialPercentages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartialAttr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPartialPrec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3DCanvas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDTMFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDTMObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupDelays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayBefore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayBeforeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDelayAfterUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geologicalModelSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditModifier1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
