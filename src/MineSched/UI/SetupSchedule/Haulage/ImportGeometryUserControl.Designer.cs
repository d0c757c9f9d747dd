namespace MineSched.UI.SetupSchedule.Haulage {
    partial class ImportGeometryUserControl {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MineSched.UI.SetupSchedule.Haulage.ImportGeometryUserControl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.emptyVelocityDFieldCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fullVelocityDFieldCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.benchStringRangeEdit = new DevExpress.XtraEditors.TextEdit();
            this.rampStringRangeEdit = new DevExpress.XtraEditors.TextEdit();
            this.haulRoutePrefixEdit = new MineSched.UI.DX.Editors.NameEdit();
            this.radioImportContent = new DevExpress.XtraEditors.RadioGroup();
            this.newCollectionTypeLookup = new DevExpress.XtraEditors.LookUpEdit();
            this.collectionLookup = new DevExpress.XtraEditors.GridLookUpEdit();
            this.bindingSourceCollections = new System.Windows.Forms.BindingSource(this.components);
            this.gridLookUpEditCollectionsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.newCollectionNameEdit = new MineSched.UI.DX.Editors.NameEdit();
            this.stringFileEdit = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupHaulRoutes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupCollection = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCollectionName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCollectionType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemImportContent = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptyVelocityDFieldCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fullVelocityDFieldCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.benchStringRangeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rampStringRangeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.haulRoutePrefixEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioImportContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCollectionTypeLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCollections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditCollectionsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCollectionNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringFileEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupHaulRoutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCollectionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCollectionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemImportContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.emptyVelocityDFieldCombo);
            this.layoutControl1.Controls.Add(this.fullVelocityDFieldCombo);
            this.layoutControl1.Controls.Add(this.benchStringRangeEdit);
            this.layoutControl1.Controls.Add(this.rampStringRangeEdit);
            this.layoutControl1.Controls.Add(this.haulRoutePrefixEdit);
            this.layoutControl1.Controls.Add(this.radioImportContent);
            this.layoutControl1.Controls.Add(this.newCollectionTypeLookup);
            this.layoutControl1.Controls.Add(this.collectionLookup);
            this.layoutControl1.Controls.Add(this.newCollectionNameEdit);
            this.layoutControl1.Controls.Add(this.stringFileEdit);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(494, 224, 250, 350);
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // emptyVelocityDFieldCombo
            // 
            resources.ApplyResources(this.emptyVelocityDFieldCombo, "emptyVelocityDFieldCombo");
            this.emptyVelocityDFieldCombo.Name = "emptyVelocityDFieldCombo";
            this.emptyVelocityDFieldCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("emptyVelocityDFieldCombo.Properties.Buttons"))))});
            this.helpProviderComponent.SetShowHelp(this.emptyVelocityDFieldCombo, ((bool)(resources.GetObject("emptyVelocityDFieldCombo.ShowHelp"))));
            this.emptyVelocityDFieldCombo.EditValueChanged += new System.EventHandler(this.ValidatedField_EditValueChanged);
            // 
            // fullVelocityDFieldCombo
            // 
            resources.ApplyResources(this.fullVelocityDFieldCombo, "fullVelocityDFieldCombo");
            this.fullVelocityDFieldCombo.Name = "fullVelocityDFieldCombo";
            this.fullVelocityDFieldCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fullVelocityDFieldCombo.Properties.Buttons"))))});
            this.helpProviderComponent.SetShowHelp(this.fullVelocityDFieldCombo, ((bool)(resources.GetObject("fullVelocityDFieldCombo.ShowHelp"))));
            this.fullVelocityDFieldCombo.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.VelocityDFieldCombo_InvalidValue);
            this.fullVelocityDFieldCombo.EditValueChanged += new System.EventHandler(this.ValidatedField_EditValueChanged);
            // 
            // benchStringRangeEdit
            // 
            resources.ApplyResources(this.benchStringRangeEdit, "benchStringRangeEdit");
            this.benchStringRangeEdit.Name = "benchStringRangeEdit";
            // 
            // rampStringRangeEdit
            // 
            resources.ApplyResources(this.rampStringRangeEdit, "rampStringRangeEdit");
            this.rampStringRangeEdit.Name = "rampStringRangeEdit";
            this.helpProviderComponent.SetShowHelp(this.rampStringRangeEdit, ((bool)(resources.GetObject("rampStringRangeEdit.ShowHelp"))));
            this.rampStringRangeEdit.EditValueChanged += new System.EventHandler(this.ValidatedField_EditValueChanged);
            // 
            // haulRoutePrefixEdit
            // 
            resources.ApplyResources(this.haulRoutePrefixEdit, "haulRoutePrefixEdit");
            this.haulRoutePrefixEdit.Name = "haulRoutePrefixEdit";
            this.haulRoutePrefixEdit.EditValueChanged += new System.EventHandler(this.ValidatedField_EditValueChanged);
            // 
            // radioImportContent
            // 
            this.radioImportContent.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.radioImportContent, "radioImportContent");
            this.radioImportContent.Name = "radioImportContent";
            this.radioImportContent.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioImportContent.Properties.Items"), resources.GetString("radioImportContent.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioImportContent.Properties.Items2"), resources.GetString("radioImportContent.Properties.Items3"))});
            // 
            // newCollectionTypeLookup
            // 
            resources.ApplyResources(this.newCollectionTypeLookup, "newCollectionTypeLookup");
            this.newCollectionTypeLookup.Name = "newCollectionTypeLookup";
            this.newCollectionTypeLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("newCollectionTypeLookup.Properties.Buttons"))))});
            this.newCollectionTypeLookup.Properties.PopupSizeable = false;
            // 
            // collectionLookup
            // 
            resources.ApplyResources(this.collectionLookup, "collectionLookup");
            this.collectionLookup.Name = "collectionLookup";
            this.collectionLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("collectionLookup.Properties.Buttons"))))});
            this.collectionLookup.Properties.DataSource = this.bindingSourceCollections;
            this.collectionLookup.Properties.DisplayMember = "Name";
            this.collectionLookup.Properties.PopupSizeable = false;
            this.collectionLookup.Properties.ShowFooter = false;
            this.collectionLookup.Properties.ShowPopupShadow = false;
            this.collectionLookup.Properties.View = this.gridLookUpEditCollectionsView;
            this.collectionLookup.EditValueChanged += new System.EventHandler(this.CollectionLookup_EditValueChanged);
            // 
            // bindingSourceCollections
            // 
            this.bindingSourceCollections.DataSource = typeof(MineSched.Model.Haulage.HaulLineCollection);
            // 
            // gridLookUpEditCollectionsView
            // 
            this.gridLookUpEditCollectionsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colCollectionType});
            this.gridLookUpEditCollectionsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridLookUpEditCollectionsView.Name = "gridLookUpEditCollectionsView";
            this.gridLookUpEditCollectionsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridLookUpEditCollectionsView.OptionsBehavior.ReadOnly = true;
            this.gridLookUpEditCollectionsView.OptionsCustomization.AllowColumnMoving = false;
            this.gridLookUpEditCollectionsView.OptionsCustomization.AllowColumnResizing = false;
            this.gridLookUpEditCollectionsView.OptionsCustomization.AllowFilter = false;
            this.gridLookUpEditCollectionsView.OptionsCustomization.AllowGroup = false;
            this.gridLookUpEditCollectionsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridLookUpEditCollectionsView.OptionsCustomization.AllowSort = false;
            this.gridLookUpEditCollectionsView.OptionsFind.AllowFindPanel = false;
            this.gridLookUpEditCollectionsView.OptionsMenu.EnableColumnMenu = false;
            this.gridLookUpEditCollectionsView.OptionsMenu.EnableFooterMenu = false;
            this.gridLookUpEditCollectionsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridLookUpEditCollectionsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEditCollectionsView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridLookUpEditCollectionsView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridLookUpEditCollectionsView.OptionsView.ShowColumnHeaders = false;
            this.gridLookUpEditCollectionsView.OptionsView.ShowDetailButtons = false;
            this.gridLookUpEditCollectionsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridLookUpEditCollectionsView.OptionsView.ShowGroupPanel = false;
            this.gridLookUpEditCollectionsView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridLookUpEditCollectionsView.OptionsView.ShowIndicator = false;
            this.gridLookUpEditCollectionsView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridLookUpEditCollectionsView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridLookUpEditCollectionsView_CustomDrawCell);
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            resources.ApplyResources(this.colName, "colName");
            // 
            // colCollectionType
            // 
            this.colCollectionType.AppearanceCell.Options.UseTextOptions = true;
            this.colCollectionType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colCollectionType.FieldName = "CollectionType";
            this.colCollectionType.Name = "colCollectionType";
            resources.ApplyResources(this.colCollectionType, "colCollectionType");
            // 
            // newCollectionNameEdit
            // 
            resources.ApplyResources(this.newCollectionNameEdit, "newCollectionNameEdit");
            this.newCollectionNameEdit.Name = "newCollectionNameEdit";
            this.newCollectionNameEdit.EditValueChanged += new System.EventHandler(this.ValidatedField_EditValueChanged);
            // 
            // stringFileEdit
            // 
            resources.ApplyResources(this.stringFileEdit, "stringFileEdit");
            this.stringFileEdit.Name = "stringFileEdit";
            this.stringFileEdit.Properties.ReadOnly = true;
            this.stringFileEdit.Properties.ValidateOnEnterKey = true;
            this.stringFileEdit.EditValueChanged += new System.EventHandler(this.ValidatedField_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutGroupHaulRoutes,
            this.layoutGroupCollection,
            this.layoutItemImportContent,
            this.emptySpaceItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(364, 410);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.stringFileEdit;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(360, 30);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutGroupHaulRoutes
            // 
            this.layoutGroupHaulRoutes.AppearanceGroup.Font = ((System.Drawing.Font)(resources.GetObject("layoutGroupHaulRoutes.AppearanceGroup.Font")));
            this.layoutGroupHaulRoutes.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.layoutGroupHaulRoutes, "layoutGroupHaulRoutes");
            this.layoutGroupHaulRoutes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem7,
            this.layoutControlItem4,
            this.layoutControlItem11,
            this.layoutControlItem6});
            this.layoutGroupHaulRoutes.Location = new System.Drawing.Point(0, 212);
            this.layoutGroupHaulRoutes.Name = "layoutGroupHaulRoutes";
            this.layoutGroupHaulRoutes.Size = new System.Drawing.Size(360, 176);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.haulRoutePrefixEdit;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(352, 30);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem7.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlItem7.Control = this.benchStringRangeEdit;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(167, 30);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(352, 30);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.rampStringRangeEdit;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(167, 30);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(352, 30);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.fullVelocityDFieldCombo;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(352, 30);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.emptyVelocityDFieldCombo;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(352, 30);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutGroupCollection
            // 
            this.layoutGroupCollection.AppearanceGroup.Font = ((System.Drawing.Font)(resources.GetObject("layoutGroupCollection.AppearanceGroup.Font")));
            this.layoutGroupCollection.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.layoutGroupCollection, "layoutGroupCollection");
            this.layoutGroupCollection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutItemCollectionName,
            this.layoutItemCollectionType});
            this.layoutGroupCollection.Location = new System.Drawing.Point(0, 96);
            this.layoutGroupCollection.Name = "layoutGroupCollection";
            this.layoutGroupCollection.Size = new System.Drawing.Size(360, 116);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.collectionLookup;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(352, 30);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutItemCollectionName
            // 
            this.layoutItemCollectionName.Control = this.newCollectionNameEdit;
            resources.ApplyResources(this.layoutItemCollectionName, "layoutItemCollectionName");
            this.layoutItemCollectionName.Location = new System.Drawing.Point(0, 30);
            this.layoutItemCollectionName.Name = "layoutItemCollectionName";
            this.layoutItemCollectionName.Size = new System.Drawing.Size(352, 30);
            this.layoutItemCollectionName.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutItemCollectionType
            // 
            this.layoutItemCollectionType.Control = this.newCollectionTypeLookup;
            resources.ApplyResources(this.layoutItemCollectionType, "layoutItemCollectionType");
            this.layoutItemCollectionType.Location = new System.Drawing.Point(0, 60);
            this.layoutItemCollectionType.Name = "layoutItemCollectionType";
            this.layoutItemCollectionType.Size = new System.Drawing.Size(352, 30);
            this.layoutItemCollectionType.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutItemImportContent
            // 
            this.layoutItemImportContent.Control = this.radioImportContent;
            resources.ApplyResources(this.layoutItemImportContent, "layoutItemImportContent");
            this.layoutItemImportContent.Location = new System.Drawing.Point(0, 30);
            this.layoutItemImportContent.MaxSize = new System.Drawing.Size(317, 66);
            this.layoutItemImportContent.MinSize = new System.Drawing.Size(317, 66);
            this.layoutItemImportContent.Name = "layoutItemImportContent";
            this.layoutItemImportContent.Size = new System.Drawing.Size(360, 66);
            this.layoutItemImportContent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemImportContent.TextSize = new System.Drawing.Size(104, 13);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem6, "emptySpaceItem6");
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 388);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(360, 18);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ImportGeometryUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ImportGeometryUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptyVelocityDFieldCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fullVelocityDFieldCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.benchStringRangeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rampStringRangeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.haulRoutePrefixEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioImportContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCollectionTypeLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCollections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditCollectionsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newCollectionNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringFileEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupHaulRoutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCollectionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCollectionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemImportContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
        private DX.Editors.NameEdit newCollectionNameEdit;
        private System.Windows.Forms.BindingSource bindingSourceCollections;
        private DevExpress.XtraEditors.GridLookUpEdit collectionLookup;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEditCollectionsView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectionType;
        private DevExpress.XtraEditors.LookUpEdit newCollectionTypeLookup;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCollectionName;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCollectionType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.TextEdit stringFileEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.TextEdit benchStringRangeEdit;
        private DevExpress.XtraEditors.TextEdit rampStringRangeEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupHaulRoutes;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupCollection;
        private DevExpress.XtraEditors.RadioGroup radioImportContent;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemImportContent;
        private DX.Editors.NameEdit haulRoutePrefixEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.ComboBoxEdit emptyVelocityDFieldCombo;
        private DevExpress.XtraEditors.ComboBoxEdit fullVelocityDFieldCombo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    }
}
