namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class LocationToolBoxOptionsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationToolBoxOptionsForm));
            MineSched.UI.DX.StripButton stripButton1 = new MineSched.UI.DX.StripButton();
            MineSched.UI.DX.StripButton stripButton2 = new MineSched.UI.DX.StripButton();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
            this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
            this.emptySpaceItem19 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceSettingsList = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colEmptySpace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.butReset = new DevExpress.XtraEditors.SimpleButton();
            this.bindingSourceCurrentSettings = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.spinIncrement = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.spinStartNumber = new MineSched.UI.DX.Editors.MineSchedSpinEdit();
            this.pictureEditImage = new DevExpress.XtraEditors.PictureEdit();
            this.textEditPrefix = new DevExpress.XtraEditors.TextEdit();
            this.butBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem22 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem23 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.emptySpaceItem24 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem25 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettingsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCurrentSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinIncrement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogButtonStrip1
            // 
            resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
            stripButton1.Caption = "OK";
            stripButton1.Result = System.Windows.Forms.DialogResult.OK;
            stripButton2.Caption = "Cancel";
            stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            stripButton1,
            stripButton2});
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            // 
            // runtimeResourceComponent1
            // 
            this.runtimeResourceComponent1.ParentControl = this;
            this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // emptySpaceItem19
            // 
            resources.ApplyResources(this.emptySpaceItem19, "emptySpaceItem19");
            this.emptySpaceItem19.Location = new System.Drawing.Point(243, 0);
            this.emptySpaceItem19.Name = "emptySpaceItem1";
            this.emptySpaceItem19.Size = new System.Drawing.Size(211, 75);
            this.emptySpaceItem19.TextSize = new System.Drawing.Size(0, 0);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bindingSourceSettingsList;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // bindingSourceSettingsList
            // 
            this.bindingSourceSettingsList.DataSource = typeof(LocationToolBoxOptionsForm.LocationDefaultSettings);
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.AllowContextMenu = false;
            this.gridView1.AllowReadonlyColumnCellStyle = false;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor2")));
            this.gridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Empty.GradientMode")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImage,
            this.colEmptySpace,
            this.colDisplayValue});
            this.gridView1.CommonControls = null;
            this.gridView1.DisableVisualUpdatesWithMultipleSelectionEditing = false;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.RowHeight = 48;
            this.gridView1.RowSeparatorHeight = 4;
            this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.gridView1_CustomRowFilter);
            // 
            // colImage
            // 
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "Image";
            this.colImage.MaxWidth = 48;
            this.colImage.MinWidth = 48;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.AllowSize = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colImage, "colImage");
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.CustomHeight = 48;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ReadOnly = true;
            this.repositoryItemPictureEdit1.ShowMenu = false;
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // colEmptySpace
            // 
            resources.ApplyResources(this.colEmptySpace, "colEmptySpace");
            this.colEmptySpace.MaxWidth = 10;
            this.colEmptySpace.MinWidth = 10;
            this.colEmptySpace.Name = "colEmptySpace";
            // 
            // colDisplayValue
            // 
            this.colDisplayValue.FieldName = "DisplayValue";
            this.colDisplayValue.Name = "colDisplayValue";
            this.colDisplayValue.OptionsColumn.AllowEdit = false;
            this.colDisplayValue.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colDisplayValue, "colDisplayValue");
            // 
            // butReset
            // 
            this.butReset.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceCurrentSettings, "UseCustomImage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.butReset, "butReset");
            this.butReset.MaximumSize = new System.Drawing.Size(66, 22);
            this.butReset.MinimumSize = new System.Drawing.Size(66, 22);
            this.butReset.Name = "butReset";
            this.butReset.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipItem6, "toolTipItem6");
            superToolTip1.Items.Add(toolTipItem6);
            this.butReset.SuperTip = superToolTip1;
            this.butReset.Click += new System.EventHandler(this.butReset_Click);
            // 
            // bindingSourceCurrentSettings
            // 
            this.bindingSourceCurrentSettings.DataSource = typeof(MineSched.Model.SchemaItemDefault);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.spinIncrement);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.spinStartNumber);
            this.layoutControl1.Controls.Add(this.pictureEditImage);
            this.layoutControl1.Controls.Add(this.textEditPrefix);
            this.layoutControl1.Controls.Add(this.butBrowse);
            this.layoutControl1.Controls.Add(this.butReset);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup6;
            // 
            // spinIncrement
            // 
            this.spinIncrement.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceCurrentSettings, "Increment", true));
            resources.ApplyResources(this.spinIncrement, "spinIncrement");
            this.spinIncrement.Name = "spinIncrement";
            this.spinIncrement.Properties.Mask.EditMask = resources.GetString("spinIncrement.Properties.Mask.EditMask");
            this.spinIncrement.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinIncrement.Properties.Mask.MaskType")));
            this.spinIncrement.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip2.Items.Add(toolTipItem1);
            this.spinIncrement.SuperTip = superToolTip2;
            this.spinIncrement.Validating += new System.ComponentModel.CancelEventHandler(this.spinIncrement_Validating);
            // 
            // spinStartNumber
            // 
            this.spinStartNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceCurrentSettings, "StartNumber", true));
            resources.ApplyResources(this.spinStartNumber, "spinStartNumber");
            this.spinStartNumber.Name = "spinStartNumber";
            this.spinStartNumber.Properties.Mask.EditMask = resources.GetString("spinStartNumber.Properties.Mask.EditMask");
            this.spinStartNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinStartNumber.Properties.Mask.MaskType")));
            this.spinStartNumber.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip3.Items.Add(toolTipItem2);
            this.spinStartNumber.SuperTip = superToolTip3;
            // 
            // pictureEditImage
            // 
            this.pictureEditImage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceCurrentSettings, "Image", true));
            resources.ApplyResources(this.pictureEditImage, "pictureEditImage");
            this.pictureEditImage.MaximumSize = new System.Drawing.Size(64, 64);
            this.pictureEditImage.MinimumSize = new System.Drawing.Size(64, 64);
            this.pictureEditImage.Name = "pictureEditImage";
            this.pictureEditImage.Properties.ReadOnly = true;
            this.pictureEditImage.Properties.ShowMenu = false;
            this.pictureEditImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEditImage.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem3.LeftIndent = 6;
            resources.ApplyResources(toolTipItem3, "toolTipItem3");
            superToolTip4.Items.Add(toolTipTitleItem1);
            superToolTip4.Items.Add(toolTipItem3);
            this.pictureEditImage.SuperTip = superToolTip4;
            // 
            // textEditPrefix
            // 
            this.textEditPrefix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceCurrentSettings, "Prefix", true));
            resources.ApplyResources(this.textEditPrefix, "textEditPrefix");
            this.textEditPrefix.Name = "textEditPrefix";
            this.textEditPrefix.Properties.Mask.EditMask = resources.GetString("textEditPrefix.Properties.Mask.EditMask");
            this.textEditPrefix.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditPrefix.Properties.Mask.MaskType")));
            this.textEditPrefix.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipItem4, "toolTipItem4");
            superToolTip5.Items.Add(toolTipItem4);
            this.textEditPrefix.SuperTip = superToolTip5;
            // 
            // butBrowse
            // 
            resources.ApplyResources(this.butBrowse, "butBrowse");
            this.butBrowse.MaximumSize = new System.Drawing.Size(66, 22);
            this.butBrowse.MinimumSize = new System.Drawing.Size(66, 22);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.StyleController = this.layoutControl1;
            resources.ApplyResources(toolTipItem5, "toolTipItem5");
            superToolTip6.Items.Add(toolTipItem5);
            this.butBrowse.SuperTip = superToolTip6;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // layoutControlGroup6
            // 
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem29,
            this.layoutControlItem30,
            this.emptySpaceItem22,
            this.layoutControlItem31,
            this.layoutControlItem32,
            this.emptySpaceItem23,
            this.layoutControlItem33,
            this.layoutControlItem34,
            this.splitterItem1,
            this.emptySpaceItem24,
            this.emptySpaceItem25,
            this.emptySpaceItem1,
            this.layoutControlItem1,
            this.emptySpaceItem2});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup6.Name = "Root";
            this.layoutControlGroup6.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.layoutControlGroup6.Size = new System.Drawing.Size(469, 360);
            this.layoutControlGroup6.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.gridControl1;
            resources.ApplyResources(this.layoutControlItem29, "layoutControlItem29");
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(213, 348);
            this.layoutControlItem29.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItem29.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.pictureEditImage;
            resources.ApplyResources(this.layoutControlItem30, "layoutControlItem30");
            this.layoutControlItem30.Location = new System.Drawing.Point(227, 19);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(149, 68);
            this.layoutControlItem30.TextSize = new System.Drawing.Size(77, 13);
            // 
            // emptySpaceItem22
            // 
            resources.ApplyResources(this.emptySpaceItem22, "emptySpaceItem22");
            this.emptySpaceItem22.Location = new System.Drawing.Point(227, 169);
            this.emptySpaceItem22.Name = "emptySpaceItem22";
            this.emptySpaceItem22.Size = new System.Drawing.Size(219, 179);
            this.emptySpaceItem22.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.butBrowse;
            resources.ApplyResources(this.layoutControlItem31, "layoutControlItem31");
            this.layoutControlItem31.Location = new System.Drawing.Point(376, 19);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(70, 26);
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextToControlDistance = 0;
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.butReset;
            resources.ApplyResources(this.layoutControlItem32, "layoutControlItem32");
            this.layoutControlItem32.Location = new System.Drawing.Point(376, 45);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(70, 42);
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextToControlDistance = 0;
            this.layoutControlItem32.TextVisible = false;
            // 
            // emptySpaceItem23
            // 
            resources.ApplyResources(this.emptySpaceItem23, "emptySpaceItem23");
            this.emptySpaceItem23.Location = new System.Drawing.Point(227, 87);
            this.emptySpaceItem23.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem23.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem23.Name = "emptySpaceItem23";
            this.emptySpaceItem23.Size = new System.Drawing.Size(219, 10);
            this.emptySpaceItem23.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem23.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.textEditPrefix;
            resources.ApplyResources(this.layoutControlItem33, "layoutControlItem33");
            this.layoutControlItem33.Location = new System.Drawing.Point(227, 97);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(219, 24);
            this.layoutControlItem33.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.spinStartNumber;
            resources.ApplyResources(this.layoutControlItem34, "layoutControlItem34");
            this.layoutControlItem34.Location = new System.Drawing.Point(227, 121);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(135, 24);
            this.layoutControlItem34.TextSize = new System.Drawing.Size(77, 13);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(213, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(4, 348);
            // 
            // emptySpaceItem24
            // 
            resources.ApplyResources(this.emptySpaceItem24, "emptySpaceItem24");
            this.emptySpaceItem24.Location = new System.Drawing.Point(227, 0);
            this.emptySpaceItem24.MaxSize = new System.Drawing.Size(0, 19);
            this.emptySpaceItem24.MinSize = new System.Drawing.Size(10, 19);
            this.emptySpaceItem24.Name = "emptySpaceItem24";
            this.emptySpaceItem24.Size = new System.Drawing.Size(219, 19);
            this.emptySpaceItem24.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem24.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem25
            // 
            resources.ApplyResources(this.emptySpaceItem25, "emptySpaceItem25");
            this.emptySpaceItem25.Location = new System.Drawing.Point(446, 0);
            this.emptySpaceItem25.Name = "emptySpaceItem25";
            this.emptySpaceItem25.Size = new System.Drawing.Size(19, 348);
            this.emptySpaceItem25.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(217, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(10, 0);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(10, 348);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.spinIncrement;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(227, 145);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(135, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(77, 13);
            // 
            // emptySpaceItem2
            // 
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(362, 121);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(84, 48);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(84, 48);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(84, 48);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LocationToolBoxOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.dialogButtonStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocationToolBoxOptionsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettingsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCurrentSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinIncrement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
        private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem19;
        private DevExpress.XtraEditors.SimpleButton butReset;
        private DevExpress.XtraEditors.PictureEdit pictureEditImage;
        private DevExpress.XtraEditors.SimpleButton butBrowse;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
        private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
        private MineSched.UI.DX.Editors.MineSchedSpinEdit spinStartNumber;
        private DevExpress.XtraEditors.TextEdit textEditPrefix;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem24;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem25;
        private System.Windows.Forms.BindingSource bindingSourceCurrentSettings;
        private System.Windows.Forms.BindingSource bindingSourceSettingsList;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayValue;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colEmptySpace;
        private MineSched.UI.DX.Editors.MineSchedSpinEdit spinIncrement;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
