namespace MineSched.UI.Production.Results
{
    partial class CustomReportEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomReportEditor));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.customReportDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
            this.tabsCodeGroups = new DevExpress.XtraTab.XtraTabControl();
            this.codeGroupContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyGroupToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageNewCodeGroup = new DevExpress.XtraTab.XtraTabPage();
            this.butCreateTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupAutomaticTitles = new DevExpress.XtraEditors.RadioGroup();
            this.titleLineEdit = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.editExcelTemplateFilename = new DevExpress.XtraEditors.ButtonEdit();
            this.editOutputFilename = new DevExpress.XtraEditors.ButtonEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.lookUpEditReportType = new DevExpress.XtraEditors.LookUpEdit();
            this.butOpenInExcel = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditPeriodLayout = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditComputeTotal = new MineSched.UI.DX.MineSchedCheckEdit();
            this.butCSVOptions = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGrandTotals = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlPeriodBy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTitleLines = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.saveCSVDialog = new System.Windows.Forms.SaveFileDialog();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.itemEditRename = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.popupMenuRename = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabsCodeGroups)).BeginInit();
            this.tabsCodeGroups.SuspendLayout();
            this.codeGroupContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAutomaticTitles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLineEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editExcelTemplateFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editOutputFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPeriodLayout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditComputeTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGrandTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPeriodBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitleLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRename)).BeginInit();
            this.SuspendLayout();
            // 
            // customReportDefinitionBindingSource
            // 
            this.customReportDefinitionBindingSource.DataSource = typeof(MineSched.Model.CustomReportDefinition);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.tabsCodeGroups);
            this.layoutControl1.Controls.Add(this.butCreateTemplate);
            this.layoutControl1.Controls.Add(this.radioGroupAutomaticTitles);
            this.layoutControl1.Controls.Add(this.titleLineEdit);
            this.layoutControl1.Controls.Add(this.editExcelTemplateFilename);
            this.layoutControl1.Controls.Add(this.editOutputFilename);
            this.layoutControl1.Controls.Add(this.pictureEdit1);
            this.layoutControl1.Controls.Add(this.lookUpEditReportType);
            this.layoutControl1.Controls.Add(this.butOpenInExcel);
            this.layoutControl1.Controls.Add(this.lookUpEditPeriodLayout);
            this.layoutControl1.Controls.Add(this.checkEditComputeTotal);
            this.layoutControl1.Controls.Add(this.butCSVOptions);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(512, 384, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.helpProviderComponent.SetShowHelp(this.layoutControl1, ((bool)(resources.GetObject("layoutControl1.ShowHelp"))));
            // 
            // tabsCodeGroups
            // 
            resources.ApplyResources(this.tabsCodeGroups, "tabsCodeGroups");
            this.tabsCodeGroups.ContextMenuStrip = this.codeGroupContextMenu;
            this.tabsCodeGroups.Name = "tabsCodeGroups";
            this.tabsCodeGroups.SelectedTabPage = this.tabPageNewCodeGroup;
            this.tabsCodeGroups.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageNewCodeGroup});
            this.tabsCodeGroups.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabsCodeGroups_SelectedPageChanging);
            // 
            // codeGroupContextMenu
            // 
            this.codeGroupContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.copyGroupToClipboardToolStripMenuItem,
            this.pasteGroupToolStripMenuItem});
            this.codeGroupContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.codeGroupContextMenu, "codeGroupContextMenu");
            this.codeGroupContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = MineSched.UI.Properties.Resources.page_add;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Image = MineSched.UI.Properties.Resources.rename_16;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = MineSched.UI.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // copyGroupToClipboardToolStripMenuItem
            // 
            this.copyGroupToClipboardToolStripMenuItem.Image = MineSched.UI.Properties.Resources.page_copy;
            this.copyGroupToClipboardToolStripMenuItem.Name = "copyGroupToClipboardToolStripMenuItem";
            resources.ApplyResources(this.copyGroupToClipboardToolStripMenuItem, "copyGroupToClipboardToolStripMenuItem");
            this.copyGroupToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyGroupToClipboardToolStripMenuItem_Click);
            // 
            // pasteGroupToolStripMenuItem
            // 
            this.pasteGroupToolStripMenuItem.Image = MineSched.UI.Properties.Resources.page_paste;
            this.pasteGroupToolStripMenuItem.Name = "pasteGroupToolStripMenuItem";
            resources.ApplyResources(this.pasteGroupToolStripMenuItem, "pasteGroupToolStripMenuItem");
            this.pasteGroupToolStripMenuItem.Click += new System.EventHandler(this.pasteGroupToolStripMenuItem_Click);
            // 
            // tabPageNewCodeGroup
            // 
            this.tabPageNewCodeGroup.Image = MineSched.UI.Properties.Resources.report_add;
            this.tabPageNewCodeGroup.Name = "tabPageNewCodeGroup";
            resources.ApplyResources(this.tabPageNewCodeGroup, "tabPageNewCodeGroup");
            // 
            // butCreateTemplate
            // 
            resources.ApplyResources(this.butCreateTemplate, "butCreateTemplate");
            this.butCreateTemplate.Name = "butCreateTemplate";
            this.butCreateTemplate.StyleController = this.layoutControl1;
            this.butCreateTemplate.Click += new System.EventHandler(this.butCreateTemplate_Click);
            // 
            // radioGroupAutomaticTitles
            // 
            this.radioGroupAutomaticTitles.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportDefinitionBindingSource, "AutomaticTitles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.radioGroupAutomaticTitles, "radioGroupAutomaticTitles");
            this.radioGroupAutomaticTitles.Name = "radioGroupAutomaticTitles";
            this.radioGroupAutomaticTitles.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupAutomaticTitles.Properties.Items"), resources.GetString("radioGroupAutomaticTitles.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupAutomaticTitles.Properties.Items2"), resources.GetString("radioGroupAutomaticTitles.Properties.Items3"))});
            this.radioGroupAutomaticTitles.StyleController = this.layoutControl1;
            this.radioGroupAutomaticTitles.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.radioGroupAutomaticTitles_EditValueChanging);
            // 
            // titleLineEdit
            // 
            this.titleLineEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportDefinitionBindingSource, "TitleLineCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.titleLineEdit, "titleLineEdit");
            this.titleLineEdit.Name = "titleLineEdit";
            this.titleLineEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("titleLineEdit.Properties.Buttons"))), resources.GetString("titleLineEdit.Properties.Buttons1"), ((int)(resources.GetObject("titleLineEdit.Properties.Buttons2"))), ((bool)(resources.GetObject("titleLineEdit.Properties.Buttons3"))), ((bool)(resources.GetObject("titleLineEdit.Properties.Buttons4"))), ((bool)(resources.GetObject("titleLineEdit.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("titleLineEdit.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("titleLineEdit.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("titleLineEdit.Properties.Buttons8"), resources.GetObject("titleLineEdit.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("titleLineEdit.Properties.Buttons10"))), ((bool)(resources.GetObject("titleLineEdit.Properties.Buttons11"))))});
            this.titleLineEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.titleLineEdit.Properties.IsFloatValue = false;
            this.titleLineEdit.Properties.Mask.EditMask = resources.GetString("titleLineEdit.Properties.Mask.EditMask");
            this.titleLineEdit.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.titleLineEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.titleLineEdit.StyleController = this.layoutControl1;
            // 
            // editExcelTemplateFilename
            // 
            this.editExcelTemplateFilename.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportDefinitionBindingSource, "ExcelTemplateFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.editExcelTemplateFilename, "editExcelTemplateFilename");
            this.editExcelTemplateFilename.Name = "editExcelTemplateFilename";
            this.editExcelTemplateFilename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editExcelTemplateFilename.StyleController = this.layoutControl1;
            this.editExcelTemplateFilename.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editExcelTemplateFilename_ButtonClick);
            // 
            // editOutputFilename
            // 
            this.editOutputFilename.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportDefinitionBindingSource, "CSVFilename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.editOutputFilename, "editOutputFilename");
            this.editOutputFilename.Name = "editOutputFilename";
            this.editOutputFilename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editOutputFilename.StyleController = this.layoutControl1;
            this.editOutputFilename.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editOutputFilename_ButtonClick);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = MineSched.UI.Properties.Resources._31customreports48;
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit1.Properties.Appearance.BackColor")));
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.StyleController = this.layoutControl1;
            // 
            // lookUpEditReportType
            // 
            this.lookUpEditReportType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportDefinitionBindingSource, "ReportType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.lookUpEditReportType, "lookUpEditReportType");
            this.lookUpEditReportType.Name = "lookUpEditReportType";
            this.lookUpEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditReportType.Properties.Buttons"))))});
            this.lookUpEditReportType.StyleController = this.layoutControl1;
            this.lookUpEditReportType.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditReportType_EditValueChanging);
            // 
            // butOpenInExcel
            // 
            this.butOpenInExcel.Image = MineSched.UI.Properties.Resources.magnifying_glass16;
            resources.ApplyResources(this.butOpenInExcel, "butOpenInExcel");
            this.butOpenInExcel.Name = "butOpenInExcel";
            this.butOpenInExcel.StyleController = this.layoutControl1;
            this.butOpenInExcel.Click += new System.EventHandler(this.butOpenInExcel_Click);
            // 
            // lookUpEditPeriodLayout
            // 
            this.lookUpEditPeriodLayout.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportDefinitionBindingSource, "DisplayPeriodOrder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.lookUpEditPeriodLayout, "lookUpEditPeriodLayout");
            this.lookUpEditPeriodLayout.Name = "lookUpEditPeriodLayout";
            this.lookUpEditPeriodLayout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPeriodLayout.Properties.Buttons"))))});
            this.lookUpEditPeriodLayout.StyleController = this.layoutControl1;
            this.lookUpEditPeriodLayout.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditPeriodLayout_EditValueChanging);
            // 
            // checkEditComputeTotal
            // 
            this.checkEditComputeTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.customReportDefinitionBindingSource, "ComputeTotals", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkEditComputeTotal, "checkEditComputeTotal");
            this.checkEditComputeTotal.Name = "checkEditComputeTotal";
            this.checkEditComputeTotal.Properties.Caption = resources.GetString("checkEditComputeTotal.Properties.Caption");
            this.checkEditComputeTotal.StyleController = this.layoutControl1;
            // 
            // butCSVOptions
            // 
            resources.ApplyResources(this.butCSVOptions, "butCSVOptions");
            this.butCSVOptions.Name = "butCSVOptions";
            this.butCSVOptions.StyleController = this.layoutControl1;
            this.butCSVOptions.Click += new System.EventHandler(this.butCSVOptions_Click);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlGrandTotals,
            this.layoutControlItem6,
            this.layoutControlItem12,
            this.layoutControlPeriodBy,
            this.layoutControlItem8,
            this.layoutControlItemTitleLines,
            this.layoutControlItem5,
            this.layoutControlItem4,
            this.layoutControlItem7,
            this.layoutControlItem2,
            this.emptySpaceItem2,
            this.layoutControlItem3,
            this.simpleSeparator1,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(716, 613);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.editOutputFilename;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(59, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(437, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(80, 13);
            // 
            // layoutControlGrandTotals
            // 
            this.layoutControlGrandTotals.Control = this.checkEditComputeTotal;
            resources.ApplyResources(this.layoutControlGrandTotals, "layoutControlGrandTotals");
            this.layoutControlGrandTotals.Location = new System.Drawing.Point(396, 56);
            this.layoutControlGrandTotals.MinSize = new System.Drawing.Size(96, 24);
            this.layoutControlGrandTotals.Name = "layoutControlGrandTotals";
            this.layoutControlGrandTotals.Padding = new DevExpress.XtraLayout.Utils.Padding(12, 2, 2, 2);
            this.layoutControlGrandTotals.Size = new System.Drawing.Size(314, 24);
            this.layoutControlGrandTotals.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlGrandTotals.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlGrandTotals.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGrandTotals.TextToControlDistance = 0;
            this.layoutControlGrandTotals.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.pictureEdit1;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(59, 62);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(59, 62);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(59, 109);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.lookUpEditReportType;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(59, 56);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(187, 0);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(187, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(187, 24);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(80, 13);
            // 
            // layoutControlPeriodBy
            // 
            this.layoutControlPeriodBy.Control = this.lookUpEditPeriodLayout;
            resources.ApplyResources(this.layoutControlPeriodBy, "layoutControlPeriodBy");
            this.layoutControlPeriodBy.Location = new System.Drawing.Point(246, 56);
            this.layoutControlPeriodBy.MaxSize = new System.Drawing.Size(150, 0);
            this.layoutControlPeriodBy.MinSize = new System.Drawing.Size(150, 24);
            this.layoutControlPeriodBy.Name = "layoutControlPeriodBy";
            this.layoutControlPeriodBy.Padding = new DevExpress.XtraLayout.Utils.Padding(13, 2, 2, 2);
            this.layoutControlPeriodBy.Size = new System.Drawing.Size(150, 24);
            this.layoutControlPeriodBy.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlPeriodBy.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlPeriodBy.TextSize = new System.Drawing.Size(50, 13);
            this.layoutControlPeriodBy.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.radioGroupAutomaticTitles;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(59, 80);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(337, 29);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(337, 29);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(337, 29);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(80, 13);
            // 
            // layoutControlItemTitleLines
            // 
            this.layoutControlItemTitleLines.Control = this.titleLineEdit;
            this.layoutControlItemTitleLines.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItemTitleLines, "layoutControlItemTitleLines");
            this.layoutControlItemTitleLines.FillControlToClientArea = false;
            this.layoutControlItemTitleLines.Location = new System.Drawing.Point(396, 80);
            this.layoutControlItemTitleLines.MaxSize = new System.Drawing.Size(100, 0);
            this.layoutControlItemTitleLines.MinSize = new System.Drawing.Size(100, 24);
            this.layoutControlItemTitleLines.Name = "layoutControlItemTitleLines";
            this.layoutControlItemTitleLines.Padding = new DevExpress.XtraLayout.Utils.Padding(12, 2, 2, 2);
            this.layoutControlItemTitleLines.Size = new System.Drawing.Size(100, 29);
            this.layoutControlItemTitleLines.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemTitleLines.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemTitleLines.TextSize = new System.Drawing.Size(44, 13);
            this.layoutControlItemTitleLines.TextToControlDistance = 5;
            this.layoutControlItemTitleLines.TrimClientAreaToControl = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.butOpenInExcel;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.FillControlToClientArea = false;
            this.layoutControlItem5.Location = new System.Drawing.Point(496, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 2, 2);
            this.layoutControlItem5.Size = new System.Drawing.Size(214, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.editExcelTemplateFilename;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(59, 26);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 8);
            this.layoutControlItem4.Size = new System.Drawing.Size(437, 30);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(80, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.butCreateTemplate;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(496, 26);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 1, 0);
            this.layoutControlItem7.Size = new System.Drawing.Size(214, 30);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.butCSVOptions;
            this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(496, 80);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 1, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(214, 29);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem2.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("emptySpaceItem2.AppearanceItemCaption.Font")));
            this.emptySpaceItem2.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 115);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 28);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 28);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 4, 4);
            this.emptySpaceItem2.Size = new System.Drawing.Size(710, 28);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(80, 0);
            this.emptySpaceItem2.TextVisible = true;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.tabsCodeGroups;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(710, 464);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            resources.ApplyResources(this.simpleSeparator1, "simpleSeparator1");
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 113);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(710, 2);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 109);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 4);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(4, 4);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(710, 4);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // saveCSVDialog
            // 
            resources.ApplyResources(this.saveCSVDialog, "saveCSVDialog");
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemEditRename});
            this.barManager1.MaxItemId = 0;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.barManager1.TransparentEditors = true;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.helpProviderComponent.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.helpProviderComponent.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.helpProviderComponent.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.helpProviderComponent.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // itemEditRename
            // 
            resources.ApplyResources(this.itemEditRename, "itemEditRename");
            this.itemEditRename.Edit = this.repositoryItemTextEdit1;
            this.itemEditRename.Glyph = MineSched.UI.Properties.Resources.rename_16;
            this.itemEditRename.Id = 1;
            this.itemEditRename.Name = "itemEditRename";
            this.itemEditRename.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.itemEditRename.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.itemEditRename_HiddenEditor);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.MaxLength = 32;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemTextEdit1_KeyDown);
            // 
            // popupMenuRename
            // 
            this.popupMenuRename.AllowRibbonQATMenu = false;
            this.popupMenuRename.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemEditRename)});
            this.popupMenuRename.Manager = this.barManager1;
            this.popupMenuRename.MenuCaption = "Group name";
            this.popupMenuRename.Name = "popupMenuRename";
            // 
            // CustomReportEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CustomReportEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabsCodeGroups)).EndInit();
            this.tabsCodeGroups.ResumeLayout(false);
            this.codeGroupContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAutomaticTitles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLineEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editExcelTemplateFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editOutputFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPeriodLayout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditComputeTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGrandTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPeriodBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitleLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRename)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.BindingSource customReportDefinitionBindingSource;
        private MineSched.UI.DX.MineSchedCheckEdit checkEditComputeTotal;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlGrandTotals;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditReportType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPeriodLayout;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlPeriodBy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraTab.XtraTabControl tabsCodeGroups;
        private DevExpress.XtraTab.XtraTabPage tabPageNewCodeGroup;
        private System.Windows.Forms.ContextMenuStrip codeGroupContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private DevExpress.XtraEditors.SimpleButton butCSVOptions;
        private DevExpress.XtraEditors.ButtonEdit editOutputFilename;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.SaveFileDialog saveCSVDialog;
        private DevExpress.XtraEditors.ButtonEdit editExcelTemplateFilename;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.SimpleButton butOpenInExcel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
        private MineSched.UI.DX.Editors.MineSchedSpinEdit titleLineEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTitleLines;
        private DevExpress.XtraEditors.RadioGroup radioGroupAutomaticTitles;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.SimpleButton butCreateTemplate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.ToolStripMenuItem copyGroupToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarEditItem itemEditRename;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.PopupMenu popupMenuRename;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
