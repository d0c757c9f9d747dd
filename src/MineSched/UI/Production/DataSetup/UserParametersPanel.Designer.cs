namespace MineSched.UI.Production.DataSetup
{
	partial class UserParametersPanel
	{
		private System.ComponentModel.IContainer components;
		private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
		private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
		private System.Windows.Forms.BindingSource userDefinedParameterDefinitionsBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colCode;
		private DevExpress.XtraGrid.Columns.GridColumn colWeightBy;
		private DevExpress.XtraGrid.Columns.GridColumn colBackgroundValue;
		private DevExpress.XtraGrid.Columns.GridColumn colComments;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpWeightBy;
		private System.Windows.Forms.BindingSource enumValueBindingSource;
		private MineSched.UI.DX.CommonListControls commonListControls1;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private System.Windows.Forms.ImageList imageListHeaderIcons;
		private MineSched.UI.DX.Editors.RepositoryItemNameEdit repositoryItemTextEditCode;
		private DevExpress.XtraGrid.Columns.GridColumn colType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookupType;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserParametersPanel));
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
			this.userDefinedParameterDefinitionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
			this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEditCode = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
			this.colWeightBy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpWeightBy = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.enumValueBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.colBackgroundValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookupType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
			this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userDefinedParameterDefinitionsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpWeightBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumValueBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookupType)).BeginInit();
			this.SuspendLayout();
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// gridControl1
			// 
			this.gridControl1.DataSource = this.userDefinedParameterDefinitionsBindingSource;
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemLookUpWeightBy,
			this.repositoryItemMemoExEdit1,
			this.repositoryItemCheckEdit1,
			this.repositoryItemTextEditCode,
			this.repositoryItemLookupType});
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// userDefinedParameterDefinitionsBindingSource
			// 
			this.userDefinedParameterDefinitionsBindingSource.DataSource = typeof(MineSched.Model.UserDefinedParameterDefinition);
			// 
			// gridView1
			// 
			this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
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
			this.colCode,
			this.colWeightBy,
			this.colBackgroundValue,
			this.colComments,
			this.colType});
			this.gridView1.CommonControls = this.commonListControls1;
			styleFormatCondition1.ApplyToRow = true;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = true;
			styleFormatCondition2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
			styleFormatCondition2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
			styleFormatCondition2.Appearance.Options.UseBackColor = true;
			styleFormatCondition2.Appearance.Options.UseForeColor = true;
			styleFormatCondition2.ApplyToRow = true;
			styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition2.Value1 = false;
			this.gridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
			styleFormatCondition1,
			styleFormatCondition2});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Images = this.imageListHeaderIcons;
			resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
			appearanceObjectEx3.Options.UseBackColor = true;
			appearanceObjectEx3.Options.UseForeColor = true;
			this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
			this.gridView1.IndicatorWidth = 32;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// colCode
			// 
			resources.ApplyResources(this.colCode, "colCode");
			this.colCode.ColumnEdit = this.repositoryItemTextEditCode;
			this.colCode.FieldName = "Code";
			this.colCode.Name = "colCode";
			// 
			// repositoryItemTextEditCode
			// 
			resources.ApplyResources(this.repositoryItemTextEditCode, "repositoryItemTextEditCode");
			this.repositoryItemTextEditCode.Name = "repositoryItemTextEditCode";
			this.repositoryItemTextEditCode.ValidateOnEnterKey = true;
			// 
			// colWeightBy
			// 
			resources.ApplyResources(this.colWeightBy, "colWeightBy");
			this.colWeightBy.ColumnEdit = this.repositoryItemLookUpWeightBy;
			this.colWeightBy.FieldName = "WeightBy";
			this.colWeightBy.Name = "colWeightBy";
			// 
			// repositoryItemLookUpWeightBy
			// 
			resources.ApplyResources(this.repositoryItemLookUpWeightBy, "repositoryItemLookUpWeightBy");
			this.repositoryItemLookUpWeightBy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpWeightBy.Buttons"))))});
			this.repositoryItemLookUpWeightBy.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpWeightBy.Columns"), resources.GetString("repositoryItemLookUpWeightBy.Columns1"), ((int)(resources.GetObject("repositoryItemLookUpWeightBy.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpWeightBy.Columns3"))), resources.GetString("repositoryItemLookUpWeightBy.Columns4"), ((bool)(resources.GetObject("repositoryItemLookUpWeightBy.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpWeightBy.Columns6"))))});
			this.repositoryItemLookUpWeightBy.DataSource = this.enumValueBindingSource;
			this.repositoryItemLookUpWeightBy.DisplayMember = "DisplayValue";
			this.repositoryItemLookUpWeightBy.Name = "repositoryItemLookUpWeightBy";
			this.repositoryItemLookUpWeightBy.ShowFooter = false;
			this.repositoryItemLookUpWeightBy.ShowHeader = false;
			this.repositoryItemLookUpWeightBy.ShowLines = false;
			this.repositoryItemLookUpWeightBy.ValueMember = "StringValue";
			// 
			// enumValueBindingSource
			// 
			this.enumValueBindingSource.DataSource = typeof(MineSched.Util.Localization.EnumValue);
			// 
			// colBackgroundValue
			// 
			resources.ApplyResources(this.colBackgroundValue, "colBackgroundValue");
			this.colBackgroundValue.FieldName = "BackgroundValue";
			this.colBackgroundValue.Name = "colBackgroundValue";
			// 
			// colComments
			// 
			resources.ApplyResources(this.colComments, "colComments");
			this.colComments.ColumnEdit = this.repositoryItemMemoExEdit1;
			this.colComments.FieldName = "Comments";
			this.colComments.MinWidth = 90;
			this.colComments.Name = "colComments";
			this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			// 
			// repositoryItemMemoExEdit1
			// 
			resources.ApplyResources(this.repositoryItemMemoExEdit1, "repositoryItemMemoExEdit1");
			this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
			this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
			this.repositoryItemMemoExEdit1.PopupFormSize = new System.Drawing.Size(300, 150);
			this.repositoryItemMemoExEdit1.ShowIcon = false;
			// 
			// colType
			// 
			this.colType.ColumnEdit = this.repositoryItemLookupType;
			this.colType.FieldName = "Type";
			this.colType.Name = "colType";
			resources.ApplyResources(this.colType, "colType");
			// 
			// repositoryItemLookupType
			// 
			resources.ApplyResources(this.repositoryItemLookupType, "repositoryItemLookupType");
			this.repositoryItemLookupType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookupType.Buttons"))))});
			this.repositoryItemLookupType.DataSource = this.enumValueBindingSource;
			this.repositoryItemLookupType.DisplayMember = "DisplayValue";
			this.repositoryItemLookupType.Name = "repositoryItemLookupType";
			this.repositoryItemLookupType.ValueMember = "StringValue";
			// 
			// commonListControls1
			// 
			this.commonListControls1.AddButtonCaption = "Insert";
			resources.ApplyResources(this.commonListControls1, "commonListControls1");
			this.commonListControls1.Caption = "User parameters";
			this.commonListControls1.Name = "commonListControls1";
			this.commonListControls1.RemoveButtonCaption = "Delete";
			// 
			// imageListHeaderIcons
			// 
			this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
			this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
			this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
			// 
			// UserParametersPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.commonListControls1);
			this.Name = "UserParametersPanel";
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userDefinedParameterDefinitionsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpWeightBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumValueBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookupType)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
