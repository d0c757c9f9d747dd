namespace MineSched.UI.SetupSchedule.Detail
{
	partial class SequencedPolygonsList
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
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SequencedPolygonsList));
			this.gridControl = new MineSched.UI.DX.Grids.MineSchedGridControl();
			this.sequencedPolygonBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView = new MineSched.UI.DX.Grids.MineSchedGridView();
			this.colStringNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSequenceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit1 = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
			this.colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.commonListControls = new MineSched.UI.DX.CommonListControls();
			this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sequencedPolygonBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.sequencedPolygonBindingSource;
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.Location = new System.Drawing.Point(0, 55);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemSpinEdit1,
				this.repositoryItemCheckEdit1});
			this.gridControl.Size = new System.Drawing.Size(148, 344);
			this.gridControl.TabIndex = 0;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView});
			// 
			// sequencedPolygonBindingSource
			// 
			this.sequencedPolygonBindingSource.DataSource = typeof(MineSched.Model.SequencedObject);
			// 
			// gridView
			// 
			this.gridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
			this.gridView.AllowContextMenu = false;
			this.gridView.AllowIndicatorNumbering = false;
			this.gridView.AllowNewRowWithTab = false;
			this.gridView.AllowSortingBehaviour = true;
			this.gridView.Appearance.Empty.BackColor = System.Drawing.Color.White;
			this.gridView.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
			this.gridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.gridView.Appearance.Empty.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
			this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 12F);
			this.gridView.Appearance.GroupRow.Options.UseFont = true;
			this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
			this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
			this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(135, 155, 245);
			appearanceObjectEx2.Options.UseForeColor = true;
			this.gridView.CellValueDefaultAppearance = appearanceObjectEx2;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colStringNumber,
				this.colSequenceNumber,
				this.colVisible});
			this.gridView.CommonControls = this.commonListControls;
			this.gridView.GridControl = this.gridControl;
			this.gridView.GroupFormat = "[#image]{1} {2}";
			this.gridView.GroupRowHeight = 32;
			this.gridView.Images = this.imageListHeaderIcons;
			appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
			appearanceObjectEx3.Options.UseBackColor = true;
			appearanceObjectEx3.Options.UseForeColor = true;
			this.gridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.gridView.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSequenceNumber, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.GridView_CustomDrawColumnHeader);
			this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.MineSchedGridView_CustomDrawCell);
			this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_SelectionChanged);
			this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
			this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
			this.gridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GridView_CustomColumnSort);
			this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
			// 
			// colStringNumber
			// 
			this.colStringNumber.Caption = "Polygon";
			this.colStringNumber.FieldName = "StringNumber";
			this.colStringNumber.MinWidth = 48;
			this.colStringNumber.Name = "colStringNumber";
			this.colStringNumber.OptionsColumn.AllowEdit = false;
			this.colStringNumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colStringNumber.OptionsColumn.ReadOnly = true;
			this.colStringNumber.Visible = true;
			this.colStringNumber.VisibleIndex = 0;
			this.colStringNumber.Width = 48;
			// 
			// colSequenceNumber
			// 
			this.colSequenceNumber.Caption = "Sequence";
			this.colSequenceNumber.ColumnEdit = this.repositoryItemSpinEdit1;
			this.colSequenceNumber.FieldName = "SequenceNumber";
			this.colSequenceNumber.Name = "colSequenceNumber";
			this.colSequenceNumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSequenceNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.colSequenceNumber.Visible = true;
			this.colSequenceNumber.VisibleIndex = 1;
			this.colSequenceNumber.Width = 82;
			// 
			// repositoryItemSpinEdit1
			// 
			this.repositoryItemSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repositoryItemSpinEdit1.AutoHeight = false;
			this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
			this.repositoryItemSpinEdit1.IsFloatValue = false;
			this.repositoryItemSpinEdit1.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
			this.repositoryItemSpinEdit1.Mask.ShowPlaceHolders = false;
			this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
				9999,
				0,
				0,
				0});
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			this.repositoryItemSpinEdit1.ValidateOnEnterKey = true;
			this.repositoryItemSpinEdit1.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemSpinEdit1_Validating);
			// 
			// colVisible
			// 
			this.colVisible.Caption = "Visible";
			this.colVisible.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colVisible.FieldName = "Visible";
			this.colVisible.ImageAlignment = System.Drawing.StringAlignment.Far;
			this.colVisible.ImageIndex = 0;
			this.colVisible.MaxWidth = 30;
			this.colVisible.MinWidth = 30;
			this.colVisible.Name = "colVisible";
			this.colVisible.OptionsColumn.AllowSize = false;
			this.colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colVisible.OptionsColumn.FixedWidth = true;
			this.colVisible.OptionsColumn.ShowCaption = false;
			this.colVisible.Width = 49;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.RepositoryItemEdit_EditValueChanged);
			// 
			// commonListControls
			// 
			this.commonListControls.AddButtonCaption = "Insert";
			this.commonListControls.AllowCommentsButton = false;
			this.commonListControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.commonListControls.Caption = "Polygons";
			this.commonListControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.commonListControls.Location = new System.Drawing.Point(0, 0);
			this.commonListControls.Name = "commonListControls";
			this.commonListControls.RemoveButtonCaption = "Delete";
			this.commonListControls.ShowAddButton = false;
			this.commonListControls.ShowCopyButton = false;
			this.commonListControls.ShowMoveDownButton = false;
			this.commonListControls.ShowMoveUpButton = false;
			this.commonListControls.ShowRemoveButton = false;
			this.commonListControls.Size = new System.Drawing.Size(148, 55);
			this.commonListControls.TabIndex = 1;
			// 
			// imageListHeaderIcons
			// 
			this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
			this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
			this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
			// 
			// SequencedPolygonsList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl);
			this.Controls.Add(this.commonListControls);
			this.Name = "SequencedPolygonsList";
			this.Size = new System.Drawing.Size(148, 399);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sequencedPolygonBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private MineSched.UI.DX.Grids.MineSchedGridControl gridControl;
		private MineSched.UI.DX.Grids.MineSchedGridView gridView;
		private MineSched.UI.DX.CommonListControls commonListControls;
		private System.Windows.Forms.BindingSource sequencedPolygonBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colStringNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colSequenceNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colVisible;
		private MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private System.Windows.Forms.ImageList imageListHeaderIcons;
	}
}
