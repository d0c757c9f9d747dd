namespace MineSched.UI.SetupSchedule.Activities {
    partial class ActivityEditor {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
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
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutControl = new MineSched.UI.DX.MineSchedLayoutControl();
            this.editMiningName = new MineSched.UI.DX.Editors.NameEdit();
            this.bindingSourceActivity = new System.Windows.Forms.BindingSource(this.components);
            this.editSplitByPercentageAmount = new DevExpress.XtraEditors.TextEdit();
            this.editSplitByPolygonAmount = new DevExpress.XtraEditors.TextEdit();
            this.editComments = new DevExpress.XtraEditors.MemoEdit();
            this.comboBoxEditSplitUnits = new DevExpress.XtraEditors.ComboBoxEdit();
            this.editSplitByQuantityAmount = new DevExpress.XtraEditors.TextEdit();
            this.checkEditSplitByQuantityPercent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSplitByQuantityValue = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSplitLocationsByPolygon = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSplitByPolygon = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAllowResourceReallocation = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAllowReducedRates = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEqualResourceDistribution = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSplitLocations = new DevExpress.XtraEditors.CheckEdit();
            this.editName = new MineSched.UI.DX.Editors.NameEdit();
            this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.layoutControlMainGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemName = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupSplits = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemSplitByPolygonAmount = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSplitByQuantityUnits = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSplitByQuantityAmount = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSplitByPercentage = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupSplitsDetail = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemSplitLocations = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSplitByPolygon = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSplitByQuantityValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSplitByQuantityPercent = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupComments = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemComments = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupResourceAllocation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemEqualResourceDistribution = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemAllowReducedRates = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemAllowResourceReallocation = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemMiningName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.pictureEditMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barItemEditColour = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColourEdit = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
            this.itemRandomiseColours = new DevExpress.XtraBars.BarButtonItem();
            this.itemLoadCustomImage = new DevExpress.XtraBars.BarButtonItem();
            this.itemResetToDefault = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.itemEditColourWrong = new DevExpress.XtraBars.BarEditItem();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editMiningName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitByPercentageAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitByPolygonAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSplitUnits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitByQuantityAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitByQuantityPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitByQuantityValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitLocationsByPolygon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitByPolygon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowResourceReallocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowReducedRates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEqualResourceDistribution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitLocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMainGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSplits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByPolygonAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSplitsDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByPolygon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupResourceAllocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemEqualResourceDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAllowReducedRates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAllowResourceReallocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemMiningName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColourEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.LookAndFeel.SkinName = "Office 2007 Blue";
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.editMiningName);
            this.layoutControl.Controls.Add(this.editSplitByPercentageAmount);
            this.layoutControl.Controls.Add(this.editSplitByPolygonAmount);
            this.layoutControl.Controls.Add(this.editComments);
            this.layoutControl.Controls.Add(this.comboBoxEditSplitUnits);
            this.layoutControl.Controls.Add(this.editSplitByQuantityAmount);
            this.layoutControl.Controls.Add(this.checkEditSplitByQuantityPercent);
            this.layoutControl.Controls.Add(this.checkEditSplitByQuantityValue);
            this.layoutControl.Controls.Add(this.checkEditSplitLocationsByPolygon);
            this.layoutControl.Controls.Add(this.checkEditSplitByPolygon);
            this.layoutControl.Controls.Add(this.checkEditAllowResourceReallocation);
            this.layoutControl.Controls.Add(this.checkEditAllowReducedRates);
            this.layoutControl.Controls.Add(this.checkEditEqualResourceDistribution);
            this.layoutControl.Controls.Add(this.checkEditSplitLocations);
            this.layoutControl.Controls.Add(this.editName);
            this.layoutControl.Controls.Add(this.pictureEdit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl.Root = this.layoutControlMainGroup;
            this.layoutControl.Size = new System.Drawing.Size(450, 600);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "mineSchedLayoutControl1";
            this.layoutControl.GroupExpandChanging += new DevExpress.XtraLayout.Utils.LayoutGroupCancelEventHandler(this.layoutControl_GroupExpandChanging);
            // 
            // editMiningName
            // 
            this.editMiningName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.editMiningName.Location = new System.Drawing.Point(113, 32);
            this.editMiningName.MaximumSize = new System.Drawing.Size(220, 20);
            this.editMiningName.Name = "editMiningName";
            this.editMiningName.Properties.ReadOnly = true;
            this.editMiningName.Properties.ValidateOnEnterKey = true;
            this.editMiningName.Size = new System.Drawing.Size(220, 20);
            toolTipTitleItem1.Text = "Activity Name";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "The name of the mining activity cannot be changed.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.editMiningName.SuperTip = superToolTip1;
            this.editMiningName.TabIndex = 6;
            // 
            // bindingSourceActivity
            // 
            this.bindingSourceActivity.DataSource = typeof(MineSched.Model.Activities.Activity);
            this.bindingSourceActivity.CurrentItemChanged += new System.EventHandler(this.bindingSourceActivity_CurrentItemChanged);
            // 
            // editSplitByPercentageAmount
            // 
            this.editSplitByPercentageAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "SplitByPercentageValue", true));
            this.editSplitByPercentageAmount.Location = new System.Drawing.Point(83, 252);
            this.editSplitByPercentageAmount.MaximumSize = new System.Drawing.Size(60, 20);
            this.editSplitByPercentageAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.editSplitByPercentageAmount.Name = "editSplitByPercentageAmount";
            this.editSplitByPercentageAmount.Properties.Mask.EditMask = "P";
            this.editSplitByPercentageAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editSplitByPercentageAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editSplitByPercentageAmount.Properties.MaxLength = 5;
            this.editSplitByPercentageAmount.Size = new System.Drawing.Size(60, 20);
            toolTipTitleItem2.Text = "Split Every";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Enter the quantity to be completed before the next activity can start.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.editSplitByPercentageAmount.SuperTip = superToolTip2;
            this.editSplitByPercentageAmount.TabIndex = 17;
            // 
            // editSplitByPolygonAmount
            // 
            this.editSplitByPolygonAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "SplitByObjectCount", true));
            this.editSplitByPolygonAmount.Location = new System.Drawing.Point(83, 202);
            this.editSplitByPolygonAmount.MaximumSize = new System.Drawing.Size(60, 20);
            this.editSplitByPolygonAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.editSplitByPolygonAmount.Name = "editSplitByPolygonAmount";
            this.editSplitByPolygonAmount.Properties.Mask.EditMask = "\\d*";
            this.editSplitByPolygonAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.editSplitByPolygonAmount.Size = new System.Drawing.Size(60, 20);
            toolTipTitleItem3.Text = "Split Every";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Enter the number of polygons/objects to be completed before the next activity can start.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.editSplitByPolygonAmount.SuperTip = superToolTip3;
            this.editSplitByPolygonAmount.TabIndex = 16;
            this.editSplitByPolygonAmount.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.editSplitByPolygonAmount_ParseEditValue);
            // 
            // editComments
            // 
            this.editComments.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "Comments", true));
            this.editComments.Location = new System.Drawing.Point(9, 412);
            this.editComments.Name = "editComments";
            this.editComments.Size = new System.Drawing.Size(432, 131);
            toolTipTitleItem4.Text = "Comments";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Enter any description of this activity here.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.editComments.SuperTip = superToolTip4;
            this.editComments.TabIndex = 15;
            // 
            // comboBoxEditSplitUnits
            // 
            this.comboBoxEditSplitUnits.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "SplitByQuantityUnits", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboBoxEditSplitUnits.Location = new System.Drawing.Point(192, 202);
            this.comboBoxEditSplitUnits.MaximumSize = new System.Drawing.Size(120, 20);
            this.comboBoxEditSplitUnits.MinimumSize = new System.Drawing.Size(120, 20);
            this.comboBoxEditSplitUnits.Name = "comboBoxEditSplitUnits";
            this.comboBoxEditSplitUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditSplitUnits.Size = new System.Drawing.Size(120, 20);
            toolTipTitleItem5.Text = "Unit";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Choose the unit for the quantity value or percentage to be completed before the next activity can start.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.comboBoxEditSplitUnits.SuperTip = superToolTip5;
            this.comboBoxEditSplitUnits.TabIndex = 14;
            this.comboBoxEditSplitUnits.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxEditSplitUnits_QueryPopUp);
            // 
            // editSplitByQuantityAmount
            // 
            this.editSplitByQuantityAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "SplitByQuantityValue", true));
            this.editSplitByQuantityAmount.Location = new System.Drawing.Point(83, 227);
            this.editSplitByQuantityAmount.MaximumSize = new System.Drawing.Size(60, 20);
            this.editSplitByQuantityAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.editSplitByQuantityAmount.Name = "editSplitByQuantityAmount";
            this.editSplitByQuantityAmount.Size = new System.Drawing.Size(60, 20);
            toolTipTitleItem6.Text = "Split Every";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Enter the quantity to be completed before the next activity can start.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.editSplitByQuantityAmount.SuperTip = superToolTip6;
            this.editSplitByQuantityAmount.TabIndex = 13;
            // 
            // checkEditSplitByQuantityPercent
            // 
            this.checkEditSplitByQuantityPercent.AutoSizeInLayoutControl = true;
            this.checkEditSplitByQuantityPercent.Location = new System.Drawing.Point(24, 177);
            this.checkEditSplitByQuantityPercent.Name = "checkEditSplitByQuantityPercent";
            this.checkEditSplitByQuantityPercent.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditSplitByQuantityPercent.Properties.Appearance.Options.UseFont = true;
            this.checkEditSplitByQuantityPercent.Properties.Caption = "Quantity %";
            this.checkEditSplitByQuantityPercent.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditSplitByQuantityPercent.Size = new System.Drawing.Size(81, 20);
            toolTipTitleItem7.Text = "Split Options\r\n";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Select how the location is to be split.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.checkEditSplitByQuantityPercent.SuperTip = superToolTip7;
            this.checkEditSplitByQuantityPercent.TabIndex = 12;
            this.checkEditSplitByQuantityPercent.CheckedChanged += new System.EventHandler(this.checkEditSplitByQuantityPercent_CheckedChanged);
            // 
            // checkEditSplitByQuantityValue
            // 
            this.checkEditSplitByQuantityValue.AutoSizeInLayoutControl = true;
            this.checkEditSplitByQuantityValue.Location = new System.Drawing.Point(24, 153);
            this.checkEditSplitByQuantityValue.Name = "checkEditSplitByQuantityValue";
            this.checkEditSplitByQuantityValue.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditSplitByQuantityValue.Properties.Appearance.Options.UseFont = true;
            this.checkEditSplitByQuantityValue.Properties.Caption = "Quantity value";
            this.checkEditSplitByQuantityValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditSplitByQuantityValue.Size = new System.Drawing.Size(99, 20);
            toolTipTitleItem8.Text = "Split Options\r\n";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Select how the location is to be split.\r\n";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.checkEditSplitByQuantityValue.SuperTip = superToolTip8;
            this.checkEditSplitByQuantityValue.TabIndex = 11;
            this.checkEditSplitByQuantityValue.CheckedChanged += new System.EventHandler(this.checkEditSplitByQuantityValue_CheckedChanged);
            // 
            // checkEditSplitLocationsByPolygon
            // 
            this.checkEditSplitLocationsByPolygon.AutoSizeInLayoutControl = true;
            this.checkEditSplitLocationsByPolygon.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "SplittingEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditSplitLocationsByPolygon.Location = new System.Drawing.Point(6, 81);
            this.checkEditSplitLocationsByPolygon.Name = "checkEditSplitLocationsByPolygon";
            this.checkEditSplitLocationsByPolygon.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditSplitLocationsByPolygon.Properties.Appearance.Options.UseFont = true;
            this.checkEditSplitLocationsByPolygon.Properties.Caption = "Split locations by polygon / object";
            this.checkEditSplitLocationsByPolygon.Size = new System.Drawing.Size(203, 20);
            toolTipTitleItem9.Text = "Split Locations by Polygon / Object";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Select to split the location by polygon/object and perform the activity for each portion of the location.\r\n";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.checkEditSplitLocationsByPolygon.SuperTip = superToolTip9;
            this.checkEditSplitLocationsByPolygon.TabIndex = 7;
            // 
            // checkEditSplitByPolygon
            // 
            this.checkEditSplitByPolygon.AutoSizeInLayoutControl = true;
            this.checkEditSplitByPolygon.Location = new System.Drawing.Point(24, 129);
            this.checkEditSplitByPolygon.Name = "checkEditSplitByPolygon";
            this.checkEditSplitByPolygon.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditSplitByPolygon.Properties.Appearance.Options.UseFont = true;
            this.checkEditSplitByPolygon.Properties.Caption = "Polygon / object";
            this.checkEditSplitByPolygon.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditSplitByPolygon.Size = new System.Drawing.Size(110, 20);
            toolTipTitleItem10.Text = "Split Options";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Select how the location is to be split.";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.checkEditSplitByPolygon.SuperTip = superToolTip10;
            this.checkEditSplitByPolygon.TabIndex = 10;
            this.checkEditSplitByPolygon.CheckedChanged += new System.EventHandler(this.checkEditSplitByPolygon_CheckedChanged);
            // 
            // checkEditAllowResourceReallocation
            // 
            this.checkEditAllowResourceReallocation.AutoSizeInLayoutControl = true;
            this.checkEditAllowResourceReallocation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "AllowResourceReallocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditAllowResourceReallocation.Location = new System.Drawing.Point(6, 357);
            this.checkEditAllowResourceReallocation.Name = "checkEditAllowResourceReallocation";
            this.checkEditAllowResourceReallocation.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditAllowResourceReallocation.Properties.Appearance.Options.UseFont = true;
            this.checkEditAllowResourceReallocation.Properties.Caption = "Allow resource reallocation";
            this.checkEditAllowResourceReallocation.Size = new System.Drawing.Size(165, 20);
            toolTipTitleItem11.Text = "Allow Resource Reallocation";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Select to allow a resource to be reallocated when a higher priority location becomes available.";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.checkEditAllowResourceReallocation.SuperTip = superToolTip11;
            this.checkEditAllowResourceReallocation.TabIndex = 9;
            // 
            // checkEditAllowReducedRates
            // 
            this.checkEditAllowReducedRates.AutoSizeInLayoutControl = true;
            this.checkEditAllowReducedRates.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "AllowReducedRates", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditAllowReducedRates.Location = new System.Drawing.Point(24, 333);
            this.checkEditAllowReducedRates.Name = "checkEditAllowReducedRates";
            this.checkEditAllowReducedRates.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditAllowReducedRates.Properties.Appearance.Options.UseFont = true;
            this.checkEditAllowReducedRates.Properties.Caption = "Allow reduced rates";
            this.checkEditAllowReducedRates.Size = new System.Drawing.Size(126, 20);
            toolTipTitleItem12.Text = "Allow Reduced Rates";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Select to allow a resource to work below its maximum rate in a location in order to utilise the full resource capacity.";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.checkEditAllowReducedRates.SuperTip = superToolTip12;
            this.checkEditAllowReducedRates.TabIndex = 8;
            // 
            // checkEditEqualResourceDistribution
            // 
            this.checkEditEqualResourceDistribution.AutoSizeInLayoutControl = true;
            this.checkEditEqualResourceDistribution.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "EqualResourceDistribution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditEqualResourceDistribution.Location = new System.Drawing.Point(6, 309);
            this.checkEditEqualResourceDistribution.Name = "checkEditEqualResourceDistribution";
            this.checkEditEqualResourceDistribution.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditEqualResourceDistribution.Properties.Appearance.Options.UseFont = true;
            this.checkEditEqualResourceDistribution.Properties.Caption = "Equal resource distribution";
            this.checkEditEqualResourceDistribution.Size = new System.Drawing.Size(163, 20);
            toolTipTitleItem13.Text = "Equal Resource Distribution";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Select to distribute a resource equally over locations with the same priority.";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.checkEditEqualResourceDistribution.SuperTip = superToolTip13;
            this.checkEditEqualResourceDistribution.TabIndex = 7;
            // 
            // checkEditSplitLocations
            // 
            this.checkEditSplitLocations.AutoSizeInLayoutControl = true;
            this.checkEditSplitLocations.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "SplittingEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkEditSplitLocations.Location = new System.Drawing.Point(6, 105);
            this.checkEditSplitLocations.Name = "checkEditSplitLocations";
            this.checkEditSplitLocations.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkEditSplitLocations.Properties.Appearance.Options.UseFont = true;
            this.checkEditSplitLocations.Properties.Caption = "Split locations";
            this.checkEditSplitLocations.Size = new System.Drawing.Size(96, 20);
            toolTipTitleItem14.Text = "Split Locations";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Select to split the location by polygon, object or quantity, and perform the activity for each portion of the location.\r\n";
            superToolTip14.Items.Add(toolTipTitleItem14);
            superToolTip14.Items.Add(toolTipItem14);
            this.checkEditSplitLocations.SuperTip = superToolTip14;
            this.checkEditSplitLocations.TabIndex = 6;
            // 
            // editName
            // 
            this.editName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceActivity, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.editName.Location = new System.Drawing.Point(113, 4);
            this.editName.MaximumSize = new System.Drawing.Size(220, 20);
            this.editName.Name = "editName";
            this.editName.Properties.ValidateOnEnterKey = true;
            this.editName.Size = new System.Drawing.Size(220, 20);
            toolTipTitleItem15.Text = "Activity Name";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Enter a name that describes this ancillary activity.";
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem15);
            this.editName.SuperTip = superToolTip15;
            this.editName.TabIndex = 5;
            this.editName.Validated += new System.EventHandler(this.editName_Validated);
            // 
            // pictureEdit
            // 
            this.pictureEdit.Location = new System.Drawing.Point(2, 2);
            this.pictureEdit.MaximumSize = new System.Drawing.Size(52, 52);
            this.pictureEdit.MinimumSize = new System.Drawing.Size(52, 52);
            this.pictureEdit.Name = "pictureEdit";
            this.barManager.SetPopupContextMenu(this.pictureEdit, this.pictureEditMenu);
            this.pictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit.Size = new System.Drawing.Size(52, 52);
            this.pictureEdit.TabIndex = 4;
            // 
            // layoutControlMainGroup
            // 
            this.layoutControlMainGroup.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlMainGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlMainGroup.GroupBordersVisible = false;
            this.layoutControlMainGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.itemName,
            this.groupSplits,
            this.groupComments,
            this.groupResourceAllocation,
            this.itemMiningName,
            this.emptySpaceItem2});
            this.layoutControlMainGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMainGroup.Name = "layoutControlMainGroup";
            this.layoutControlMainGroup.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlMainGroup.Size = new System.Drawing.Size(450, 600);
            this.layoutControlMainGroup.Text = "layoutControlMainGroup";
            this.layoutControlMainGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEdit;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(56, 56);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // itemName
            // 
            this.itemName.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.itemName.AppearanceItemCaption.Options.UseFont = true;
            this.itemName.Control = this.editName;
            this.itemName.CustomizationFormText = "Name";
            this.itemName.Location = new System.Drawing.Point(56, 0);
            this.itemName.Name = "itemName";
            this.itemName.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 4, 4, 4);
            this.itemName.Size = new System.Drawing.Size(394, 28);
            this.itemName.Text = "Name";
            this.itemName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemName.TextSize = new System.Drawing.Size(32, 15);
            this.itemName.TextToControlDistance = 5;
            // 
            // groupSplits
            // 
            this.groupSplits.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupSplits.AppearanceGroup.Options.UseFont = true;
            this.groupSplits.CustomizationFormText = "Splits";
            this.groupSplits.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemSplitByPolygonAmount,
            this.itemSplitByQuantityUnits,
            this.itemSplitByQuantityAmount,
            this.itemSplitByPercentage,
            this.emptySpaceItem3,
            this.layoutControlItem2,
            this.groupSplitsDetail});
            this.groupSplits.Location = new System.Drawing.Point(0, 56);
            this.groupSplits.Name = "groupSplits";
            this.groupSplits.OptionsItemText.TextToControlDistance = 5;
            this.groupSplits.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 2);
            this.groupSplits.Size = new System.Drawing.Size(450, 228);
            this.groupSplits.Text = "Splits";
            // 
            // itemSplitByPolygonAmount
            // 
            this.itemSplitByPolygonAmount.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.itemSplitByPolygonAmount.AppearanceItemCaption.Options.UseFont = true;
            this.itemSplitByPolygonAmount.Control = this.editSplitByPolygonAmount;
            this.itemSplitByPolygonAmount.CustomizationFormText = "Split every";
            this.itemSplitByPolygonAmount.Location = new System.Drawing.Point(0, 120);
            this.itemSplitByPolygonAmount.MaxSize = new System.Drawing.Size(141, 26);
            this.itemSplitByPolygonAmount.MinSize = new System.Drawing.Size(141, 26);
            this.itemSplitByPolygonAmount.Name = "itemSplitByPolygonAmount";
            this.itemSplitByPolygonAmount.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 3, 3);
            this.itemSplitByPolygonAmount.Size = new System.Drawing.Size(141, 26);
            this.itemSplitByPolygonAmount.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemSplitByPolygonAmount.Text = "Split every";
            this.itemSplitByPolygonAmount.TextSize = new System.Drawing.Size(54, 15);
            this.itemSplitByPolygonAmount.TextToControlDistance = 5;
            // 
            // itemSplitByQuantityUnits
            // 
            this.itemSplitByQuantityUnits.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.itemSplitByQuantityUnits.AppearanceItemCaption.Options.UseFont = true;
            this.itemSplitByQuantityUnits.Control = this.comboBoxEditSplitUnits;
            this.itemSplitByQuantityUnits.CustomizationFormText = "layoutControlItem10";
            this.itemSplitByQuantityUnits.Location = new System.Drawing.Point(141, 120);
            this.itemSplitByQuantityUnits.Name = "itemSplitByQuantityUnits";
            this.itemSplitByQuantityUnits.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 3, 3);
            this.itemSplitByQuantityUnits.Size = new System.Drawing.Size(169, 78);
            this.itemSplitByQuantityUnits.Text = "Unit";
            this.itemSplitByQuantityUnits.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemSplitByQuantityUnits.TextSize = new System.Drawing.Size(22, 15);
            this.itemSplitByQuantityUnits.TextToControlDistance = 5;
            // 
            // itemSplitByQuantityAmount
            // 
            this.itemSplitByQuantityAmount.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.itemSplitByQuantityAmount.AppearanceItemCaption.Options.UseFont = true;
            this.itemSplitByQuantityAmount.Control = this.editSplitByQuantityAmount;
            this.itemSplitByQuantityAmount.CustomizationFormText = "layoutControlItem9";
            this.itemSplitByQuantityAmount.Location = new System.Drawing.Point(0, 146);
            this.itemSplitByQuantityAmount.MaxSize = new System.Drawing.Size(138, 26);
            this.itemSplitByQuantityAmount.MinSize = new System.Drawing.Size(138, 26);
            this.itemSplitByQuantityAmount.Name = "itemSplitByQuantityAmount";
            this.itemSplitByQuantityAmount.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 4);
            this.itemSplitByQuantityAmount.Size = new System.Drawing.Size(141, 26);
            this.itemSplitByQuantityAmount.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemSplitByQuantityAmount.Text = "Split every";
            this.itemSplitByQuantityAmount.TextSize = new System.Drawing.Size(54, 15);
            this.itemSplitByQuantityAmount.TextToControlDistance = 5;
            // 
            // itemSplitByPercentage
            // 
            this.itemSplitByPercentage.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.itemSplitByPercentage.AppearanceItemCaption.Options.UseFont = true;
            this.itemSplitByPercentage.Control = this.editSplitByPercentageAmount;
            this.itemSplitByPercentage.CustomizationFormText = "Split every";
            this.itemSplitByPercentage.Location = new System.Drawing.Point(0, 172);
            this.itemSplitByPercentage.MaxSize = new System.Drawing.Size(138, 26);
            this.itemSplitByPercentage.MinSize = new System.Drawing.Size(138, 26);
            this.itemSplitByPercentage.Name = "itemSplitByPercentage";
            this.itemSplitByPercentage.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 1, 5);
            this.itemSplitByPercentage.Size = new System.Drawing.Size(141, 26);
            this.itemSplitByPercentage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemSplitByPercentage.Text = "Split every";
            this.itemSplitByPercentage.TextSize = new System.Drawing.Size(54, 15);
            this.itemSplitByPercentage.TextToControlDistance = 5;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(310, 120);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(132, 78);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditSplitLocationsByPolygon;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem2.Size = new System.Drawing.Size(442, 24);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // groupSplitsDetail
            // 
            this.groupSplitsDetail.CustomizationFormText = "groupSplitsDetail";
            this.groupSplitsDetail.GroupBordersVisible = false;
            this.groupSplitsDetail.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemSplitLocations,
            this.itemSplitByPolygon,
            this.itemSplitByQuantityValue,
            this.itemSplitByQuantityPercent});
            this.groupSplitsDetail.Location = new System.Drawing.Point(0, 24);
            this.groupSplitsDetail.Name = "groupSplitsDetail";
            this.groupSplitsDetail.OptionsItemText.TextToControlDistance = 5;
            this.groupSplitsDetail.Size = new System.Drawing.Size(442, 96);
            this.groupSplitsDetail.Text = "groupSplitsDetail";
            // 
            // itemSplitLocations
            // 
            this.itemSplitLocations.Control = this.checkEditSplitLocations;
            this.itemSplitLocations.CustomizationFormText = "layoutControlItem3";
            this.itemSplitLocations.Location = new System.Drawing.Point(0, 0);
            this.itemSplitLocations.Name = "itemSplitLocations";
            this.itemSplitLocations.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.itemSplitLocations.Size = new System.Drawing.Size(442, 24);
            this.itemSplitLocations.Text = "itemSplitLocations";
            this.itemSplitLocations.TextSize = new System.Drawing.Size(0, 0);
            this.itemSplitLocations.TextToControlDistance = 0;
            this.itemSplitLocations.TextVisible = false;
            // 
            // itemSplitByPolygon
            // 
            this.itemSplitByPolygon.Control = this.checkEditSplitByPolygon;
            this.itemSplitByPolygon.CustomizationFormText = "layoutControlItem6";
            this.itemSplitByPolygon.Location = new System.Drawing.Point(0, 24);
            this.itemSplitByPolygon.Name = "itemSplitByPolygon";
            this.itemSplitByPolygon.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.itemSplitByPolygon.Size = new System.Drawing.Size(442, 24);
            this.itemSplitByPolygon.Text = "itemSplitByPolygon";
            this.itemSplitByPolygon.TextSize = new System.Drawing.Size(0, 0);
            this.itemSplitByPolygon.TextToControlDistance = 0;
            this.itemSplitByPolygon.TextVisible = false;
            // 
            // itemSplitByQuantityValue
            // 
            this.itemSplitByQuantityValue.Control = this.checkEditSplitByQuantityValue;
            this.itemSplitByQuantityValue.CustomizationFormText = "layoutControlItem7";
            this.itemSplitByQuantityValue.Location = new System.Drawing.Point(0, 48);
            this.itemSplitByQuantityValue.Name = "itemSplitByQuantityValue";
            this.itemSplitByQuantityValue.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.itemSplitByQuantityValue.Size = new System.Drawing.Size(442, 24);
            this.itemSplitByQuantityValue.Text = "itemSplitByQuantityValue";
            this.itemSplitByQuantityValue.TextSize = new System.Drawing.Size(0, 0);
            this.itemSplitByQuantityValue.TextToControlDistance = 0;
            this.itemSplitByQuantityValue.TextVisible = false;
            // 
            // itemSplitByQuantityPercent
            // 
            this.itemSplitByQuantityPercent.Control = this.checkEditSplitByQuantityPercent;
            this.itemSplitByQuantityPercent.CustomizationFormText = "layoutControlItem8";
            this.itemSplitByQuantityPercent.Location = new System.Drawing.Point(0, 72);
            this.itemSplitByQuantityPercent.Name = "itemSplitByQuantityPercent";
            this.itemSplitByQuantityPercent.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.itemSplitByQuantityPercent.Size = new System.Drawing.Size(442, 24);
            this.itemSplitByQuantityPercent.Text = "itemSplitByQuantityPercent";
            this.itemSplitByQuantityPercent.TextSize = new System.Drawing.Size(0, 0);
            this.itemSplitByQuantityPercent.TextToControlDistance = 0;
            this.itemSplitByQuantityPercent.TextVisible = false;
            // 
            // groupComments
            // 
            this.groupComments.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupComments.AppearanceGroup.Options.UseFont = true;
            this.groupComments.CustomizationFormText = "Comments";
            this.groupComments.ExpandButtonVisible = true;
            this.groupComments.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemComments});
            this.groupComments.Location = new System.Drawing.Point(0, 384);
            this.groupComments.Name = "groupComments";
            this.groupComments.OptionsItemText.TextToControlDistance = 5;
            this.groupComments.Size = new System.Drawing.Size(450, 169);
            this.groupComments.Text = "Comments";
            // 
            // itemComments
            // 
            this.itemComments.Control = this.editComments;
            this.itemComments.CustomizationFormText = "Comments";
            this.itemComments.Location = new System.Drawing.Point(0, 0);
            this.itemComments.Name = "itemComments";
            this.itemComments.Size = new System.Drawing.Size(442, 141);
            this.itemComments.Text = "Comments";
            this.itemComments.TextSize = new System.Drawing.Size(0, 0);
            this.itemComments.TextToControlDistance = 0;
            this.itemComments.TextVisible = false;
            // 
            // groupResourceAllocation
            // 
            this.groupResourceAllocation.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupResourceAllocation.AppearanceGroup.Options.UseFont = true;
            this.groupResourceAllocation.CustomizationFormText = "Resource Allocation";
            this.groupResourceAllocation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemEqualResourceDistribution,
            this.itemAllowReducedRates,
            this.itemAllowResourceReallocation});
            this.groupResourceAllocation.Location = new System.Drawing.Point(0, 284);
            this.groupResourceAllocation.Name = "groupResourceAllocation";
            this.groupResourceAllocation.OptionsItemText.TextToControlDistance = 5;
            this.groupResourceAllocation.Size = new System.Drawing.Size(450, 100);
            this.groupResourceAllocation.Text = "Resource Allocation";
            // 
            // itemEqualResourceDistribution
            // 
            this.itemEqualResourceDistribution.Control = this.checkEditEqualResourceDistribution;
            this.itemEqualResourceDistribution.CustomizationFormText = "layoutControlItem2";
            this.itemEqualResourceDistribution.Location = new System.Drawing.Point(0, 0);
            this.itemEqualResourceDistribution.Name = "itemEqualResourceDistribution";
            this.itemEqualResourceDistribution.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.itemEqualResourceDistribution.Size = new System.Drawing.Size(442, 24);
            this.itemEqualResourceDistribution.Text = "itemEqualResourceDistribution";
            this.itemEqualResourceDistribution.TextSize = new System.Drawing.Size(0, 0);
            this.itemEqualResourceDistribution.TextToControlDistance = 0;
            this.itemEqualResourceDistribution.TextVisible = false;
            // 
            // itemAllowReducedRates
            // 
            this.itemAllowReducedRates.Control = this.checkEditAllowReducedRates;
            this.itemAllowReducedRates.CustomizationFormText = "layoutControlItem4";
            this.itemAllowReducedRates.Location = new System.Drawing.Point(0, 24);
            this.itemAllowReducedRates.Name = "itemAllowReducedRates";
            this.itemAllowReducedRates.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
            this.itemAllowReducedRates.Size = new System.Drawing.Size(442, 24);
            this.itemAllowReducedRates.Text = "itemAllowReducedRates";
            this.itemAllowReducedRates.TextSize = new System.Drawing.Size(0, 0);
            this.itemAllowReducedRates.TextToControlDistance = 0;
            this.itemAllowReducedRates.TextVisible = false;
            // 
            // itemAllowResourceReallocation
            // 
            this.itemAllowResourceReallocation.Control = this.checkEditAllowResourceReallocation;
            this.itemAllowResourceReallocation.CustomizationFormText = "layoutControlItem5";
            this.itemAllowResourceReallocation.Location = new System.Drawing.Point(0, 48);
            this.itemAllowResourceReallocation.Name = "itemAllowResourceReallocation";
            this.itemAllowResourceReallocation.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.itemAllowResourceReallocation.Size = new System.Drawing.Size(442, 24);
            this.itemAllowResourceReallocation.Text = "itemAllowResourceReallocation";
            this.itemAllowResourceReallocation.TextSize = new System.Drawing.Size(0, 0);
            this.itemAllowResourceReallocation.TextToControlDistance = 0;
            this.itemAllowResourceReallocation.TextVisible = false;
            // 
            // itemMiningName
            // 
            this.itemMiningName.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.itemMiningName.AppearanceItemCaption.Options.UseFont = true;
            this.itemMiningName.Control = this.editMiningName;
            this.itemMiningName.CustomizationFormText = "Name";
            this.itemMiningName.Location = new System.Drawing.Point(56, 28);
            this.itemMiningName.Name = "itemMiningName";
            this.itemMiningName.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 4, 4, 4);
            this.itemMiningName.Size = new System.Drawing.Size(394, 28);
            this.itemMiningName.Text = "Name";
            this.itemMiningName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemMiningName.TextSize = new System.Drawing.Size(32, 15);
            this.itemMiningName.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 553);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(450, 47);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemEditColourWrong,
            this.itemRandomiseColours,
            this.itemLoadCustomImage,
            this.itemResetToDefault,
            this.barItemEditColour});
            this.barManager.MaxItemId = 5;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColourEdit});
            // 
            // pictureEditMenu
            // 
            this.pictureEditMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEditColour),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemRandomiseColours),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemLoadCustomImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemResetToDefault, true)});
            this.pictureEditMenu.Manager = this.barManager;
            this.pictureEditMenu.Name = "pictureEditMenu";
            this.pictureEditMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.pictureEditMenu_BeforePopup);
            // 
            // barItemEditColour
            // 
            this.barItemEditColour.Caption = "Colour";
            this.barItemEditColour.Edit = this.repositoryItemColourEdit;
            this.barItemEditColour.Id = 4;
            this.barItemEditColour.Name = "barItemEditColour";
            this.barItemEditColour.Width = 151;
            this.barItemEditColour.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEditColour_HiddenEditor);
            // 
            // repositoryItemColourEdit
            // 
            this.repositoryItemColourEdit.ActionButtonIndex = 1;
            this.repositoryItemColourEdit.AutoHeight = false;
            this.repositoryItemColourEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColourEdit.Name = "repositoryItemColourEdit";
            this.repositoryItemColourEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemColourEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColourEdit_ButtonClick);
            // 
            // itemRandomiseColours
            // 
            this.itemRandomiseColours.Caption = "Randomise colours";
            this.itemRandomiseColours.Id = 1;
            this.itemRandomiseColours.Name = "itemRandomiseColours";
            this.itemRandomiseColours.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemRandomiseColours_ItemClick);
            // 
            // itemLoadCustomImage
            // 
            this.itemLoadCustomImage.Caption = "Load custom image...";
            this.itemLoadCustomImage.Id = 2;
            this.itemLoadCustomImage.Name = "itemLoadCustomImage";
            this.itemLoadCustomImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemLoadCustomImage_ItemClick);
            // 
            // itemResetToDefault
            // 
            this.itemResetToDefault.Caption = "Reset to default";
            this.itemResetToDefault.Id = 3;
            this.itemResetToDefault.Name = "itemResetToDefault";
            this.itemResetToDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemResetToDefault_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(450, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 600);
            this.barDockControlBottom.Size = new System.Drawing.Size(450, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(450, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 600);
            // 
            // itemEditColourWrong
            // 
            this.itemEditColourWrong.Caption = "Colour";
            this.itemEditColourWrong.Edit = this.repositoryItemButtonEdit1;
            this.itemEditColourWrong.Id = 0;
            this.itemEditColourWrong.Name = "itemEditColourWrong";
            this.itemEditColourWrong.Width = 136;
            // 
            // ActivityEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ActivityEditor";
            this.Size = new System.Drawing.Size(450, 600);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editMiningName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitByPercentageAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitByPolygonAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSplitUnits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitByQuantityAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitByQuantityPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitByQuantityValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitLocationsByPolygon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitByPolygon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowResourceReallocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowReducedRates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEqualResourceDistribution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSplitLocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMainGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSplits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByPolygonAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSplitsDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByPolygon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSplitByQuantityPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupResourceAllocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemEqualResourceDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAllowReducedRates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAllowResourceReallocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemMiningName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColourEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MineSched.UI.DX.MineSchedLayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlMainGroup;
        private DevExpress.XtraEditors.PictureEdit pictureEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckEdit checkEditSplitLocations;
        private MineSched.UI.DX.Editors.NameEdit editName;
        private DevExpress.XtraLayout.LayoutControlItem itemName;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitLocations;
        private DevExpress.XtraLayout.LayoutControlGroup groupSplits;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSplitUnits;
        private DevExpress.XtraEditors.TextEdit editSplitByQuantityAmount;
        private DevExpress.XtraEditors.CheckEdit checkEditSplitByQuantityPercent;
        private DevExpress.XtraEditors.CheckEdit checkEditSplitByQuantityValue;
        private DevExpress.XtraEditors.CheckEdit checkEditSplitByPolygon;
        private DevExpress.XtraEditors.CheckEdit checkEditAllowResourceReallocation;
        private DevExpress.XtraEditors.CheckEdit checkEditAllowReducedRates;
        private DevExpress.XtraEditors.CheckEdit checkEditEqualResourceDistribution;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitByQuantityAmount;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitByQuantityUnits;
        private DevExpress.XtraLayout.LayoutControlItem itemEqualResourceDistribution;
        private DevExpress.XtraLayout.LayoutControlItem itemAllowReducedRates;
        private DevExpress.XtraLayout.LayoutControlItem itemAllowResourceReallocation;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitByPolygon;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitByQuantityValue;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitByQuantityPercent;
        private DevExpress.XtraEditors.MemoEdit editComments;
        private DevExpress.XtraLayout.LayoutControlGroup groupComments;
        private DevExpress.XtraLayout.LayoutControlItem itemComments;
        private System.Windows.Forms.BindingSource bindingSourceActivity;
        private DevExpress.XtraLayout.LayoutControlGroup groupResourceAllocation;
        private DevExpress.XtraEditors.TextEdit editSplitByPolygonAmount;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitByPolygonAmount;
        private DevExpress.XtraEditors.TextEdit editSplitByPercentageAmount;
        private DevExpress.XtraLayout.LayoutControlItem itemSplitByPercentage;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu pictureEditMenu;
        private DevExpress.XtraBars.BarEditItem itemEditColourWrong;
        private DevExpress.XtraBars.BarButtonItem itemRandomiseColours;
        private DevExpress.XtraBars.BarButtonItem itemLoadCustomImage;
        private DevExpress.XtraBars.BarButtonItem itemResetToDefault;
        private DevExpress.XtraBars.BarEditItem barItemEditColour;
        private MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit repositoryItemColourEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private MineSched.UI.DX.Editors.NameEdit editMiningName;
        private DevExpress.XtraLayout.LayoutControlItem itemMiningName;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.CheckEdit checkEditSplitLocationsByPolygon;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup groupSplitsDetail;
    }
}
