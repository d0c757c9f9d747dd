namespace MineSched.UI.Production.DataSetup
{
    partial class GridModelSourceEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridModelSourceEditor));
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
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.sgConstantButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.gridModelSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.radioGroupSGMethod = new DevExpress.XtraEditors.RadioGroup();
            this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.baseWeatheringGridNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.sgGridSuffixTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.nameTextEdit = new MineSched.UI.DX.Editors.NameEdit();
            this.qualityGridFolderButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.gridModelReferenceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.seamGridFolderButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.seamSequenceFileButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSGGridSuffix = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSGMethod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSGConstant = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.attributesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sgConstantButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridModelSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSGMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseWeatheringGridNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sgGridSuffixTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualityGridFolderButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridModelReferenceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seamGridFolderButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seamSequenceFileButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGGridSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGConstant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.sgConstantButtonEdit);
            this.layoutControl1.Controls.Add(this.radioGroupSGMethod);
            this.layoutControl1.Controls.Add(this.pictureEdit);
            this.layoutControl1.Controls.Add(this.baseWeatheringGridNameTextEdit);
            this.layoutControl1.Controls.Add(this.sgGridSuffixTextEdit);
            this.layoutControl1.Controls.Add(this.nameTextEdit);
            this.layoutControl1.Controls.Add(this.qualityGridFolderButtonEdit);
            this.layoutControl1.Controls.Add(this.seamGridFolderButtonEdit);
            this.layoutControl1.Controls.Add(this.seamSequenceFileButtonEdit);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // sgConstantButtonEdit
            // 
            this.sgConstantButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelSourceBindingSource, "Density", true));
            resources.ApplyResources(this.sgConstantButtonEdit, "sgConstantButtonEdit");
            this.sgConstantButtonEdit.MaximumSize = new System.Drawing.Size(90, 20);
            this.sgConstantButtonEdit.MinimumSize = new System.Drawing.Size(90, 20);
            this.sgConstantButtonEdit.Name = "sgConstantButtonEdit";
            this.sgConstantButtonEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.sgConstantButtonEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sgConstantButtonEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sgConstantButtonEdit.Properties.Mask.EditMask = resources.GetString("sgConstantButtonEdit.Properties.Mask.EditMask");
            this.sgConstantButtonEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("sgConstantButtonEdit.Properties.Mask.MaskType")));
            this.sgConstantButtonEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("sgConstantButtonEdit.Properties.Mask.ShowPlaceHolders")));
            this.sgConstantButtonEdit.Validating += new System.ComponentModel.CancelEventHandler(this.sgConstantButtonEdit_Validating);
            // 
            // gridModelSourceBindingSource
            // 
            this.gridModelSourceBindingSource.DataSource = typeof(MineSched.Model.GridModelSource);
            // 
            // radioGroupSGMethod
            // 
            this.radioGroupSGMethod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelSourceBindingSource, "DensityType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.radioGroupSGMethod, "radioGroupSGMethod");
            this.radioGroupSGMethod.MaximumSize = new System.Drawing.Size(210, 75);
            this.radioGroupSGMethod.MinimumSize = new System.Drawing.Size(210, 75);
            this.radioGroupSGMethod.Name = "radioGroupSGMethod";
            this.radioGroupSGMethod.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSGMethod.Properties.Items"), resources.GetString("radioGroupSGMethod.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSGMethod.Properties.Items2"), resources.GetString("radioGroupSGMethod.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSGMethod.Properties.Items4"), resources.GetString("radioGroupSGMethod.Properties.Items5"))});
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.LeftIndent = 6;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.radioGroupSGMethod.SuperTip = superToolTip1;
            this.radioGroupSGMethod.EditValueChanged += new System.EventHandler(this.radioGroupSGMethod_EditValueChanged);
            // 
            // pictureEdit
            // 
            this.pictureEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelSourceBindingSource, "Image", true));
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
            this.pictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // baseWeatheringGridNameTextEdit
            // 
            this.baseWeatheringGridNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelSourceBindingSource, "BaseWeatheringGridName", true));
            resources.ApplyResources(this.baseWeatheringGridNameTextEdit, "baseWeatheringGridNameTextEdit");
            this.baseWeatheringGridNameTextEdit.MaximumSize = new System.Drawing.Size(220, 20);
            this.baseWeatheringGridNameTextEdit.Name = "baseWeatheringGridNameTextEdit";
            this.baseWeatheringGridNameTextEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
            toolTipItem2.LeftIndent = 6;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.baseWeatheringGridNameTextEdit.SuperTip = superToolTip2;
            // 
            // sgGridSuffixTextEdit
            // 
            this.sgGridSuffixTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelSourceBindingSource, "DensityGridSuffix", true));
            resources.ApplyResources(this.sgGridSuffixTextEdit, "sgGridSuffixTextEdit");
            this.sgGridSuffixTextEdit.MaximumSize = new System.Drawing.Size(220, 20);
            this.sgGridSuffixTextEdit.MinimumSize = new System.Drawing.Size(220, 20);
            this.sgGridSuffixTextEdit.Name = "sgGridSuffixTextEdit";
            this.sgGridSuffixTextEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem3, "toolTipTitleItem3");
            toolTipItem3.LeftIndent = 6;
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.sgGridSuffixTextEdit.SuperTip = superToolTip3;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelSourceBindingSource, "Name", true));
            resources.ApplyResources(this.nameTextEdit, "nameTextEdit");
            this.nameTextEdit.MaximumSize = new System.Drawing.Size(220, 20);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem4, "toolTipTitleItem4");
            toolTipItem4.LeftIndent = 6;
            resources.ApplyResources(toolTipItem4, "toolTipItem4");
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.nameTextEdit.SuperTip = superToolTip4;
            // 
            // qualityGridFolderButtonEdit
            // 
            this.qualityGridFolderButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelReferenceBindingSource, "QualityGridFolder", true));
            resources.ApplyResources(this.qualityGridFolderButtonEdit, "qualityGridFolderButtonEdit");
            this.qualityGridFolderButtonEdit.Name = "qualityGridFolderButtonEdit";
            this.qualityGridFolderButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.qualityGridFolderButtonEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem5, "toolTipTitleItem5");
            toolTipItem5.LeftIndent = 6;
            resources.ApplyResources(toolTipItem5, "toolTipItem5");
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.qualityGridFolderButtonEdit.SuperTip = superToolTip5;
            this.qualityGridFolderButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.qualityGridFolderButtonEdit_ButtonClick);
            // 
            // gridModelReferenceBindingSource
            // 
            this.gridModelReferenceBindingSource.DataSource = typeof(MineSched.Model.GeoData.GridModelReference);
            // 
            // seamGridFolderButtonEdit
            // 
            this.seamGridFolderButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelReferenceBindingSource, "SeamGridFolder", true));
            resources.ApplyResources(this.seamGridFolderButtonEdit, "seamGridFolderButtonEdit");
            this.seamGridFolderButtonEdit.Name = "seamGridFolderButtonEdit";
            this.seamGridFolderButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seamGridFolderButtonEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem6, "toolTipTitleItem6");
            toolTipItem6.LeftIndent = 6;
            resources.ApplyResources(toolTipItem6, "toolTipItem6");
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.seamGridFolderButtonEdit.SuperTip = superToolTip6;
            this.seamGridFolderButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.seamGridFolderButtonEdit_ButtonClick);
            this.seamGridFolderButtonEdit.EditValueChanged += new System.EventHandler(this.seamGridFolderButtonEdit_EditValueChanged);
            // 
            // seamSequenceFileButtonEdit
            // 
            this.seamSequenceFileButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gridModelReferenceBindingSource, "SeamSequenceFile", true));
            resources.ApplyResources(this.seamSequenceFileButtonEdit, "seamSequenceFileButtonEdit");
            this.seamSequenceFileButtonEdit.Name = "seamSequenceFileButtonEdit";
            this.seamSequenceFileButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seamSequenceFileButtonEdit.Properties.ValidateOnEnterKey = true;
            resources.ApplyResources(toolTipTitleItem7, "toolTipTitleItem7");
            toolTipItem7.LeftIndent = 6;
            resources.ApplyResources(toolTipItem7, "toolTipItem7");
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.seamSequenceFileButtonEdit.SuperTip = superToolTip7;
            this.seamSequenceFileButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.seamSequenceFileButtonEdit_ButtonClick);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem11,
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlGroup2,
            this.emptySpaceItem3,
            this.simpleSeparator1,
            this.emptySpaceItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(455, 425);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.seamSequenceFileButtonEdit;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 111);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(196, 31);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(455, 31);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.seamGridFolderButtonEdit;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 142);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(196, 31);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(455, 31);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.qualityGridFolderButtonEdit;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 173);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(196, 31);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(455, 31);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.baseWeatheringGridNameTextEdit;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 204);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(366, 31);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(455, 31);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEdit;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(74, 74);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.nameTextEdit;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 31);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(366, 31);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(455, 31);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSGGridSuffix,
            this.layoutControlItemSGMethod,
            this.layoutControlItemSGConstant});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 235);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(455, 178);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 0);
            // 
            // layoutControlItemSGGridSuffix
            // 
            this.layoutControlItemSGGridSuffix.Control = this.sgGridSuffixTextEdit;
            resources.ApplyResources(this.layoutControlItemSGGridSuffix, "layoutControlItemSGGridSuffix");
            this.layoutControlItemSGGridSuffix.Location = new System.Drawing.Point(0, 116);
            this.layoutControlItemSGGridSuffix.MaxSize = new System.Drawing.Size(366, 31);
            this.layoutControlItemSGGridSuffix.MinSize = new System.Drawing.Size(366, 31);
            this.layoutControlItemSGGridSuffix.Name = "layoutControlItemSGGridSuffix";
            this.layoutControlItemSGGridSuffix.Size = new System.Drawing.Size(451, 31);
            this.layoutControlItemSGGridSuffix.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemSGGridSuffix.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItemSGGridSuffix.TextToControlDistance = 5;
            // 
            // layoutControlItemSGMethod
            // 
            this.layoutControlItemSGMethod.Control = this.radioGroupSGMethod;
            resources.ApplyResources(this.layoutControlItemSGMethod, "layoutControlItemSGMethod");
            this.layoutControlItemSGMethod.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSGMethod.Name = "layoutControlItemSGMethod";
            this.layoutControlItemSGMethod.Size = new System.Drawing.Size(451, 85);
            this.layoutControlItemSGMethod.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItemSGMethod.TextToControlDistance = 5;
            // 
            // layoutControlItemSGConstant
            // 
            this.layoutControlItemSGConstant.Control = this.sgConstantButtonEdit;
            resources.ApplyResources(this.layoutControlItemSGConstant, "layoutControlItemSGConstant");
            this.layoutControlItemSGConstant.Location = new System.Drawing.Point(0, 85);
            this.layoutControlItemSGConstant.MaxSize = new System.Drawing.Size(236, 31);
            this.layoutControlItemSGConstant.MinSize = new System.Drawing.Size(236, 31);
            this.layoutControlItemSGConstant.Name = "layoutControlItemSGConstant";
            this.layoutControlItemSGConstant.Size = new System.Drawing.Size(451, 31);
            this.layoutControlItemSGConstant.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemSGConstant.TextSize = new System.Drawing.Size(130, 13);
            this.layoutControlItemSGConstant.TextToControlDistance = 5;
            // 
            // emptySpaceItem3
            // 
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 413);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(455, 12);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleSeparator1
            // 
            resources.ApplyResources(this.simpleSeparator1, "simpleSeparator1");
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 74);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(455, 6);
            // 
            // emptySpaceItem6
            // 
            resources.ApplyResources(this.emptySpaceItem6, "emptySpaceItem6");
            this.emptySpaceItem6.Location = new System.Drawing.Point(74, 0);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(381, 74);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // attributesBindingSource
            // 
            this.attributesBindingSource.DataSource = typeof(MineSched.Model.GeoData.GeologicalModelAttribute);
            // 
            // GridModelSourceEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "GridModelSourceEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sgConstantButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridModelSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSGMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseWeatheringGridNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sgGridSuffixTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualityGridFolderButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridModelReferenceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seamGridFolderButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seamSequenceFileButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGGridSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSGConstant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource gridModelSourceBindingSource;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
        private System.Windows.Forms.BindingSource attributesBindingSource;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private MineSched.UI.DX.Editors.NameEdit nameTextEdit;
        private DevExpress.XtraEditors.ButtonEdit qualityGridFolderButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit seamGridFolderButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit seamSequenceFileButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit sgGridSuffixTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSGGridSuffix;
        private System.Windows.Forms.BindingSource gridModelReferenceBindingSource;
        private DevExpress.XtraEditors.TextEdit baseWeatheringGridNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.PictureEdit pictureEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.RadioGroup radioGroupSGMethod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSGMethod;
        private DevExpress.XtraEditors.ButtonEdit sgConstantButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSGConstant;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
    }
}
