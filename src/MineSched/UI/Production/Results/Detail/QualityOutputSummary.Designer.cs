namespace MineSched.UI.Production.Results.Detail
{
    partial class QualityOutputSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualityOutputSummary));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlMaterialClasses = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.projectOutputElementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewMaterialClasses = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colProjectOptionalField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBoxProjectOptionalField = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colQuality = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ButtonEditQuality = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colMaterialClassesWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WildcardEditMaterials = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
            this.colUserProjectOptionalField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageLabel = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelNoQualities = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMaterialClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectOutputElementBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMaterialClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxProjectOptionalField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEditQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WildcardEditMaterials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageGrid.SuspendLayout();
            this.xtraTabPageLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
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
            // gridControlMaterialClasses
            // 
            this.gridControlMaterialClasses.DataSource = this.projectOutputElementBindingSource;
            resources.ApplyResources(this.gridControlMaterialClasses, "gridControlMaterialClasses");
            this.gridControlMaterialClasses.MainView = this.gridViewMaterialClasses;
            this.gridControlMaterialClasses.Name = "gridControlMaterialClasses";
            this.gridControlMaterialClasses.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ComboBoxProjectOptionalField,
            this.WildcardEditMaterials,
            this.ButtonEditQuality});
            this.gridControlMaterialClasses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMaterialClasses});
            // 
            // projectOutputElementBindingSource
            // 
            this.projectOutputElementBindingSource.DataSource = typeof(MineSched.Model.Results.MSProjectOutputElement);
            // 
            // gridViewMaterialClasses
            // 
            this.gridViewMaterialClasses.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewMaterialClasses.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewMaterialClasses.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            this.gridViewMaterialClasses.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewMaterialClasses.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewMaterialClasses.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewMaterialClasses.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewMaterialClasses.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewMaterialClasses.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewMaterialClasses.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewMaterialClasses.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewMaterialClasses.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewMaterialClasses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colProjectOptionalField,
            this.colQuality,
            this.colMaterialClassesWildcard,
            this.colUserProjectOptionalField});
            this.gridViewMaterialClasses.CommonControls = this.commonListControls1;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            this.gridViewMaterialClasses.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gridViewMaterialClasses.GridControl = this.gridControlMaterialClasses;
            this.gridViewMaterialClasses.Images = this.imageListHeaderIcons;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewMaterialClasses.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewMaterialClasses.IndicatorWidth = 32;
            this.gridViewMaterialClasses.Name = "gridViewMaterialClasses";
            this.gridViewMaterialClasses.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewMaterialClasses.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewMaterialClasses.OptionsCustomization.AllowFilter = false;
            this.gridViewMaterialClasses.OptionsCustomization.AllowGroup = false;
            this.gridViewMaterialClasses.OptionsCustomization.AllowSort = false;
            this.gridViewMaterialClasses.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewMaterialClasses.OptionsSelection.MultiSelect = true;
            this.gridViewMaterialClasses.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewMaterialClasses.OptionsView.ShowGroupPanel = false;
            // 
            // colProjectOptionalField
            // 
            resources.ApplyResources(this.colProjectOptionalField, "colProjectOptionalField");
            this.colProjectOptionalField.ColumnEdit = this.ComboBoxProjectOptionalField;
            this.colProjectOptionalField.FieldName = "ProjectOptionalField";
            this.colProjectOptionalField.Name = "colProjectOptionalField";
            // 
            // ComboBoxProjectOptionalField
            // 
            resources.ApplyResources(this.ComboBoxProjectOptionalField, "ComboBoxProjectOptionalField");
            this.ComboBoxProjectOptionalField.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBoxProjectOptionalField.Buttons"))))});
            this.ComboBoxProjectOptionalField.Items.AddRange(new object[] {
            resources.GetString("ComboBoxProjectOptionalField.Items"),
            resources.GetString("ComboBoxProjectOptionalField.Items1"),
            resources.GetString("ComboBoxProjectOptionalField.Items2"),
            resources.GetString("ComboBoxProjectOptionalField.Items3"),
            resources.GetString("ComboBoxProjectOptionalField.Items4"),
            resources.GetString("ComboBoxProjectOptionalField.Items5"),
            resources.GetString("ComboBoxProjectOptionalField.Items6"),
            resources.GetString("ComboBoxProjectOptionalField.Items7"),
            resources.GetString("ComboBoxProjectOptionalField.Items8"),
            resources.GetString("ComboBoxProjectOptionalField.Items9"),
            resources.GetString("ComboBoxProjectOptionalField.Items10"),
            resources.GetString("ComboBoxProjectOptionalField.Items11"),
            resources.GetString("ComboBoxProjectOptionalField.Items12"),
            resources.GetString("ComboBoxProjectOptionalField.Items13"),
            resources.GetString("ComboBoxProjectOptionalField.Items14"),
            resources.GetString("ComboBoxProjectOptionalField.Items15"),
            resources.GetString("ComboBoxProjectOptionalField.Items16"),
            resources.GetString("ComboBoxProjectOptionalField.Items17"),
            resources.GetString("ComboBoxProjectOptionalField.Items18"),
            resources.GetString("ComboBoxProjectOptionalField.Items19"),
            resources.GetString("ComboBoxProjectOptionalField.Items20"),
            resources.GetString("ComboBoxProjectOptionalField.Items21"),
            resources.GetString("ComboBoxProjectOptionalField.Items22"),
            resources.GetString("ComboBoxProjectOptionalField.Items23"),
            resources.GetString("ComboBoxProjectOptionalField.Items24"),
            resources.GetString("ComboBoxProjectOptionalField.Items25"),
            resources.GetString("ComboBoxProjectOptionalField.Items26"),
            resources.GetString("ComboBoxProjectOptionalField.Items27"),
            resources.GetString("ComboBoxProjectOptionalField.Items28"),
            resources.GetString("ComboBoxProjectOptionalField.Items29"),
            resources.GetString("ComboBoxProjectOptionalField.Items30"),
            resources.GetString("ComboBoxProjectOptionalField.Items31"),
            resources.GetString("ComboBoxProjectOptionalField.Items32"),
            resources.GetString("ComboBoxProjectOptionalField.Items33"),
            resources.GetString("ComboBoxProjectOptionalField.Items34"),
            resources.GetString("ComboBoxProjectOptionalField.Items35"),
            resources.GetString("ComboBoxProjectOptionalField.Items36"),
            resources.GetString("ComboBoxProjectOptionalField.Items37"),
            resources.GetString("ComboBoxProjectOptionalField.Items38"),
            resources.GetString("ComboBoxProjectOptionalField.Items39"),
            resources.GetString("ComboBoxProjectOptionalField.Items40"),
            resources.GetString("ComboBoxProjectOptionalField.Items41"),
            resources.GetString("ComboBoxProjectOptionalField.Items42"),
            resources.GetString("ComboBoxProjectOptionalField.Items43"),
            resources.GetString("ComboBoxProjectOptionalField.Items44"),
            resources.GetString("ComboBoxProjectOptionalField.Items45"),
            resources.GetString("ComboBoxProjectOptionalField.Items46"),
            resources.GetString("ComboBoxProjectOptionalField.Items47"),
            resources.GetString("ComboBoxProjectOptionalField.Items48"),
            resources.GetString("ComboBoxProjectOptionalField.Items49")});
            this.ComboBoxProjectOptionalField.Name = "ComboBoxProjectOptionalField";
            // 
            // colQuality
            // 
            resources.ApplyResources(this.colQuality, "colQuality");
            this.colQuality.ColumnEdit = this.ButtonEditQuality;
            this.colQuality.FieldName = "Quality";
            this.colQuality.Name = "colQuality";
            // 
            // ButtonEditQuality
            // 
            resources.ApplyResources(this.ButtonEditQuality, "ButtonEditQuality");
            this.ButtonEditQuality.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ButtonEditQuality.Buttons"))))});
            this.ButtonEditQuality.Name = "ButtonEditQuality";
            this.ButtonEditQuality.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEditQuality_ButtonClick);
            // 
            // colMaterialClassesWildcard
            // 
            resources.ApplyResources(this.colMaterialClassesWildcard, "colMaterialClassesWildcard");
            this.colMaterialClassesWildcard.ColumnEdit = this.WildcardEditMaterials;
            this.colMaterialClassesWildcard.FieldName = "MaterialClassesWildcard";
            this.colMaterialClassesWildcard.Name = "colMaterialClassesWildcard";
            // 
            // WildcardEditMaterials
            // 
            resources.ApplyResources(this.WildcardEditMaterials, "WildcardEditMaterials");
            this.WildcardEditMaterials.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("WildcardEditMaterials.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("WildcardEditMaterials.Buttons1"))), resources.GetString("WildcardEditMaterials.Buttons2"), ((int)(resources.GetObject("WildcardEditMaterials.Buttons3"))), ((bool)(resources.GetObject("WildcardEditMaterials.Buttons4"))), ((bool)(resources.GetObject("WildcardEditMaterials.Buttons5"))), ((bool)(resources.GetObject("WildcardEditMaterials.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("WildcardEditMaterials.Buttons7"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("WildcardEditMaterials.Buttons8"), null, null, ((bool)(resources.GetObject("WildcardEditMaterials.Buttons9"))))});
            this.WildcardEditMaterials.Name = "WildcardEditMaterials";
            this.WildcardEditMaterials.ShowWildcardNothing = false;
            // 
            // colUserProjectOptionalField
            // 
            resources.ApplyResources(this.colUserProjectOptionalField, "colUserProjectOptionalField");
            this.colUserProjectOptionalField.FieldName = "UserProjectOptionalField";
            this.colUserProjectOptionalField.Name = "colUserProjectOptionalField";
            // 
            // commonListControls1
            // 
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Qualities";
            this.commonListControls1.Name = "commonListControls1";
            // 
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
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
            this.xtraTabPageGrid.Controls.Add(this.gridControlMaterialClasses);
            this.xtraTabPageGrid.Name = "xtraTabPageGrid";
            resources.ApplyResources(this.xtraTabPageGrid, "xtraTabPageGrid");
            // 
            // xtraTabPageLabel
            // 
            this.xtraTabPageLabel.Controls.Add(this.panelControl1);
            this.xtraTabPageLabel.Name = "xtraTabPageLabel";
            resources.ApplyResources(this.xtraTabPageLabel, "xtraTabPageLabel");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelNoQualities);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelNoQualities
            // 
            this.labelNoQualities.AllowDrop = true;
            resources.ApplyResources(this.labelNoQualities, "labelNoQualities");
            this.labelNoQualities.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelNoQualities.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelNoQualities.Appearance.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelNoQualities.Appearance.Options.UseBackColor = true;
            this.labelNoQualities.Appearance.Options.UseFont = true;
            this.labelNoQualities.Appearance.Options.UseForeColor = true;
            this.labelNoQualities.Appearance.Options.UseTextOptions = true;
            this.labelNoQualities.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoQualities.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelNoQualities.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelNoQualities.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelNoQualities.LookAndFeel.UseWindowsXPTheme = true;
            this.labelNoQualities.Name = "labelNoQualities";
            // 
            // QualityOutputSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.commonListControls1);
            this.Name = "QualityOutputSummary";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMaterialClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectOutputElementBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMaterialClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxProjectOptionalField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEditQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WildcardEditMaterials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageGrid.ResumeLayout(false);
            this.xtraTabPageLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MineSched.UI.DX.Grids.MineSchedGridControl gridControlMaterialClasses;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewMaterialClasses;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private System.Windows.Forms.BindingSource projectOutputElementBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectOptionalField;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxProjectOptionalField;
        private DevExpress.XtraGrid.Columns.GridColumn colQuality;
        private DevExpress.XtraGrid.Columns.GridColumn colMaterialClassesWildcard;
        private DevExpress.XtraGrid.Columns.GridColumn colUserProjectOptionalField;
        private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit WildcardEditMaterials;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonEditQuality;
        private System.Windows.Forms.ImageList imageListHeaderIcons;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGrid;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLabel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelNoQualities;
    }
}
