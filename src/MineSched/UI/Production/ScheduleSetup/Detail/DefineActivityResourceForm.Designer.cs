namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	partial class DefineActivityResourceForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			MineSched.UI.DX.StripButton closeStripButton = new MineSched.UI.DX.StripButton();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MineSched.UI.Production.ScheduleSetup.Detail.DefineActivityResourceForm));
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
			this.dialogButtonStrip1 = new MineSched.UI.DX.DialogButtonStrip();
			this.mineSchedGridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
			this.bindingSourceResources = new System.Windows.Forms.BindingSource(this.components);
			this.gridView = new MineSched.UI.DX.Grids.MineSchedGridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemNameEdit = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
			this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
			this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceResources)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
			this.SuspendLayout();
			// 
			// dialogButtonStrip1
			// 
			resources.ApplyResources(this.dialogButtonStrip1, "dialogButtonStrip1");
			closeStripButton.Caption = "Close";
			closeStripButton.Result = System.Windows.Forms.DialogResult.OK;
			this.dialogButtonStrip1.Buttons.AddRange(new MineSched.UI.DX.StripButton[] {
            closeStripButton});
			this.dialogButtonStrip1.Name = "dialogButtonStrip1";
			this.dialogButtonStrip1.UseDefaultButtons = false;
			this.dialogButtonStrip1.ButtonOKClicked += new System.EventHandler(this.dialogButtonStrip1_ButtonOKClicked);
			// 
			// mineSchedGridControl1
			// 
			this.mineSchedGridControl1.DataSource = this.bindingSourceResources;
			resources.ApplyResources(this.mineSchedGridControl1, "mineSchedGridControl1");
			this.mineSchedGridControl1.MainView = this.gridView;
			this.mineSchedGridControl1.Name = "mineSchedGridControl1";
			this.mineSchedGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemNameEdit});
			this.mineSchedGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// bindingSourceResources
			// 
			this.bindingSourceResources.DataSource = typeof(MineSched.Model.Resource);
			this.bindingSourceResources.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSourceResources_ListChanged);
			// 
			// gridView
			// 
			this.gridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
			this.gridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Empty.BackColor")));
			this.gridView.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Empty.BackColor2")));
			this.gridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.Empty.GradientMode")));
			this.gridView.Appearance.Empty.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
			this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
			this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
			this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
			appearanceObjectEx2.Options.UseForeColor = true;
			this.gridView.CellValueDefaultAppearance = appearanceObjectEx2;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName});
			this.gridView.CommonControls = this.commonListControls1;
			this.gridView.DisableVisualUpdatesWithMultipleSelectionEditing = false;
			this.gridView.GridControl = this.mineSchedGridControl1;
			resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
			appearanceObjectEx3.Options.UseBackColor = true;
			appearanceObjectEx3.Options.UseForeColor = true;
			this.gridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
			this.gridView.IndicatorWidth = 32;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsCustomization.AllowSort = false;
			this.gridView.OptionsDetail.EnableMasterViewMode = false;
			this.gridView.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.RowHeight = 48;
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.ColumnEdit = this.repositoryItemNameEdit;
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			// 
			// repositoryItemNameEdit
			// 
			resources.ApplyResources(this.repositoryItemNameEdit, "repositoryItemNameEdit");
			this.repositoryItemNameEdit.Name = "repositoryItemNameEdit";
			this.repositoryItemNameEdit.ValidateOnEnterKey = true;
			// 
			// commonListControls1
			// 
			this.commonListControls1.AddButtonCaption = "Insert";
			resources.ApplyResources(this.commonListControls1, "commonListControls1");
			this.commonListControls1.Caption = "";
			this.commonListControls1.Name = "commonListControls1";
			this.commonListControls1.RemoveButtonCaption = "Delete";
			// 
			// runtimeResourceComponent1
			// 
			this.runtimeResourceComponent1.ParentControl = this;
			this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mineSchedGridControl1);
			this.Controls.Add(this.commonListControls1);
			this.Controls.Add(this.dialogButtonStrip1);
			this.Name = "DefineActivityResourceForm";
			((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceResources)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip1;
		private MineSched.UI.DX.Grids.MineSchedGridControl mineSchedGridControl1;
		private MineSched.UI.DX.Grids.MineSchedGridView gridView;
		private MineSched.UI.DX.CommonListControls commonListControls1;
		private System.Windows.Forms.BindingSource bindingSourceResources;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private MineSched.UI.DX.Editors.RepositoryItemNameEdit repositoryItemNameEdit;
		private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
	}
}
