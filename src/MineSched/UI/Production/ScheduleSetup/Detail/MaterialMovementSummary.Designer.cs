namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	partial class MaterialMovementSummary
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialMovementSummary));
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
			this.materialMovementRuleBindingSource = new System.Windows.Forms.BindingSource();
			this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
			this.colSourceLocationWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
			this.LocationsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
			this.colMaterialClassesWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
			this.MaterialsWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
			this.colDestinationLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ItemGridLookUpEditMaterialHolder = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			this.iMaterialHolderBindingSource = new System.Windows.Forms.BindingSource();
			this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRatioOrPriority = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDateOrEvent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemDateEventEdit = new MineSched.UI.DX.Editors.RepositoryItemDateEventEdit();
			this.colDateOrEventLag = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit1 = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
			this.colRoute = new DevExpress.XtraGrid.Columns.GridColumn();
			this.HaulageRouteWildcardEdit = new MineSched.UI.DX.Editors.RepositoryItemWildcardEdit();
			this.colUserOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemNumericEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
			this.imageListHeaderIcons = new System.Windows.Forms.ImageList();
			this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
			this.tabPageSpreadsheet = new DevExpress.XtraTab.XtraTabPage();
			this.mineSchedSpreadsheet1 = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
			this.advancedModeController1 = new MineSched.UI.DX.AdvancedModeController();
			this.naturalSortingGridColumnModifier1 = new MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.materialMovementRuleBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemGridLookUpEditMaterialHolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iMaterialHolderBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEventEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEventEdit.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HaulageRouteWildcardEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumericEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabPageGrid.SuspendLayout();
			this.tabPageSpreadsheet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).BeginInit();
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
			// gridControl1
			// 
			this.gridControl1.DataSource = this.materialMovementRuleBindingSource;
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemDateEdit1,
				this.ItemGridLookUpEditMaterialHolder,
				this.LocationsWildcardEdit,
				this.MaterialsWildcardEdit,
				this.repositoryItemMemoExEdit1,
				this.repositoryItemDateEventEdit,
				this.repositoryItemSpinEdit1,
				this.repositoryItemNumericEdit,
				this.HaulageRouteWildcardEdit});
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			// 
			// materialMovementRuleBindingSource
			// 
			this.materialMovementRuleBindingSource.DataSource = typeof(MineSched.Model.MaterialMovementRule);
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
				this.colActive,
				this.colSourceLocationWildcard,
				this.colMaterialClassesWildcard,
				this.colDestinationLocation,
				this.colRatioOrPriority,
				this.colDateOrEvent,
				this.colDateOrEventLag,
				this.colRoute,
				this.colUserOrder,
				this.colComments});
			this.gridView1.CommonControls = this.commonListControls1;
			this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(1061, 323, 208, 191);
			this.gridView1.DisableMouseWheelInEditors = true;
			this.gridView1.DisableVisualUpdatesWithMultipleSelectionEditing = false;
			styleFormatCondition1.ApplyToRow = true;
			styleFormatCondition1.Column = this.colActive;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = true;
			styleFormatCondition2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
			styleFormatCondition2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
			styleFormatCondition2.Appearance.Options.UseBackColor = true;
			styleFormatCondition2.Appearance.Options.UseForeColor = true;
			styleFormatCondition2.ApplyToRow = true;
			styleFormatCondition2.Column = this.colActive;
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
			this.gridView1.IndicatorWidth = 30;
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
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.GridView1_RowUpdated);
			this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView1_CustomColumnDisplayText);
			// 
			// colSourceLocationWildcard
			// 
			resources.ApplyResources(this.colSourceLocationWildcard, "colSourceLocationWildcard");
			this.colSourceLocationWildcard.ColumnEdit = this.LocationsWildcardEdit;
			this.colSourceLocationWildcard.FieldName = "SourceLocationWildcard";
			this.colSourceLocationWildcard.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colSourceLocationWildcard.Name = "colSourceLocationWildcard";
			this.colSourceLocationWildcard.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.colSourceLocationWildcard.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colSourceLocationWildcard.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// LocationsWildcardEdit
			// 
			this.LocationsWildcardEdit.AssignedWildcardDisplayText = null;
			resources.ApplyResources(this.LocationsWildcardEdit, "LocationsWildcardEdit");
			this.LocationsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("LocationsWildcardEdit.Buttons")))),
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LocationsWildcardEdit.Name = "LocationsWildcardEdit";
			this.LocationsWildcardEdit.ShowWildcardAll = false;
			this.LocationsWildcardEdit.ShowWildcardNothing = false;
			this.LocationsWildcardEdit.SortedNatural = true;
			this.LocationsWildcardEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.WildcardEdit_Closed);
			// 
			// colMaterialClassesWildcard
			// 
			resources.ApplyResources(this.colMaterialClassesWildcard, "colMaterialClassesWildcard");
			this.colMaterialClassesWildcard.ColumnEdit = this.MaterialsWildcardEdit;
			this.colMaterialClassesWildcard.FieldName = "MaterialClassesWildcard";
			this.colMaterialClassesWildcard.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colMaterialClassesWildcard.Name = "colMaterialClassesWildcard";
			this.colMaterialClassesWildcard.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.colMaterialClassesWildcard.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colMaterialClassesWildcard.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// MaterialsWildcardEdit
			// 
			this.MaterialsWildcardEdit.AssignedWildcardDisplayText = null;
			resources.ApplyResources(this.MaterialsWildcardEdit, "MaterialsWildcardEdit");
			this.MaterialsWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("MaterialsWildcardEdit.Buttons")))),
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MaterialsWildcardEdit.Name = "MaterialsWildcardEdit";
			this.MaterialsWildcardEdit.ShowWildcardNothing = false;
			this.MaterialsWildcardEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.WildcardEdit_Closed);
			// 
			// colDestinationLocation
			// 
			resources.ApplyResources(this.colDestinationLocation, "colDestinationLocation");
			this.colDestinationLocation.ColumnEdit = this.ItemGridLookUpEditMaterialHolder;
			this.colDestinationLocation.FieldName = "DestinationLocation";
			this.colDestinationLocation.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.colDestinationLocation.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colDestinationLocation.Name = "colDestinationLocation";
			this.colDestinationLocation.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.colDestinationLocation.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colDestinationLocation.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// ItemGridLookUpEditMaterialHolder
			// 
			resources.ApplyResources(this.ItemGridLookUpEditMaterialHolder, "ItemGridLookUpEditMaterialHolder");
			this.ItemGridLookUpEditMaterialHolder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ItemGridLookUpEditMaterialHolder.Buttons"))))});
			this.ItemGridLookUpEditMaterialHolder.DataSource = this.iMaterialHolderBindingSource;
			this.ItemGridLookUpEditMaterialHolder.DisplayMember = "Name";
			this.ItemGridLookUpEditMaterialHolder.Name = "ItemGridLookUpEditMaterialHolder";
			this.ItemGridLookUpEditMaterialHolder.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemPictureEdit1});
			this.ItemGridLookUpEditMaterialHolder.ShowFooter = false;
			this.ItemGridLookUpEditMaterialHolder.View = this.repositoryItemGridLookUpEdit1View;
			this.ItemGridLookUpEditMaterialHolder.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ItemGridLookUpEditMaterialHolder_QueryPopUp);
			this.ItemGridLookUpEditMaterialHolder.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.WildcardEdit_Closed);
			// 
			// iMaterialHolderBindingSource
			// 
			this.iMaterialHolderBindingSource.DataSource = typeof(MineSched.Model.IMaterialHolder);
			// 
			// repositoryItemPictureEdit1
			// 
			this.repositoryItemPictureEdit1.CustomHeight = 32;
			this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
			this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			// 
			// repositoryItemGridLookUpEdit1View
			// 
			this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colImage,
				this.colName});
			this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
			this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.repositoryItemGridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
			this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			this.repositoryItemGridLookUpEdit1View.OptionsView.ShowIndicator = false;
			this.repositoryItemGridLookUpEdit1View.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// colImage
			// 
			resources.ApplyResources(this.colImage, "colImage");
			this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
			this.colImage.FieldName = "Image";
			this.colImage.MinWidth = 32;
			this.colImage.Name = "colImage";
			this.colImage.OptionsColumn.FixedWidth = true;
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			// 
			// colRatioOrPriority
			// 
			resources.ApplyResources(this.colRatioOrPriority, "colRatioOrPriority");
			this.colRatioOrPriority.FieldName = "RatioOrPriority";
			this.colRatioOrPriority.Name = "colRatioOrPriority";
			this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colRatioOrPriority, true);
			// 
			// colDateOrEvent
			// 
			resources.ApplyResources(this.colDateOrEvent, "colDateOrEvent");
			this.colDateOrEvent.ColumnEdit = this.repositoryItemDateEventEdit;
			this.colDateOrEvent.FieldName = "DateOrEvent";
			this.colDateOrEvent.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
			this.colDateOrEvent.Name = "colDateOrEvent";
			this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEvent, true);
			// 
			// repositoryItemDateEventEdit
			// 
			resources.ApplyResources(this.repositoryItemDateEventEdit, "repositoryItemDateEventEdit");
			this.repositoryItemDateEventEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEventEdit.Buttons"))), resources.GetString("repositoryItemDateEventEdit.Buttons1"), ((int)(resources.GetObject("repositoryItemDateEventEdit.Buttons2"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons3"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons4"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDateEventEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDateEventEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemDateEventEdit.Buttons8"), resources.GetObject("repositoryItemDateEventEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemDateEventEdit.Buttons10"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons11")))),
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEventEdit.Buttons12"))), resources.GetString("repositoryItemDateEventEdit.Buttons13"), ((int)(resources.GetObject("repositoryItemDateEventEdit.Buttons14"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons15"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons16"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDateEventEdit.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDateEventEdit.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemDateEventEdit.Buttons20"), resources.GetObject("repositoryItemDateEventEdit.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemDateEventEdit.Buttons22"))), ((bool)(resources.GetObject("repositoryItemDateEventEdit.Buttons23"))))});
			this.repositoryItemDateEventEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEventEdit.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
			this.repositoryItemDateEventEdit.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
			this.repositoryItemDateEventEdit.Mask.EditMask = resources.GetString("repositoryItemDateEventEdit.Mask.EditMask");
			this.repositoryItemDateEventEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEventEdit.Mask.MaskType")));
			this.repositoryItemDateEventEdit.Name = "repositoryItemDateEventEdit";
			this.repositoryItemDateEventEdit.BuildingEvent += new System.EventHandler<MineSched.UI.DX.Editors.BuildingEventEventArgs>(this.RepositoryItemDateEventEdit_BuildingEvent);
			this.repositoryItemDateEventEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.WildcardEdit_Closed);
			// 
			// colDateOrEventLag
			// 
			resources.ApplyResources(this.colDateOrEventLag, "colDateOrEventLag");
			this.colDateOrEventLag.ColumnEdit = this.repositoryItemSpinEdit1;
			this.colDateOrEventLag.FieldName = "DateOrEventLag";
			this.colDateOrEventLag.Name = "colDateOrEventLag";
			this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colDateOrEventLag, true);
			// 
			// repositoryItemSpinEdit1
			// 
			resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
			this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))), resources.GetString("repositoryItemSpinEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemSpinEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemSpinEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemSpinEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemSpinEdit1.Buttons8"), resources.GetObject("repositoryItemSpinEdit1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemSpinEdit1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons11"))))});
			this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
				2147483647,
				0,
				0,
				0});
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// colRoute
			// 
			resources.ApplyResources(this.colRoute, "colRoute");
			this.colRoute.ColumnEdit = this.HaulageRouteWildcardEdit;
			this.colRoute.FieldName = "HaulageRouteWildcard";
			this.colRoute.Name = "colRoute";
			this.naturalSortingGridColumnModifier1.SetUseNaturalSorting(this.colRoute, true);
			// 
			// HaulageRouteWildcardEdit
			// 
			this.HaulageRouteWildcardEdit.AssignedWildcardDisplayText = null;
			resources.ApplyResources(this.HaulageRouteWildcardEdit, "HaulageRouteWildcardEdit");
			this.HaulageRouteWildcardEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("HaulageRouteWildcardEdit.Buttons")))),
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("HaulageRouteWildcardEdit.Buttons1"))), resources.GetString("HaulageRouteWildcardEdit.Buttons2"), ((int)(resources.GetObject("HaulageRouteWildcardEdit.Buttons3"))), ((bool)(resources.GetObject("HaulageRouteWildcardEdit.Buttons4"))), ((bool)(resources.GetObject("HaulageRouteWildcardEdit.Buttons5"))), ((bool)(resources.GetObject("HaulageRouteWildcardEdit.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("HaulageRouteWildcardEdit.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("HaulageRouteWildcardEdit.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("HaulageRouteWildcardEdit.Buttons9"), resources.GetObject("HaulageRouteWildcardEdit.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("HaulageRouteWildcardEdit.Buttons11"))), ((bool)(resources.GetObject("HaulageRouteWildcardEdit.Buttons12"))))});
			this.HaulageRouteWildcardEdit.Name = "HaulageRouteWildcardEdit";
			this.HaulageRouteWildcardEdit.SortedNatural = true;
			this.HaulageRouteWildcardEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.WildcardEdit_Closed);
			// 
			// colUserOrder
			// 
			resources.ApplyResources(this.colUserOrder, "colUserOrder");
			this.colUserOrder.ColumnEdit = this.repositoryItemNumericEdit;
			this.colUserOrder.FieldName = "UserOrder";
			this.colUserOrder.MaxWidth = 70;
			this.colUserOrder.MinWidth = 70;
			this.colUserOrder.Name = "colUserOrder";
			this.colUserOrder.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.colUserOrder.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colUserOrder.OptionsColumn.FixedWidth = true;
			// 
			// repositoryItemNumericEdit
			// 
			resources.ApplyResources(this.repositoryItemNumericEdit, "repositoryItemNumericEdit");
			this.repositoryItemNumericEdit.Mask.EditMask = resources.GetString("repositoryItemNumericEdit.Mask.EditMask");
			this.repositoryItemNumericEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemNumericEdit.Mask.MaskType")));
			this.repositoryItemNumericEdit.Name = "repositoryItemNumericEdit";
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
			// commonListControls1
			// 
			this.commonListControls1.AddButtonCaption = "Insert";
			this.commonListControls1.AllowEnableAdd = true;
			this.commonListControls1.AllowEnableDown = true;
			this.commonListControls1.AllowEnableRemove = true;
			this.commonListControls1.AllowEnableUp = true;
			resources.ApplyResources(this.commonListControls1, "commonListControls1");
			this.commonListControls1.Caption = "Material movement";
			this.commonListControls1.Name = "commonListControls1";
			this.commonListControls1.RemoveButtonCaption = "Delete";
			this.commonListControls1.ShowMoveDownButton = false;
			this.commonListControls1.ShowMoveUpButton = false;
			// 
			// imageListHeaderIcons
			// 
			this.imageListHeaderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeaderIcons.ImageStream")));
			this.imageListHeaderIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListHeaderIcons.Images.SetKeyName(0, "Active16.png");
			this.imageListHeaderIcons.Images.SetKeyName(1, "Comment16.png");
			// 
			// repositoryItemDateEdit1
			// 
			resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
			this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
			this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEdit1.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
			this.repositoryItemDateEdit1.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
			this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabPageGrid;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.tabPageGrid,
				this.tabPageSpreadsheet});
			// 
			// tabPageGrid
			// 
			this.tabPageGrid.Controls.Add(this.gridControl1);
			this.tabPageGrid.Controls.Add(this.commonListControls1);
			this.tabPageGrid.Name = "tabPageGrid";
			resources.ApplyResources(this.tabPageGrid, "tabPageGrid");
			// 
			// tabPageSpreadsheet
			// 
			this.tabPageSpreadsheet.Controls.Add(this.mineSchedSpreadsheet1);
			this.tabPageSpreadsheet.Name = "tabPageSpreadsheet";
			resources.ApplyResources(this.tabPageSpreadsheet, "tabPageSpreadsheet");
			// 
			// mineSchedSpreadsheet1
			// 
			this.mineSchedSpreadsheet1.Category = null;
			resources.ApplyResources(this.mineSchedSpreadsheet1, "mineSchedSpreadsheet1");
			this.mineSchedSpreadsheet1.Name = "mineSchedSpreadsheet1";
			this.mineSchedSpreadsheet1.ReadOnly = true;
			this.mineSchedSpreadsheet1.Title = "";
			this.mineSchedSpreadsheet1.ViewRange = null;
			// 
			// advancedModeController1
			// 
			this.advancedModeController1.AdvancedPage = this.tabPageSpreadsheet;
			this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.MaterialMovement;
			this.advancedModeController1.NormalControlBindingSource = null;
			this.advancedModeController1.NormalPage = this.tabPageGrid;
			this.advancedModeController1.ScenarioAwareControl = this;
			// 
			// MaterialMovementSummary
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraTabControl1);
			this.Name = "MaterialMovementSummary";
			this.Title = "Material Movement";
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.materialMovementRuleBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LocationsWildcardEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaterialsWildcardEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemGridLookUpEditMaterialHolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iMaterialHolderBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEventEdit.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEventEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HaulageRouteWildcardEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumericEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabPageGrid.ResumeLayout(false);
			this.tabPageSpreadsheet.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.naturalSortingGridColumnModifier1)).EndInit();
			this.ResumeLayout(false);
		}

		private MineSched.UI.DX.Grids.MineSchedGridControl gridControl1;
		private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
		private System.Windows.Forms.BindingSource materialMovementRuleBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colSourceLocationWildcard;
		private DevExpress.XtraGrid.Columns.GridColumn colMaterialClassesWildcard;
		private DevExpress.XtraGrid.Columns.GridColumn colDestinationLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colRatioOrPriority;
		private DevExpress.XtraGrid.Columns.GridColumn colDateOrEvent;
		private DevExpress.XtraGrid.Columns.GridColumn colDateOrEventLag;
		private DevExpress.XtraGrid.Columns.GridColumn colActive;
		private DevExpress.XtraGrid.Columns.GridColumn colComments;
		private System.Windows.Forms.BindingSource iMaterialHolderBindingSource;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit ItemGridLookUpEditMaterialHolder;
		private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colImage;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit LocationsWildcardEdit;
		private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit MaterialsWildcardEdit;
		private MineSched.UI.DX.CommonListControls commonListControls1;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
		private System.Windows.Forms.ImageList imageListHeaderIcons;
		private MineSched.UI.DX.Editors.RepositoryItemDateEventEdit repositoryItemDateEventEdit;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageGrid;
		private DevExpress.XtraTab.XtraTabPage tabPageSpreadsheet;
		private MineSched.UI.Spreadsheet.MineSchedSpreadsheet mineSchedSpreadsheet1;
		private MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit1;
		private MineSched.UI.DX.AdvancedModeController advancedModeController1;
		private DevExpress.XtraGrid.Columns.GridColumn colRoute;
		private DevExpress.XtraGrid.Columns.GridColumn colUserOrder;
		private MineSched.UI.DX.Grids.NaturalSortingGridColumnModifier naturalSortingGridColumnModifier1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNumericEdit;
		private MineSched.UI.DX.Editors.RepositoryItemWildcardEdit HaulageRouteWildcardEdit;
	}
}
