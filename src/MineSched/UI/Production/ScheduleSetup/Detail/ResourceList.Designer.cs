namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	partial class ResourceList
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ResourceList ) );
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
			DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
			this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.resourceBindingSource = new System.Windows.Forms.BindingSource( this.components );
			this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.itemImageResetToDefault = new DevExpress.XtraBars.BarButtonItem();
			this.itemImageColourEdit = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemColorEdit1 = new MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit();
			this.itemImageLoad = new DevExpress.XtraBars.BarButtonItem();
			this.gridControl = new MineSched.UI.DX.Grids.MineSchedGridControl();
			this.gridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
			this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEditResourceName = new MineSched.UI.DX.Editors.RepositoryItemNameEdit();
			this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController( this.components );
			this.labelNoResources = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu( this.components );
			this.colorEditModifier1 = new MineSched.UI.DX.ColorEditModifier( this.components );
			( (System.ComponentModel.ISupportInitialize)( this.runTimeCustomisationComponent1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemCheckEditActive ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.resourceBindingSource ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.barManager1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemColorEdit1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.gridControl ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.gridView1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemPictureEdit ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemTextEditResourceName ) ).BeginInit();
			this.panel1.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.popupMenu1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.colorEditModifier1 ) ).BeginInit();
			this.SuspendLayout();
			// 
			// colActive
			// 
			resources.ApplyResources( this.colActive, "colActive" );
			this.colActive.ColumnEdit = this.repositoryItemCheckEditActive;
			this.colActive.FieldName = "Active";
			this.colActive.MinWidth = 18;
			this.colActive.Name = "colActive";
			this.colActive.OptionsColumn.AllowSize = false;
			this.colActive.OptionsColumn.FixedWidth = true;
			// 
			// repositoryItemCheckEditActive
			// 
			resources.ApplyResources( this.repositoryItemCheckEditActive, "repositoryItemCheckEditActive" );
			this.repositoryItemCheckEditActive.Name = "repositoryItemCheckEditActive";
			this.repositoryItemCheckEditActive.CheckedChanged += new System.EventHandler( this.repositoryItemCheckEditActive_CheckedChanged );
			// 
			// resourceBindingSource
			// 
			this.resourceBindingSource.DataSource = typeof( MineSched.Model.Resource );
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.DockControls.Add( this.barDockControlTop );
			this.barManager1.DockControls.Add( this.barDockControlBottom );
			this.barManager1.DockControls.Add( this.barDockControlLeft );
			this.barManager1.DockControls.Add( this.barDockControlRight );
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
				this.itemImageResetToDefault,
				this.itemImageColourEdit,
				this.itemImageLoad} );
			this.barManager1.MaxItemId = 11;
			this.barManager1.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemColorEdit1} );
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources( this.barDockControlTop, "barDockControlTop" );
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources( this.barDockControlBottom, "barDockControlBottom" );
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources( this.barDockControlLeft, "barDockControlLeft" );
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources( this.barDockControlRight, "barDockControlRight" );
			// 
			// itemImageResetToDefault
			// 
			resources.ApplyResources( this.itemImageResetToDefault, "itemImageResetToDefault" );
			this.itemImageResetToDefault.Id = 8;
			this.itemImageResetToDefault.Name = "itemImageResetToDefault";
			this.itemImageResetToDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemImageResetToDefault_ItemClick );
			// 
			// itemImageColourEdit
			// 
			resources.ApplyResources( this.itemImageColourEdit, "itemImageColourEdit" );
			this.itemImageColourEdit.Edit = this.repositoryItemColorEdit1;
			this.itemImageColourEdit.Id = 9;
			this.itemImageColourEdit.Name = "itemImageColourEdit";
			this.itemImageColourEdit.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler( this.itemImageColourEdit_HiddenEditor );
			// 
			// repositoryItemColorEdit1
			// 
			this.repositoryItemColorEdit1.ActionButtonIndex = 1;
			resources.ApplyResources( this.repositoryItemColorEdit1, "repositoryItemColorEdit1" );
			this.repositoryItemColorEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(
					( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "repositoryItemColorEdit1.Buttons" ) ) ),
					resources.GetString( "repositoryItemColorEdit1.Buttons1" ),
					( (int)( resources.GetObject( "repositoryItemColorEdit1.Buttons2" ) ) ),
					( (bool)( resources.GetObject( "repositoryItemColorEdit1.Buttons3" ) ) ),
					( (bool)( resources.GetObject( "repositoryItemColorEdit1.Buttons4" ) ) ),
					( (bool)( resources.GetObject( "repositoryItemColorEdit1.Buttons5" ) ) ),
					( (DevExpress.XtraEditors.ImageLocation)( resources.GetObject( "repositoryItemColorEdit1.Buttons6" ) ) ),
					( (System.Drawing.Image)( resources.GetObject( "repositoryItemColorEdit1.Buttons7" ) ) ),
					new DevExpress.Utils.KeyShortcut( System.Windows.Forms.Keys.None ),
					serializableAppearanceObject1,
					resources.GetString( "repositoryItemColorEdit1.Buttons8" ),
					resources.GetObject( "repositoryItemColorEdit1.Buttons9" ),
					( (DevExpress.Utils.SuperToolTip)( resources.GetObject( "repositoryItemColorEdit1.Buttons10" ) ) ),
					( (bool)( resources.GetObject( "repositoryItemColorEdit1.Buttons11" ) ) ) ),
				new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines)( resources.GetObject( "repositoryItemColorEdit1.Buttons12" ) ) ) )} );
			this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
			this.repositoryItemColorEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemColorEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.repositoryItemColorEdit1_ButtonClick );
			// 
			// itemImageLoad
			// 
			resources.ApplyResources( this.itemImageLoad, "itemImageLoad" );
			this.itemImageLoad.Id = 10;
			this.itemImageLoad.Name = "itemImageLoad";
			this.itemImageLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.itemImageLoad_ItemClick );
			// 
			// gridControl
			// 
			this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridControl.DataSource = this.resourceBindingSource;
			resources.ApplyResources( this.gridControl, "gridControl" );
			this.gridControl.MainView = this.gridView1;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemPictureEdit,
				this.repositoryItemCheckEditActive,
				this.repositoryItemTextEditResourceName} );
			this.gridControl.ToolTipController = this.toolTipController1;
			this.gridControl.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1} );
			// 
			// gridView1
			// 
			this.gridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
			this.gridView1.AllowIndicatorNumbering = false;
			this.gridView1.AllowNewRowWithTab = false;
			this.gridView1.Appearance.Empty.BackColor = ( (System.Drawing.Color)( resources.GetObject( "gridView1.Appearance.Empty.BackColor" ) ) );
			this.gridView1.Appearance.Empty.BackColor2 = ( (System.Drawing.Color)( resources.GetObject( "gridView1.Appearance.Empty.BackColor2" ) ) );
			this.gridView1.Appearance.Empty.GradientMode = ( (System.Drawing.Drawing2D.LinearGradientMode)( resources.GetObject( "gridView1.Appearance.Empty.GradientMode" ) ) );
			this.gridView1.Appearance.Empty.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedRow.BackColor = ( (System.Drawing.Color)( resources.GetObject( "gridView1.Appearance.FocusedRow.BackColor" ) ) );
			this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView1.Appearance.HideSelectionRow.BackColor = ( (System.Drawing.Color)( resources.GetObject( "gridView1.Appearance.HideSelectionRow.BackColor" ) ) );
			this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView1.Appearance.SelectedRow.BackColor = ( (System.Drawing.Color)( resources.GetObject( "gridView1.Appearance.SelectedRow.BackColor" ) ) );
			this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources( appearanceObjectEx2, "appearanceObjectEx2" );
			appearanceObjectEx2.Options.UseForeColor = true;
			this.gridView1.CellValueDefaultAppearance = appearanceObjectEx2;
			this.gridView1.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colActive,
				this.colImage,
				this.colName} );
			this.gridView1.CommonControls = this.commonListControls1;
			this.gridView1.DisableMouseWheelInEditors = true;
			this.gridView1.DisableVisualUpdatesWithMultipleSelectionEditing = false;
			styleFormatCondition1.ApplyToRow = true;
			styleFormatCondition1.Column = this.colActive;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = true;
			styleFormatCondition2.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "resource.BackColor" ) ) );
			styleFormatCondition2.Appearance.ForeColor = ( (System.Drawing.Color)( resources.GetObject( "resource.ForeColor" ) ) );
			styleFormatCondition2.Appearance.Options.UseBackColor = true;
			styleFormatCondition2.Appearance.Options.UseForeColor = true;
			styleFormatCondition2.ApplyToRow = true;
			styleFormatCondition2.Column = this.colActive;
			styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition2.Value1 = false;
			this.gridView1.FormatConditions.AddRange( new DevExpress.XtraGrid.StyleFormatCondition[] {
				styleFormatCondition1,
				styleFormatCondition2} );
			this.gridView1.GridControl = this.gridControl;
			resources.ApplyResources( appearanceObjectEx3, "appearanceObjectEx3" );
			appearanceObjectEx3.Options.UseBackColor = true;
			appearanceObjectEx3.Options.UseForeColor = true;
			this.gridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
			this.gridView1.IndicatorWidth = 16;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowColumnResizing = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowColumnHeaders = false;
			this.gridView1.OptionsView.ShowDetailButtons = false;
			this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.RowHeight = 48;
			this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gridView1.ShownEditor += new System.EventHandler( this.GridView_ShownEditor );
			this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler( this.gridView1_CustomUnboundColumnData );
			this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler( this.GridView_MouseDown );
			this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler( this.GridView_MouseUp );
			this.gridView1.MouseMove += new System.Windows.Forms.MouseEventHandler( this.GridView_MouseMove );
			// 
			// colImage
			// 
			resources.ApplyResources( this.colImage, "colImage" );
			this.colImage.ColumnEdit = this.repositoryItemPictureEdit;
			this.colImage.FieldName = "ImageOrDefault";
			this.colImage.MinWidth = 48;
			this.colImage.Name = "colImage";
			this.colImage.OptionsColumn.AllowSize = false;
			this.colImage.OptionsColumn.FixedWidth = true;
			this.colImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			// 
			// repositoryItemPictureEdit
			// 
			this.repositoryItemPictureEdit.CustomHeight = 48;
			this.repositoryItemPictureEdit.Name = "repositoryItemPictureEdit";
			this.repositoryItemPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			this.repositoryItemPictureEdit.MouseDown += new System.Windows.Forms.MouseEventHandler( this.dragSource_MouseDown );
			// 
			// colName
			// 
			resources.ApplyResources( this.colName, "colName" );
			this.colName.ColumnEdit = this.repositoryItemTextEditResourceName;
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			// 
			// repositoryItemTextEditResourceName
			// 
			resources.ApplyResources( this.repositoryItemTextEditResourceName, "repositoryItemTextEditResourceName" );
			this.repositoryItemTextEditResourceName.Name = "repositoryItemTextEditResourceName";
			this.repositoryItemTextEditResourceName.ValidateOnEnterKey = true;
			// 
			// commonListControls1
			// 
			this.commonListControls1.AddButtonCaption = "Create a new resource";
			this.commonListControls1.AllowEnableAdd = true;
			this.commonListControls1.AllowEnableDown = true;
			this.commonListControls1.AllowEnableRemove = true;
			this.commonListControls1.AllowEnableUp = true;
			resources.ApplyResources( this.commonListControls1, "commonListControls1" );
			this.commonListControls1.Caption = "Resources";
			this.commonListControls1.Name = "commonListControls1";
			this.commonListControls1.RemoveButtonCaption = "Remove resource";
			this.commonListControls1.ShowCopyButton = false;
			this.helpProviderComponent.SetShowHelp( this.commonListControls1, ( (bool)( resources.GetObject( "commonListControls1.ShowHelp" ) ) ) );
			this.commonListControls1.ActionAdd += new System.EventHandler( this.CommonListControls1_ActionAdd );
			this.commonListControls1.ActionRemove += new System.EventHandler( this.CommonListControls1_ActionRemove );
			// 
			// toolTipController1
			// 
			this.toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler( this.toolTipController1_BeforeShow );
			// 
			// labelNoResources
			// 
			resources.ApplyResources( this.labelNoResources, "labelNoResources" );
			this.labelNoResources.BackColor = System.Drawing.Color.White;
			this.labelNoResources.ForeColor = System.Drawing.Color.DarkGray;
			this.labelNoResources.Name = "labelNoResources";
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.labelNoResources );
			this.panel1.Controls.Add( this.xtraScrollableControl1 );
			resources.ApplyResources( this.panel1, "panel1" );
			this.panel1.Name = "panel1";
			// 
			// xtraScrollableControl1
			// 
			this.xtraScrollableControl1.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "xtraScrollableControl1.Appearance.BackColor" ) ) );
			this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
			this.xtraScrollableControl1.Controls.Add( this.gridControl );
			resources.ApplyResources( this.xtraScrollableControl1, "xtraScrollableControl1" );
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo( this.itemImageColourEdit ),
				new DevExpress.XtraBars.LinkPersistInfo( this.itemImageLoad ),
				new DevExpress.XtraBars.LinkPersistInfo( this.itemImageResetToDefault, true )} );
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler( this.popupMenu1_BeforePopup );
			// 
			// ResourceList
			// 
			this.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "ResourceList.Appearance.BackColor" ) ) );
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.commonListControls1 );
			this.Controls.Add( this.barDockControlLeft );
			this.Controls.Add( this.barDockControlRight );
			this.Controls.Add( this.barDockControlBottom );
			this.Controls.Add( this.barDockControlTop );
			this.Name = "ResourceList";
			( (System.ComponentModel.ISupportInitialize)( this.runTimeCustomisationComponent1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemCheckEditActive ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.resourceBindingSource ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.barManager1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemColorEdit1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.gridControl ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.gridView1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemPictureEdit ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.repositoryItemTextEditResourceName ) ).EndInit();
			this.panel1.ResumeLayout( false );
			this.xtraScrollableControl1.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.popupMenu1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.colorEditModifier1 ) ).EndInit();
			this.ResumeLayout( false );
		}

		#endregion

		private System.Windows.Forms.BindingSource resourceBindingSource;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Windows.Forms.Label labelNoResources;
		private MineSched.UI.DX.Grids.MineSchedGridControl gridControl;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditActive;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarButtonItem itemImageResetToDefault;
		private DevExpress.XtraBars.BarEditItem itemImageColourEdit;
		private MineSched.UI.Core.DX.Editors.RepositoryItemMineSchedColorEdit repositoryItemColorEdit1;
		private DevExpress.XtraBars.BarButtonItem itemImageLoad;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private MineSched.UI.DX.ColorEditModifier colorEditModifier1;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
		private MineSched.UI.DX.Editors.RepositoryItemNameEdit repositoryItemTextEditResourceName;
		private MineSched.UI.DX.Grids.MineSchedGridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colImage;
		private DevExpress.XtraGrid.Columns.GridColumn colActive;
		private MineSched.UI.DX.CommonListControls commonListControls1;
	}
}
