namespace MineSched.UI.Production.Results.Detail
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;

    using MineSched.Model.Results;
    using MineSched.UI.DX;
    using MineSched.UI.DX.Grids;

    partial class PolygonDescriptionsSummary
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolygonDescriptionsSummary));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.AppearanceObjectEx appearanceObject1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObject2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObject3 = new DevExpress.Utils.AppearanceObjectEx();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkEditUsePolyDescInName = new MineSched.UI.DX.MineSchedCheckEdit();
            this.msProjectOutputSettingsbindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelNoPolyDesc = new System.Windows.Forms.Label();
            this.gridControlPolygonDescriptions = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.polygonDescriptionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewPolygonDescriptions = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colDField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBoxDField = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colMSProjectField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBoxProjectField = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.commonListControlsPolyDescriptions = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEditTaskNameDField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabPageLabel = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePolyDescInName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msProjectOutputSettingsbindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPolygonDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polygonDescriptionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPolygonDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxDField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxProjectField)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTaskNameDField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.xtraTabPageLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.MinWidth = 32;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            // 
            // checkEditUsePolyDescInName
            // 
            this.checkEditUsePolyDescInName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "UsePolyDescriptionsInName", true));
            resources.ApplyResources(this.checkEditUsePolyDescInName, "checkEditUsePolyDescInName");
            this.checkEditUsePolyDescInName.Name = "checkEditUsePolyDescInName";
            this.checkEditUsePolyDescInName.Properties.Caption = resources.GetString("checkEditUsePolyDescInName.Properties.Caption");
            this.helpProviderComponent.SetShowHelp(this.checkEditUsePolyDescInName, ((bool)(resources.GetObject("checkEditUsePolyDescInName.ShowHelp"))));
            resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
            toolTipItem1.LeftIndent = 6;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.checkEditUsePolyDescInName.SuperTip = superToolTip1;
            this.checkEditUsePolyDescInName.CheckedChanged += new System.EventHandler(this.checkEditUsePolyDescInName_CheckedChanged);
            // 
            // msProjectOutputSettingsbindingSource
            // 
            this.msProjectOutputSettingsbindingSource.DataSource = typeof(MineSched.Model.MSProjectOutputSettings);
            // 
            // labelNoPolyDesc
            // 
            resources.ApplyResources(this.labelNoPolyDesc, "labelNoPolyDesc");
            this.labelNoPolyDesc.BackColor = System.Drawing.Color.Transparent;
            this.labelNoPolyDesc.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPolyDesc.Name = "labelNoPolyDesc";
            // 
            // gridControlPolygonDescriptions
            // 
            resources.ApplyResources(this.gridControlPolygonDescriptions, "gridControlPolygonDescriptions");
            this.tableLayoutPanel1.SetColumnSpan(this.gridControlPolygonDescriptions, 2);
            this.gridControlPolygonDescriptions.DataSource = this.polygonDescriptionBindingSource;
            this.gridControlPolygonDescriptions.MainView = this.gridViewPolygonDescriptions;
            this.gridControlPolygonDescriptions.Name = "gridControlPolygonDescriptions";
            this.gridControlPolygonDescriptions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ComboBoxDField,
            this.ComboBoxProjectField});
            this.helpProviderComponent.SetShowHelp(this.gridControlPolygonDescriptions, ((bool)(resources.GetObject("gridControlPolygonDescriptions.ShowHelp"))));
            this.gridControlPolygonDescriptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPolygonDescriptions});
            // 
            // polygonDescriptionBindingSource
            // 
            this.polygonDescriptionBindingSource.DataSource = typeof(MineSched.Model.Results.MSProjectOutputPolygonDescription);
            this.polygonDescriptionBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.MSProjectOutputPolygonDescriptions_ListChanged);
            // 
            // gridViewPolygonDescriptions
            // 
            this.gridViewPolygonDescriptions.ActiveColumnStyleAppearance = appearanceObject1;
            this.gridViewPolygonDescriptions.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewPolygonDescriptions.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewPolygonDescriptions.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewPolygonDescriptions.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewPolygonDescriptions.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewPolygonDescriptions.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewPolygonDescriptions.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewPolygonDescriptions.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewPolygonDescriptions.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewPolygonDescriptions.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObject2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObject2.Options.UseForeColor = true;
            this.gridViewPolygonDescriptions.CellValueDefaultAppearance = appearanceObject2;
            this.gridViewPolygonDescriptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colDField,
            this.colMSProjectField});
            this.gridViewPolygonDescriptions.CommonControls = this.commonListControlsPolyDescriptions;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            this.gridViewPolygonDescriptions.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gridViewPolygonDescriptions.GridControl = this.gridControlPolygonDescriptions;
            this.gridViewPolygonDescriptions.Images = this.imageListHeaderIcons;
            appearanceObject3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObject3.ForeColor = System.Drawing.Color.Gray;
            appearanceObject3.Options.UseBackColor = true;
            appearanceObject3.Options.UseForeColor = true;
            this.gridViewPolygonDescriptions.InactiveColumnStyleAppearance = appearanceObject3;
            this.gridViewPolygonDescriptions.IndicatorWidth = 32;
            this.gridViewPolygonDescriptions.Name = "gridViewPolygonDescriptions";
            this.gridViewPolygonDescriptions.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewPolygonDescriptions.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPolygonDescriptions.OptionsCustomization.AllowFilter = false;
            this.gridViewPolygonDescriptions.OptionsCustomization.AllowGroup = false;
            this.gridViewPolygonDescriptions.OptionsCustomization.AllowSort = false;
            this.gridViewPolygonDescriptions.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewPolygonDescriptions.OptionsSelection.MultiSelect = true;
            this.gridViewPolygonDescriptions.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewPolygonDescriptions.OptionsView.ShowGroupPanel = false;
            // 
            // colDField
            // 
            resources.ApplyResources(this.colDField, "colDField");
            this.colDField.ColumnEdit = this.ComboBoxDField;
            this.colDField.FieldName = "DField";
            this.colDField.Name = "colDField";
            // 
            // ComboBoxDField
            // 
            resources.ApplyResources(this.ComboBoxDField, "ComboBoxDField");
            this.ComboBoxDField.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBoxDField.Buttons"))))});
            this.ComboBoxDField.Items.AddRange(new object[] {
            resources.GetString("ComboBoxDField.Items"),
            resources.GetString("ComboBoxDField.Items1"),
            resources.GetString("ComboBoxDField.Items2"),
            resources.GetString("ComboBoxDField.Items3"),
            resources.GetString("ComboBoxDField.Items4"),
            resources.GetString("ComboBoxDField.Items5"),
            resources.GetString("ComboBoxDField.Items6"),
            resources.GetString("ComboBoxDField.Items7"),
            resources.GetString("ComboBoxDField.Items8"),
            resources.GetString("ComboBoxDField.Items9"),
            resources.GetString("ComboBoxDField.Items10"),
            resources.GetString("ComboBoxDField.Items11"),
            resources.GetString("ComboBoxDField.Items12"),
            resources.GetString("ComboBoxDField.Items13"),
            resources.GetString("ComboBoxDField.Items14"),
            resources.GetString("ComboBoxDField.Items15"),
            resources.GetString("ComboBoxDField.Items16"),
            resources.GetString("ComboBoxDField.Items17"),
            resources.GetString("ComboBoxDField.Items18"),
            resources.GetString("ComboBoxDField.Items19"),
            resources.GetString("ComboBoxDField.Items20"),
            resources.GetString("ComboBoxDField.Items21"),
            resources.GetString("ComboBoxDField.Items22"),
            resources.GetString("ComboBoxDField.Items23"),
            resources.GetString("ComboBoxDField.Items24"),
            resources.GetString("ComboBoxDField.Items25"),
            resources.GetString("ComboBoxDField.Items26"),
            resources.GetString("ComboBoxDField.Items27"),
            resources.GetString("ComboBoxDField.Items28"),
            resources.GetString("ComboBoxDField.Items29"),
            resources.GetString("ComboBoxDField.Items30"),
            resources.GetString("ComboBoxDField.Items31"),
            resources.GetString("ComboBoxDField.Items32"),
            resources.GetString("ComboBoxDField.Items33"),
            resources.GetString("ComboBoxDField.Items34"),
            resources.GetString("ComboBoxDField.Items35"),
            resources.GetString("ComboBoxDField.Items36"),
            resources.GetString("ComboBoxDField.Items37"),
            resources.GetString("ComboBoxDField.Items38"),
            resources.GetString("ComboBoxDField.Items39"),
            resources.GetString("ComboBoxDField.Items40"),
            resources.GetString("ComboBoxDField.Items41"),
            resources.GetString("ComboBoxDField.Items42"),
            resources.GetString("ComboBoxDField.Items43"),
            resources.GetString("ComboBoxDField.Items44"),
            resources.GetString("ComboBoxDField.Items45"),
            resources.GetString("ComboBoxDField.Items46"),
            resources.GetString("ComboBoxDField.Items47"),
            resources.GetString("ComboBoxDField.Items48"),
            resources.GetString("ComboBoxDField.Items49"),
            resources.GetString("ComboBoxDField.Items50"),
            resources.GetString("ComboBoxDField.Items51"),
            resources.GetString("ComboBoxDField.Items52"),
            resources.GetString("ComboBoxDField.Items53"),
            resources.GetString("ComboBoxDField.Items54"),
            resources.GetString("ComboBoxDField.Items55"),
            resources.GetString("ComboBoxDField.Items56"),
            resources.GetString("ComboBoxDField.Items57"),
            resources.GetString("ComboBoxDField.Items58"),
            resources.GetString("ComboBoxDField.Items59"),
            resources.GetString("ComboBoxDField.Items60"),
            resources.GetString("ComboBoxDField.Items61"),
            resources.GetString("ComboBoxDField.Items62"),
            resources.GetString("ComboBoxDField.Items63"),
            resources.GetString("ComboBoxDField.Items64"),
            resources.GetString("ComboBoxDField.Items65"),
            resources.GetString("ComboBoxDField.Items66"),
            resources.GetString("ComboBoxDField.Items67"),
            resources.GetString("ComboBoxDField.Items68"),
            resources.GetString("ComboBoxDField.Items69"),
            resources.GetString("ComboBoxDField.Items70"),
            resources.GetString("ComboBoxDField.Items71"),
            resources.GetString("ComboBoxDField.Items72"),
            resources.GetString("ComboBoxDField.Items73"),
            resources.GetString("ComboBoxDField.Items74"),
            resources.GetString("ComboBoxDField.Items75"),
            resources.GetString("ComboBoxDField.Items76"),
            resources.GetString("ComboBoxDField.Items77"),
            resources.GetString("ComboBoxDField.Items78"),
            resources.GetString("ComboBoxDField.Items79"),
            resources.GetString("ComboBoxDField.Items80"),
            resources.GetString("ComboBoxDField.Items81"),
            resources.GetString("ComboBoxDField.Items82"),
            resources.GetString("ComboBoxDField.Items83"),
            resources.GetString("ComboBoxDField.Items84"),
            resources.GetString("ComboBoxDField.Items85"),
            resources.GetString("ComboBoxDField.Items86"),
            resources.GetString("ComboBoxDField.Items87"),
            resources.GetString("ComboBoxDField.Items88"),
            resources.GetString("ComboBoxDField.Items89"),
            resources.GetString("ComboBoxDField.Items90"),
            resources.GetString("ComboBoxDField.Items91"),
            resources.GetString("ComboBoxDField.Items92"),
            resources.GetString("ComboBoxDField.Items93"),
            resources.GetString("ComboBoxDField.Items94"),
            resources.GetString("ComboBoxDField.Items95"),
            resources.GetString("ComboBoxDField.Items96"),
            resources.GetString("ComboBoxDField.Items97"),
            resources.GetString("ComboBoxDField.Items98")});
            this.ComboBoxDField.Name = "ComboBoxDField";
            // 
            // colMSProjectField
            // 
            resources.ApplyResources(this.colMSProjectField, "colMSProjectField");
            this.colMSProjectField.ColumnEdit = this.ComboBoxProjectField;
            this.colMSProjectField.FieldName = "MSProjectField";
            this.colMSProjectField.Name = "colMSProjectField";
            // 
            // ComboBoxProjectField
            // 
            resources.ApplyResources(this.ComboBoxProjectField, "ComboBoxProjectField");
            this.ComboBoxProjectField.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBoxProjectField.Buttons"))))});
            this.ComboBoxProjectField.Items.AddRange(new object[] {
            resources.GetString("ComboBoxProjectField.Items"),
            resources.GetString("ComboBoxProjectField.Items1"),
            resources.GetString("ComboBoxProjectField.Items2"),
            resources.GetString("ComboBoxProjectField.Items3"),
            resources.GetString("ComboBoxProjectField.Items4"),
            resources.GetString("ComboBoxProjectField.Items5"),
            resources.GetString("ComboBoxProjectField.Items6"),
            resources.GetString("ComboBoxProjectField.Items7"),
            resources.GetString("ComboBoxProjectField.Items8"),
            resources.GetString("ComboBoxProjectField.Items9"),
            resources.GetString("ComboBoxProjectField.Items10"),
            resources.GetString("ComboBoxProjectField.Items11"),
            resources.GetString("ComboBoxProjectField.Items12"),
            resources.GetString("ComboBoxProjectField.Items13"),
            resources.GetString("ComboBoxProjectField.Items14"),
            resources.GetString("ComboBoxProjectField.Items15"),
            resources.GetString("ComboBoxProjectField.Items16"),
            resources.GetString("ComboBoxProjectField.Items17"),
            resources.GetString("ComboBoxProjectField.Items18"),
            resources.GetString("ComboBoxProjectField.Items19"),
            resources.GetString("ComboBoxProjectField.Items20"),
            resources.GetString("ComboBoxProjectField.Items21"),
            resources.GetString("ComboBoxProjectField.Items22"),
            resources.GetString("ComboBoxProjectField.Items23"),
            resources.GetString("ComboBoxProjectField.Items24"),
            resources.GetString("ComboBoxProjectField.Items25"),
            resources.GetString("ComboBoxProjectField.Items26"),
            resources.GetString("ComboBoxProjectField.Items27"),
            resources.GetString("ComboBoxProjectField.Items28"),
            resources.GetString("ComboBoxProjectField.Items29")});
            this.ComboBoxProjectField.Name = "ComboBoxProjectField";
            // 
            // commonListControlsPolyDescriptions
            // 
            resources.ApplyResources(this.commonListControlsPolyDescriptions, "commonListControlsPolyDescriptions");
            this.commonListControlsPolyDescriptions.Caption = "Polygon descriptions";
            this.commonListControlsPolyDescriptions.Name = "commonListControlsPolyDescriptions";
            this.helpProviderComponent.SetShowHelp(this.commonListControlsPolyDescriptions, ((bool)(resources.GetObject("commonListControlsPolyDescriptions.ShowHelp"))));
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkEditUsePolyDescInName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxEditTaskNameDField, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gridControlPolygonDescriptions, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // comboBoxEditTaskNameDField
            // 
            resources.ApplyResources(this.comboBoxEditTaskNameDField, "comboBoxEditTaskNameDField");
            this.comboBoxEditTaskNameDField.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.msProjectOutputSettingsbindingSource, "NameDField", true));
            this.comboBoxEditTaskNameDField.Name = "comboBoxEditTaskNameDField";
            this.comboBoxEditTaskNameDField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditTaskNameDField.Properties.Buttons"))))});
            this.comboBoxEditTaskNameDField.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items1"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items2"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items3"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items4"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items5"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items6"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items7"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items8"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items9"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items10"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items11"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items12"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items13"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items14"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items15"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items16"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items17"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items18"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items19"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items20"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items21"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items22"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items23"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items24"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items25"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items26"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items27"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items28"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items29"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items30"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items31"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items32"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items33"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items34"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items35"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items36"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items37"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items38"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items39"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items40"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items41"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items42"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items43"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items44"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items45"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items46"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items47"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items48"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items49"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items50"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items51"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items52"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items53"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items54"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items55"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items56"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items57"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items58"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items59"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items60"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items61"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items62"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items63"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items64"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items65"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items66"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items67"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items68"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items69"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items70"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items71"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items72"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items73"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items74"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items75"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items76"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items77"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items78"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items79"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items80"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items81"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items82"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items83"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items84"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items85"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items86"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items87"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items88"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items89"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items90"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items91"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items92"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items93"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items94"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items95"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items96"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items97"),
            resources.GetString("comboBoxEditTaskNameDField.Properties.Items98")});
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelNoPolyDesc);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageGrid;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGrid,
            this.xtraTabPageLabel});
            // 
            // xtraTabPageGrid
            // 
            this.xtraTabPageGrid.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.xtraTabPageGrid, "xtraTabPageGrid");
            this.xtraTabPageGrid.Name = "xtraTabPageGrid";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // xtraTabPageLabel
            // 
            this.xtraTabPageLabel.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.xtraTabPageLabel, "xtraTabPageLabel");
            this.xtraTabPageLabel.Name = "xtraTabPageLabel";
            // 
            // PolygonDescriptionsSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.commonListControlsPolyDescriptions);
            this.Name = "PolygonDescriptionsSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePolyDescInName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.msProjectOutputSettingsbindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPolygonDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polygonDescriptionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPolygonDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxDField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxProjectField)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTaskNameDField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.xtraTabPageLabel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GridColumn colActive;
        private MineSchedCheckEdit checkEditUsePolyDescInName;
        private MineSchedGridControl gridControlPolygonDescriptions;
        private MineSchedGridView gridViewPolygonDescriptions;
        private RepositoryItemComboBox ComboBoxDField;
        private GridColumn colDField;
        private GridColumn colMSProjectField;
        private BindingSource polygonDescriptionBindingSource;
        private RepositoryItemComboBox ComboBoxProjectField;
        private ImageList imageListHeaderIcons;
        private ComboBoxEdit comboBoxEditTaskNameDField;
        private BindingSource msProjectOutputSettingsbindingSource;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelNoPolyDesc;
        private PanelControl panelControl1;
        private CommonListControls commonListControlsPolyDescriptions;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPageGrid;
        private XtraTabPage xtraTabPageLabel;
        private PanelControl panelControl2;
    }
}
