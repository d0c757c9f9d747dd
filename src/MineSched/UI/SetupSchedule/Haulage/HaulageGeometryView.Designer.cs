namespace MineSched.UI.SetupSchedule.Haulage
{
	partial class HaulageGeometryView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HaulageGeometryView));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.gridControlGeometry = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceLines = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemNameEdit = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
            this.colCollection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.bindingSourceCollections = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLookupCollectionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLookupCollectionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumPoints = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeltaZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourcePath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.imageListHeaderIcons = new System.Windows.Forms.ImageList(this.components);
            this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGeometry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCollections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Geometry";
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ShowCopyButton = false;
            this.commonListControls1.ActionAdd += new System.EventHandler(this.CommonListControls1_ActionAdd);
            this.commonListControls1.ActionRemove += new System.EventHandler(this.CommonListControlsActionRemove);
            // 
            // gridControlGeometry
            // 
            this.gridControlGeometry.DataSource = this.bindingSourceLines;
            resources.ApplyResources(this.gridControlGeometry, "gridControlGeometry");
            this.gridControlGeometry.MainView = this.gridView1;
            this.gridControlGeometry.Name = "gridControlGeometry";
            this.gridControlGeometry.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit1,
            this.repositoryItemGridLookUpEdit1,
            this.repositoryItemNameEdit});
            this.gridControlGeometry.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // bindingSourceLines
            // 
            this.bindingSourceLines.DataSource = typeof(MineSched.Model.Haulage.HaulLine);
            // 
            // gridView1
            // 
            this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView1.AllowGroupingBehaviour = true;
            this.gridView1.AllowSortingBehaviour = true;
            this.gridView1.AllowUserColumnRemoval = true;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor2")));
            this.gridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Empty.GradientMode")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colCollection,
            this.colLength,
            this.colNumPoints,
            this.colDeltaZ,
            this.colSourcePath,
            this.colComments});
            this.gridView1.CommonControls = this.commonListControls1;
            this.gridView1.DisableMouseWheelInEditors = true;
            this.gridView1.GridControl = this.gridControlGeometry;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Images = this.imageListHeaderIcons;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView1.IndicatorWidth = 30;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colName, true);
            // 
            // colCollection
            // 
            resources.ApplyResources(this.colCollection, "colCollection");
            this.colCollection.ColumnEdit = this.repositoryItemGridLookUpEdit1;
            this.colCollection.FieldName = "Collection";
            this.colCollection.FieldNameSortGroup = "CollectionName";
            this.colCollection.Name = "colCollection";
            // 
            // repositoryItemGridLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemGridLookUpEdit1, "repositoryItemGridLookUpEdit1");
            this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGridLookUpEdit1.Buttons"))))});
            this.repositoryItemGridLookUpEdit1.DataSource = this.bindingSourceCollections;
            this.repositoryItemGridLookUpEdit1.DisplayMember = "Name";
            this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            this.repositoryItemGridLookUpEdit1.PopupSizeable = false;
            this.repositoryItemGridLookUpEdit1.ShowFooter = false;
            this.repositoryItemGridLookUpEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemGridLookUpEdit1.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // bindingSourceCollections
            // 
            this.bindingSourceCollections.DataSource = typeof(MineSched.Model.Haulage.HaulLineCollection);
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLookupCollectionName,
            this.colLookupCollectionType});
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpEdit1View.OptionsBehavior.ReadOnly = true;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowColumnMoving = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowColumnResizing = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowFilter = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowGroup = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowQuickHideColumns = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowSort = false;
            this.repositoryItemGridLookUpEdit1View.OptionsFind.AllowFindPanel = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableColumnMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableFooterMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableGroupPanelMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.UseIndicatorForSelection = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowDetailButtons = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowIndicator = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpEdit1View.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.RepositoryItemGridLookUpEdit1View_CustomColumnDisplayText);
            // 
            // colLookupCollectionName
            // 
            resources.ApplyResources(this.colLookupCollectionName, "colLookupCollectionName");
            this.colLookupCollectionName.FieldName = "Name";
            this.colLookupCollectionName.Name = "colLookupCollectionName";
            // 
            // colLookupCollectionType
            // 
            this.colLookupCollectionType.AppearanceCell.Options.UseTextOptions = true;
            this.colLookupCollectionType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colLookupCollectionType, "colLookupCollectionType");
            this.colLookupCollectionType.FieldName = "CollectionType";
            this.colLookupCollectionType.Name = "colLookupCollectionType";
            // 
            // colLength
            // 
            resources.ApplyResources(this.colLength, "colLength");
            this.colLength.DisplayFormat.FormatString = "n2";
            this.colLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";
            this.colLength.OptionsColumn.AllowEdit = false;
            this.colLength.OptionsColumn.AllowFocus = false;
            // 
            // colNumPoints
            // 
            resources.ApplyResources(this.colNumPoints, "colNumPoints");
            this.colNumPoints.FieldName = "PointCount";
            this.colNumPoints.MinWidth = 80;
            this.colNumPoints.Name = "colNumPoints";
            this.colNumPoints.OptionsColumn.AllowEdit = false;
            // 
            // colDeltaZ
            // 
            resources.ApplyResources(this.colDeltaZ, "colDeltaZ");
            this.colDeltaZ.DisplayFormat.FormatString = "n2";
            this.colDeltaZ.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDeltaZ.FieldName = "DeltaZ";
            this.colDeltaZ.Name = "colDeltaZ";
            this.colDeltaZ.OptionsColumn.AllowEdit = false;
            this.colDeltaZ.OptionsColumn.AllowFocus = false;
            // 
            // colSourcePath
            // 
            resources.ApplyResources(this.colSourcePath, "colSourcePath");
            this.colSourcePath.FieldName = "SourcePath";
            this.colSourcePath.Name = "colSourcePath";
            this.colSourcePath.OptionsColumn.AllowEdit = false;
            this.colSourcePath.OptionsColumn.AllowFocus = false;
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colSourcePath, true);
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
            this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colComments, true);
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
            // imageListHeaderIcons
            // 
            this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
            this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeaderIcons.Images.SetKeyName(0, "Comment16.png");
            // 
            // repositoryItemNameEdit
            // 
            this.repositoryItemNameEdit.Name = "repositoryItemNameEdit";
            this.repositoryItemNameEdit.ValidateOnEnterKey = true;
            // 
            // HaulageGeometryView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlGeometry);
            this.Controls.Add(this.commonListControls1);
            this.Name = "HaulageGeometryView";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGeometry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCollections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	    private DX.CommonListControls commonListControls1;
		private DX.Grids.MineSchedGridControl gridControlGeometry;
		private DX.Grids.MineSchedGridView gridView1;
		private System.Windows.Forms.BindingSource bindingSourceLines;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colLength;
		private DevExpress.XtraGrid.Columns.GridColumn colSourcePath;
		private DevExpress.XtraGrid.Columns.GridColumn colNumPoints;
		private DevExpress.XtraGrid.Columns.GridColumn colComments;
		private System.Windows.Forms.ImageList imageListHeaderIcons;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colDeltaZ;
		private DevExpress.XtraGrid.Columns.GridColumn colCollection;
		private System.Windows.Forms.BindingSource bindingSourceCollections;
        private DX.Grids.NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn colLookupCollectionName;
        private DevExpress.XtraGrid.Columns.GridColumn colLookupCollectionType;
        private DX.Editors.RepositoryItemNameEdit repositoryItemNameEdit;
	}
}
