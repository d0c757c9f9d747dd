namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	partial class CalendarsEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MineSched.UI.Production.ScheduleSetup.Detail.CalendarsEditor));
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.mineSchedGridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
			this.bindingSourceCalendar = new System.Windows.Forms.BindingSource(this.components);
			this.mineSchedGridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
			this.calendarEditor1 = new CalendarEditor();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceCalendar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControl1
			// 
			resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.mineSchedGridControl1);
			this.splitContainerControl1.Panel1.Controls.Add(this.commonListControls1);
			resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
			this.splitContainerControl1.Panel2.Controls.Add(this.calendarEditor1);
			resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
			this.splitContainerControl1.SplitterPosition = 170;
			// 
			// mineSchedGridControl1
			// 
			this.mineSchedGridControl1.DataSource = this.bindingSourceCalendar;
			resources.ApplyResources(this.mineSchedGridControl1, "mineSchedGridControl1");
			this.mineSchedGridControl1.MainView = this.mineSchedGridView1;
			this.mineSchedGridControl1.Name = "mineSchedGridControl1";
			this.mineSchedGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
			this.mineSchedGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedGridView1});
			// 
			// bindingSourceCalendar
			// 
			this.bindingSourceCalendar.DataSource = typeof(MineSched.Model.Calendar);
			// 
			// mineSchedGridView1
			// 
			this.mineSchedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
			this.mineSchedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
			this.mineSchedGridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
			this.mineSchedGridView1.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.mineSchedGridView1.Appearance.Empty.Options.UseBackColor = true;
			this.mineSchedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
			this.mineSchedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			this.mineSchedGridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
			this.mineSchedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.mineSchedGridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
			this.mineSchedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
			appearanceObjectEx2.Options.UseForeColor = true;
			this.mineSchedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
			this.mineSchedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colImage});
			this.mineSchedGridView1.CommonControls = this.commonListControls1;
			this.mineSchedGridView1.GridControl = this.mineSchedGridControl1;
			appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
			appearanceObjectEx3.Options.UseBackColor = true;
			appearanceObjectEx3.Options.UseForeColor = true;
			this.mineSchedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
			this.mineSchedGridView1.IndicatorWidth = 32;
			this.mineSchedGridView1.Name = "mineSchedGridView1";
			this.mineSchedGridView1.OptionsBehavior.Editable = false;
			this.mineSchedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.mineSchedGridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.mineSchedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.mineSchedGridView1.OptionsSelection.MultiSelect = true;
			this.mineSchedGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.mineSchedGridView1.OptionsView.ShowGroupPanel = false;
			this.mineSchedGridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.mineSchedGridView1.OptionsView.ShowIndicator = false;
			this.mineSchedGridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.mineSchedGridView1.PaintStyleName = "Web";
			this.mineSchedGridView1.RowHeight = 48;
			this.mineSchedGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.mineSchedGridView1_CustomUnboundColumnData);
			this.mineSchedGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mineSchedGridView1_FocusedRowChanged);
			this.mineSchedGridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.mineSchedGridView1_InitNewRow);
			this.mineSchedGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mineSchedGridView1_MouseMove);
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			// 
			// colImage
			// 
			resources.ApplyResources(this.colImage, "colImage");
			this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
			this.colImage.FieldName = "Image";
			this.colImage.Name = "colImage";
			this.colImage.OptionsColumn.FixedWidth = true;
			this.colImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			// 
			// repositoryItemPictureEdit1
			// 
			this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
			this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			// 
			// commonListControls1
			// 
			resources.ApplyResources(this.commonListControls1, "commonListControls1");
			this.commonListControls1.Caption = "Calendars";
			this.commonListControls1.Name = "commonListControls1";
			this.commonListControls1.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.commonListControls1_ActionRemoving);
			// 
			// calendarEditor1
			// 
			this.calendarEditor1.DataSource = null;
			resources.ApplyResources(this.calendarEditor1, "calendarEditor1");
			this.calendarEditor1.Name = "calendarEditor1";
			this.calendarEditor1.Title = "";
			// 
			// CalendarsEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.Name = "CalendarsEditor";
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceCalendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private MineSched.UI.DX.Grids.MineSchedGridControl mineSchedGridControl1;
		private MineSched.UI.DX.Grids.MineSchedGridView mineSchedGridView1;
		private MineSched.UI.DX.CommonListControls commonListControls1;
		private CalendarEditor calendarEditor1;
		private System.Windows.Forms.BindingSource bindingSourceCalendar;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colImage;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
	}
}
