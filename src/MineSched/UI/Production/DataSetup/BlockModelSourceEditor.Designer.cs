using System;
using System.Resources;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.Properties;
using Localizer = MineSched.Util.Localization.Localizer;

namespace MineSched.UI.Production.DataSetup {
    partial class BlockModelSourceEditor {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource blockModelSourceBindingSource;
        private DevExpress.XtraEditors.ButtonEdit filenameButtonEdit;
        private NameEdit nameTextEdit;
        private System.Windows.Forms.BindingSource attributesBindingSource;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private AttributeLookupEdit materialAttributeNameGridLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private AttributeLookupEdit sgAttributeNameGridLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSGAttribute;
        private AttributeLookupEdit volumeAdjustmentAttributeNameGridLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DXValidationProvider validationProvider;
        private DevExpress.XtraEditors.PictureEdit pictureEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private LayoutControlGroup layoutControlGroup2;
        private RadioGroup radioGroupSGMethod;
        private LayoutControlItem layoutControlItem5;
        private ButtonEdit sgConstantButtonEdit;
        private LayoutControlItem layoutControlItemSGConstant;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private SimpleButton butInitMaterialClasses;
        private LayoutControlItem layoutControlItem6;
        private MineSchedLayoutControl layoutControl1;
        private EmptySpaceItem emptySpaceItem1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockModelSourceEditor));
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            this.filenameButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.blockModelSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.butInitMaterialClasses = new DevExpress.XtraEditors.SimpleButton();
            this.sgConstantButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.radioGroupSGMethod = new DevExpress.XtraEditors.RadioGroup();
            this.volumeAdjustmentAttributeNameGridLookUpEdit = new MineSched.UI.DX.Editors.AttributeLookupEdit();
            this.sgAttributeNameGridLookUpEdit = new MineSched.UI.DX.Editors.AttributeLookupEdit();
            this.materialAttributeNameGridLookUpEdit = new MineSched.UI.DX.Editors.AttributeLookupEdit();
            this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.nameTextEdit = new MineSched.UI.DX.Editors.NameEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSGAttribute = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSGConstant = new DevExpress.XtraLayout.LayoutControlItem();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.attributesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filenameButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockModelSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sgConstantButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSGMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sgAttributeNameGridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialAttributeNameGridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGConstant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // filenameButtonEdit
            // 
            this.filenameButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "Model.File", true));
            resources.ApplyResources(this.filenameButtonEdit, "filenameButtonEdit");
            this.filenameButtonEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.filenameButtonEdit.Name = "filenameButtonEdit";
            this.filenameButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.filenameButtonEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem9, "toolTipTitleItem1");
            toolTipItem5.LeftIndent = 6;
            resources.ApplyResources(toolTipItem5, "toolTipItem1");
            superToolTip3.Items.Add(toolTipTitleItem9);
            superToolTip3.Items.Add(toolTipItem5);
            this.filenameButtonEdit.SuperTip = superToolTip3;
            this.filenameButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.filenameButtonEdit_ButtonClick);
            // 
            // blockModelSourceBindingSource
            // 
            this.blockModelSourceBindingSource.DataSource = typeof(MineSched.Model.BlockModelSource);
            this.blockModelSourceBindingSource.CurrentItemChanged += new System.EventHandler(this.blockModelSourceBindingSource_CurrentItemChanged);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.butInitMaterialClasses);
            this.layoutControl1.Controls.Add(this.sgConstantButtonEdit);
            this.layoutControl1.Controls.Add(this.radioGroupSGMethod);
            this.layoutControl1.Controls.Add(this.volumeAdjustmentAttributeNameGridLookUpEdit);
            this.layoutControl1.Controls.Add(this.sgAttributeNameGridLookUpEdit);
            this.layoutControl1.Controls.Add(this.materialAttributeNameGridLookUpEdit);
            this.layoutControl1.Controls.Add(this.pictureEdit);
            this.layoutControl1.Controls.Add(this.nameTextEdit);
            this.layoutControl1.Controls.Add(this.filenameButtonEdit);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // butInitMaterialClasses
            // 
            this.butInitMaterialClasses.Image = global::MineSched.UI.Properties.Resources.properties_16;
            resources.ApplyResources(this.butInitMaterialClasses, "butInitMaterialClasses");
            this.butInitMaterialClasses.MaximumSize = new System.Drawing.Size(120, 24);
            this.butInitMaterialClasses.MinimumSize = new System.Drawing.Size(120, 24);
            this.butInitMaterialClasses.Name = "butInitMaterialClasses";
            resources.ApplyResources(toolTipTitleItem10, "toolTipTitleItem2");
            superToolTip4.Items.Add(toolTipTitleItem10);
            this.butInitMaterialClasses.SuperTip = superToolTip4;
            this.butInitMaterialClasses.Click += new System.EventHandler(this.butInitMaterialClasses_Click);
            // 
            // sgConstantButtonEdit
            // 
            this.sgConstantButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "Density", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.sgConstantButtonEdit, "sgConstantButtonEdit");
            this.sgConstantButtonEdit.MaximumSize = new System.Drawing.Size(90, 20);
            this.sgConstantButtonEdit.MinimumSize = new System.Drawing.Size(90, 0);
            this.sgConstantButtonEdit.Name = "sgConstantButtonEdit";
            this.sgConstantButtonEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.sgConstantButtonEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sgConstantButtonEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sgConstantButtonEdit.Properties.Mask.EditMask = resources.GetString("sgConstantButtonEdit.Properties.Mask.EditMask");
            this.sgConstantButtonEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("sgConstantButtonEdit.Properties.Mask.MaskType")));
            this.sgConstantButtonEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("sgConstantButtonEdit.Properties.Mask.ShowPlaceHolders")));
            this.sgConstantButtonEdit.Validating += new System.ComponentModel.CancelEventHandler(this.sgConstantButtonEdit_Validating);
            // 
            // radioGroupSGMethod
            // 
            this.radioGroupSGMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "DensityType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.radioGroupSGMethod, "radioGroupSGMethod");
            this.radioGroupSGMethod.MaximumSize = new System.Drawing.Size(200, 24);
            this.radioGroupSGMethod.MinimumSize = new System.Drawing.Size(220, 25);
            this.radioGroupSGMethod.Name = "radioGroupSGMethod";
            this.radioGroupSGMethod.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSGMethod.Properties.Items"), resources.GetString("radioGroupSGMethod.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSGMethod.Properties.Items2"), resources.GetString("radioGroupSGMethod.Properties.Items3"))});
            resources.ApplyResources(toolTipTitleItem11, "toolTipTitleItem3");
            toolTipItem6.LeftIndent = 6;
            resources.ApplyResources(toolTipItem6, "toolTipItem2");
            superToolTip5.Items.Add(toolTipTitleItem11);
            superToolTip5.Items.Add(toolTipItem6);
            this.radioGroupSGMethod.SuperTip = superToolTip5;
            this.radioGroupSGMethod.EditValueChanged += new System.EventHandler(this.radioGroupSGMethod_EditValueChanged);
            // 
            // volumeAdjustmentAttributeNameGridLookUpEdit
            // 
            this.volumeAdjustmentAttributeNameGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "VolumeAdjustmentAttribute", true));
            resources.ApplyResources(this.volumeAdjustmentAttributeNameGridLookUpEdit, "volumeAdjustmentAttributeNameGridLookUpEdit");
            this.volumeAdjustmentAttributeNameGridLookUpEdit.MaximumSize = new System.Drawing.Size(220, 20);
            this.volumeAdjustmentAttributeNameGridLookUpEdit.MinimumSize = new System.Drawing.Size(220, 20);
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Name = "volumeAdjustmentAttributeNameGridLookUpEdit";
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("volumeAdjustmentAttributeNameGridLookUpEdit.Properties.Buttons"))))});
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.DataSource = null;
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.PopupSizeable = false;
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.ShowPopupCloseButton = false;
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.ValidateOnEnterKey = true;
            this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties.UpdateDataSource += new UpdateDataSourceEventHandler(this.attributeLookupEdit1_Properties_UpdateDataSource);
            // 
            // sgAttributeNameGridLookUpEdit
            // 
            this.sgAttributeNameGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "DensityAttribute", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.sgAttributeNameGridLookUpEdit, "sgAttributeNameGridLookUpEdit");
            this.sgAttributeNameGridLookUpEdit.MaximumSize = new System.Drawing.Size(220, 20);
            this.sgAttributeNameGridLookUpEdit.MinimumSize = new System.Drawing.Size(220, 20);
            this.sgAttributeNameGridLookUpEdit.Name = "sgAttributeNameGridLookUpEdit";
            this.sgAttributeNameGridLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.sgAttributeNameGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("sgAttributeNameGridLookUpEdit.Properties.Buttons"))))});
            this.sgAttributeNameGridLookUpEdit.Properties.DataSource = null;
            this.sgAttributeNameGridLookUpEdit.Properties.PopupSizeable = false;
            this.sgAttributeNameGridLookUpEdit.Properties.ShowPopupCloseButton = false;
            this.sgAttributeNameGridLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.sgAttributeNameGridLookUpEdit.Properties.ValidateOnEnterKey = true;
            this.sgAttributeNameGridLookUpEdit.Properties.UpdateDataSource += new UpdateDataSourceEventHandler(this.attributeLookupEdit1_Properties_UpdateDataSource);
            resources.ApplyResources(toolTipTitleItem12, "toolTipTitleItem4");
            toolTipItem7.LeftIndent = 6;
            resources.ApplyResources(toolTipItem7, "toolTipItem3");
            superToolTip6.Items.Add(toolTipTitleItem12);
            superToolTip6.Items.Add(toolTipItem7);
            this.sgAttributeNameGridLookUpEdit.SuperTip = superToolTip6;
            // 
            // materialAttributeNameGridLookUpEdit
            // 
            this.materialAttributeNameGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "MaterialAttribute", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.materialAttributeNameGridLookUpEdit, "materialAttributeNameGridLookUpEdit");
            this.materialAttributeNameGridLookUpEdit.MaximumSize = new System.Drawing.Size(220, 20);
            this.materialAttributeNameGridLookUpEdit.MinimumSize = new System.Drawing.Size(220, 20);
            this.materialAttributeNameGridLookUpEdit.Name = "materialAttributeNameGridLookUpEdit";
            this.materialAttributeNameGridLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.materialAttributeNameGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("materialAttributeNameGridLookUpEdit.Properties.Buttons"))))});
            this.materialAttributeNameGridLookUpEdit.Properties.DataSource = null;
            this.materialAttributeNameGridLookUpEdit.Properties.PopupSizeable = false;
            this.materialAttributeNameGridLookUpEdit.Properties.ShowPopupCloseButton = false;
            this.materialAttributeNameGridLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.materialAttributeNameGridLookUpEdit.Properties.ValidateOnEnterKey = true;
            this.materialAttributeNameGridLookUpEdit.Properties.UpdateDataSource += new UpdateDataSourceEventHandler(this.attributeLookupEdit1_Properties_UpdateDataSource);
            resources.ApplyResources(toolTipTitleItem13, "toolTipTitleItem5");
            toolTipItem8.LeftIndent = 6;
            resources.ApplyResources(toolTipItem8, "toolTipItem4");
            superToolTip7.Items.Add(toolTipTitleItem13);
            superToolTip7.Items.Add(toolTipItem8);
            this.materialAttributeNameGridLookUpEdit.SuperTip = superToolTip7;
            // 
            // pictureEdit
            // 
            this.pictureEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "Image", true));
            resources.ApplyResources(this.pictureEdit, "pictureEdit");
            this.pictureEdit.MaximumSize = new System.Drawing.Size(64, 64);
            this.pictureEdit.MinimumSize = new System.Drawing.Size(64, 64);
            this.pictureEdit.Name = "pictureEdit";
            this.pictureEdit.Properties.AllowFocused = false;
            this.pictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit.Properties.ReadOnly = true;
            this.pictureEdit.Properties.ShowMenu = false;
            this.pictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.blockModelSourceBindingSource, "Name", true));
            resources.ApplyResources(this.nameTextEdit, "nameTextEdit");
            this.nameTextEdit.MaximumSize = new System.Drawing.Size(220, 20);
            this.nameTextEdit.MinimumSize = new System.Drawing.Size(220, 20);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem14, "toolTipTitleItem6");
            toolTipItem9.LeftIndent = 6;
            resources.ApplyResources(toolTipItem9, "toolTipItem5");
            superToolTip8.Items.Add(toolTipTitleItem14);
            superToolTip8.Items.Add(toolTipItem9);
            this.nameTextEdit.SuperTip = superToolTip8;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem8,
            this.layoutControlItem1,
            this.layoutControlItem4,
            this.simpleSeparator1,
            this.layoutControlItem6,
            this.emptySpaceItem1,
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(454, 480);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.nameTextEdit;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(372, 31);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(454, 31);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.filenameButtonEdit;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(202, 31);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(454, 31);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.materialAttributeNameGridLookUpEdit;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(372, 31);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(454, 31);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEdit;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 75);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(75, 75);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(454, 75);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.volumeAdjustmentAttributeNameGridLookUpEdit;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 209);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(372, 31);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(454, 31);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // simpleSeparator1
            // 
            resources.ApplyResources(this.simpleSeparator1, "simpleSeparator1");
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 75);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(454, 6);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.butInitMaterialClasses;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 174);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 35);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(272, 35);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(454, 35);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 362);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(454, 118);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSGAttribute,
            this.layoutControlItem5,
            this.layoutControlItemSGConstant});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 240);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(454, 122);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // layoutControlItemSGAttribute
            // 
            this.layoutControlItemSGAttribute.Control = this.sgAttributeNameGridLookUpEdit;
            resources.ApplyResources(this.layoutControlItemSGAttribute, "layoutControlItemSGAttribute");
            this.layoutControlItemSGAttribute.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItemSGAttribute.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItemSGAttribute.MinSize = new System.Drawing.Size(372, 31);
            this.layoutControlItemSGAttribute.Name = "layoutControlItemSGAttribute";
            this.layoutControlItemSGAttribute.Size = new System.Drawing.Size(450, 31);
            this.layoutControlItemSGAttribute.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemSGAttribute.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItemSGAttribute.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.radioGroupSGMethod;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 36);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(372, 36);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(450, 36);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItemSGConstant
            // 
            this.layoutControlItemSGConstant.Control = this.sgConstantButtonEdit;
            resources.ApplyResources(this.layoutControlItemSGConstant, "layoutControlItemSGConstant");
            this.layoutControlItemSGConstant.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItemSGConstant.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItemSGConstant.MinSize = new System.Drawing.Size(242, 32);
            this.layoutControlItemSGConstant.Name = "layoutControlItemSGConstant";
            this.layoutControlItemSGConstant.Size = new System.Drawing.Size(450, 32);
            this.layoutControlItemSGConstant.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemSGConstant.TextSize = new System.Drawing.Size(136, 13);
            this.layoutControlItemSGConstant.TextToControlDistance = 5;
            // 
            // attributesBindingSource
            // 
            this.attributesBindingSource.DataSource = typeof(MineSched.Model.GeoData.GeologicalModelAttribute);
            // 
            // BlockModelSourceEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "BlockModelSourceEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filenameButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockModelSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sgConstantButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSGMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeAdjustmentAttributeNameGridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sgAttributeNameGridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialAttributeNameGridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGConstant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
