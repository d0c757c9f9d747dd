namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	partial class CalendarAssigning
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MineSched.UI.Production.ScheduleSetup.Detail.CalendarAssigning));
            this.gridCalendars = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceItems = new System.Windows.Forms.BindingSource(this.components);
            this.cardView = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.colName = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colName = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking1 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemButtonEditRemoveCalendar = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutViewField_layoutViewColumn1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking2 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking3 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1_2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking4 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking5 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking6 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn4 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking7 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn5 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking8 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn6 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colWorking9 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn7 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday1 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1_3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday2 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn2_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday3 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn3_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday4 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn4_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday5 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn5_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday6 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn6_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday7 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn7_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday8 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn8 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colHoliday9 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn9 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colImage = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.layoutViewField_layoutViewColumn1_4 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.cardCalendar = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.GroupHolidayCalendars = new DevExpress.XtraLayout.LayoutControlGroup();
            this.GroupWorkingCalendars = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalendars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditRemoveCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn4_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn5_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn6_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn7_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupHolidayCalendars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupWorkingCalendars)).BeginInit();
            this.SuspendLayout();
            // 
            // gridCalendars
            // 
            this.gridCalendars.AllowDrop = true;
            this.gridCalendars.DataSource = this.bindingSourceItems;
            resources.ApplyResources(this.gridCalendars, "gridCalendars");
            this.gridCalendars.MainView = this.cardView;
            this.gridCalendars.Name = "gridCalendars";
            this.gridCalendars.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditRemoveCalendar,
            this.repositoryItemPictureEdit1});
            this.gridCalendars.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cardView});
            this.gridCalendars.VisibleChanged += new System.EventHandler(this.gridControl1_VisibleChanged);
            this.gridCalendars.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragOver);
            this.gridCalendars.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragDrop);
            // 
            // bindingSourceItems
            // 
            this.bindingSourceItems.DataSource = typeof(MineSched.UI.Production.ScheduleSetup.Detail.UsesCalendarItem);
            // 
            // cardView
            // 
            this.cardView.ActiveFilterEnabled = false;
            this.cardView.Appearance.ViewBackground.BackColor = System.Drawing.Color.White;
            this.cardView.Appearance.ViewBackground.Options.UseBackColor = true;
            this.cardView.CardMinSize = new System.Drawing.Size(173, 0);
            this.cardView.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colName,
            this.colWorking1,
            this.colWorking2,
            this.colWorking3,
            this.colWorking4,
            this.colWorking5,
            this.colWorking6,
            this.colWorking7,
            this.colWorking8,
            this.colWorking9,
            this.colHoliday1,
            this.colHoliday2,
            this.colHoliday3,
            this.colHoliday4,
            this.colHoliday5,
            this.colHoliday6,
            this.colHoliday7,
            this.colHoliday8,
            this.colHoliday9,
            this.colImage});
            this.cardView.GridControl = this.gridCalendars;
            this.cardView.Name = "cardView";
            this.cardView.OptionsBehavior.AllowExpandCollapse = false;
            this.cardView.OptionsBehavior.AllowRuntimeCustomization = false;
            this.cardView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.cardView.OptionsFilter.AllowFilterEditor = false;
            this.cardView.OptionsFilter.AllowMRUFilterList = false;
            this.cardView.OptionsView.AllowHotTrackFields = false;
            this.cardView.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.cardView.OptionsView.ShowCardCaption = false;
            this.cardView.OptionsView.ShowCardExpandButton = false;
            this.cardView.OptionsView.ShowCardLines = false;
            this.cardView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.cardView.OptionsView.ShowHeaderPanel = false;
            this.cardView.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.cardView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.cardView.TemplateCard = this.cardCalendar;
            this.cardView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.layoutView1_CustomUnboundColumnData);
            this.cardView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.layoutView1_ShowingEditor);
            this.cardView.CustomCardLayout += new DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCustomCardLayoutEventHandler(this.layoutView1_CustomCardLayout);
            // 
            // colName
            // 
            this.colName.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colName.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.LayoutViewField = this.layoutViewField_colName;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.OptionsFilter.AllowAutoFilter = false;
            this.colName.OptionsFilter.AllowFilter = false;
            // 
            // layoutViewField_colName
            // 
            this.layoutViewField_colName.EditorPreferredWidth = 114;
            this.layoutViewField_colName.Location = new System.Drawing.Point(48, 0);
            this.layoutViewField_colName.Name = "layoutViewField_colName";
            this.layoutViewField_colName.Size = new System.Drawing.Size(125, 48);
            this.layoutViewField_colName.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colName.TextToControlDistance = 0;
            this.layoutViewField_colName.TextVisible = false;
            // 
            // colWorking1
            // 
            resources.ApplyResources(this.colWorking1, "colWorking1");
            this.colWorking1.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking1.FieldName = "colWorking1";
            this.colWorking1.LayoutViewField = this.layoutViewField_layoutViewColumn1;
            this.colWorking1.Name = "colWorking1";
            this.colWorking1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking1.OptionsColumn.ShowCaption = false;
            this.colWorking1.OptionsFilter.AllowAutoFilter = false;
            this.colWorking1.OptionsFilter.AllowFilter = false;
            this.colWorking1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking1.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemButtonEditRemoveCalendar
            // 
            resources.ApplyResources(this.repositoryItemButtonEditRemoveCalendar, "repositoryItemButtonEditRemoveCalendar");
            this.repositoryItemButtonEditRemoveCalendar.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditRemoveCalendar.Buttons"))))});
            this.repositoryItemButtonEditRemoveCalendar.Name = "repositoryItemButtonEditRemoveCalendar";
            this.repositoryItemButtonEditRemoveCalendar.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEditRemoveCalendar.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditRemoveCalendar_ButtonClick);
            // 
            // layoutViewField_layoutViewColumn1
            // 
            this.layoutViewField_layoutViewColumn1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn1.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1.Name = "layoutViewField_layoutViewColumn1";
            this.layoutViewField_layoutViewColumn1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn1.TextVisible = false;
            // 
            // colWorking2
            // 
            resources.ApplyResources(this.colWorking2, "colWorking2");
            this.colWorking2.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking2.FieldName = "colWorking2";
            this.colWorking2.LayoutViewField = this.layoutViewField_layoutViewColumn1_1;
            this.colWorking2.Name = "colWorking2";
            this.colWorking2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking2.OptionsFilter.AllowAutoFilter = false;
            this.colWorking2.OptionsFilter.AllowFilter = false;
            this.colWorking2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking2.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn1_1
            // 
            this.layoutViewField_layoutViewColumn1_1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn1_1.Location = new System.Drawing.Point(0, 27);
            this.layoutViewField_layoutViewColumn1_1.Name = "layoutViewField_layoutViewColumn1_1";
            this.layoutViewField_layoutViewColumn1_1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn1_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn1_1.TextVisible = false;
            // 
            // colWorking3
            // 
            resources.ApplyResources(this.colWorking3, "colWorking3");
            this.colWorking3.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking3.FieldName = "colWorking3";
            this.colWorking3.LayoutViewField = this.layoutViewField_layoutViewColumn1_2;
            this.colWorking3.Name = "colWorking3";
            this.colWorking3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking3.OptionsFilter.AllowAutoFilter = false;
            this.colWorking3.OptionsFilter.AllowFilter = false;
            this.colWorking3.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking3.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn1_2
            // 
            this.layoutViewField_layoutViewColumn1_2.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn1_2.Location = new System.Drawing.Point(0, 54);
            this.layoutViewField_layoutViewColumn1_2.Name = "layoutViewField_layoutViewColumn1_2";
            this.layoutViewField_layoutViewColumn1_2.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn1_2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1_2.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn1_2.TextVisible = false;
            // 
            // colWorking4
            // 
            resources.ApplyResources(this.colWorking4, "colWorking4");
            this.colWorking4.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking4.FieldName = "colWorking4";
            this.colWorking4.LayoutViewField = this.layoutViewField_layoutViewColumn2;
            this.colWorking4.Name = "colWorking4";
            this.colWorking4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking4.OptionsFilter.AllowAutoFilter = false;
            this.colWorking4.OptionsFilter.AllowFilter = false;
            this.colWorking4.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking4.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn2
            // 
            this.layoutViewField_layoutViewColumn2.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn2.Location = new System.Drawing.Point(0, 81);
            this.layoutViewField_layoutViewColumn2.Name = "layoutViewField_layoutViewColumn2";
            this.layoutViewField_layoutViewColumn2.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn2.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn2.TextVisible = false;
            // 
            // colWorking5
            // 
            resources.ApplyResources(this.colWorking5, "colWorking5");
            this.colWorking5.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking5.FieldName = "colWorking5";
            this.colWorking5.LayoutViewField = this.layoutViewField_layoutViewColumn3;
            this.colWorking5.Name = "colWorking5";
            this.colWorking5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking5.OptionsFilter.AllowAutoFilter = false;
            this.colWorking5.OptionsFilter.AllowFilter = false;
            this.colWorking5.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking5.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn3
            // 
            this.layoutViewField_layoutViewColumn3.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn3.Location = new System.Drawing.Point(0, 108);
            this.layoutViewField_layoutViewColumn3.Name = "layoutViewField_layoutViewColumn3";
            this.layoutViewField_layoutViewColumn3.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn3.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn3.TextVisible = false;
            // 
            // colWorking6
            // 
            resources.ApplyResources(this.colWorking6, "colWorking6");
            this.colWorking6.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking6.FieldName = "colWorking6";
            this.colWorking6.LayoutViewField = this.layoutViewField_layoutViewColumn4;
            this.colWorking6.Name = "colWorking6";
            this.colWorking6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking6.OptionsFilter.AllowAutoFilter = false;
            this.colWorking6.OptionsFilter.AllowFilter = false;
            this.colWorking6.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking6.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn4
            // 
            this.layoutViewField_layoutViewColumn4.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn4.Location = new System.Drawing.Point(0, 135);
            this.layoutViewField_layoutViewColumn4.Name = "layoutViewField_layoutViewColumn4";
            this.layoutViewField_layoutViewColumn4.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn4.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn4.TextVisible = false;
            // 
            // colWorking7
            // 
            resources.ApplyResources(this.colWorking7, "colWorking7");
            this.colWorking7.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking7.FieldName = "colWorking7";
            this.colWorking7.LayoutViewField = this.layoutViewField_layoutViewColumn5;
            this.colWorking7.Name = "colWorking7";
            this.colWorking7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking7.OptionsFilter.AllowAutoFilter = false;
            this.colWorking7.OptionsFilter.AllowFilter = false;
            this.colWorking7.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking7.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn5
            // 
            this.layoutViewField_layoutViewColumn5.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn5.Location = new System.Drawing.Point(0, 162);
            this.layoutViewField_layoutViewColumn5.Name = "layoutViewField_layoutViewColumn5";
            this.layoutViewField_layoutViewColumn5.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn5.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn5.TextVisible = false;
            // 
            // colWorking8
            // 
            resources.ApplyResources(this.colWorking8, "colWorking8");
            this.colWorking8.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking8.FieldName = "colWorking8";
            this.colWorking8.LayoutViewField = this.layoutViewField_layoutViewColumn6;
            this.colWorking8.Name = "colWorking8";
            this.colWorking8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking8.OptionsFilter.AllowAutoFilter = false;
            this.colWorking8.OptionsFilter.AllowFilter = false;
            this.colWorking8.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking8.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn6
            // 
            this.layoutViewField_layoutViewColumn6.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn6.Location = new System.Drawing.Point(0, 189);
            this.layoutViewField_layoutViewColumn6.Name = "layoutViewField_layoutViewColumn6";
            this.layoutViewField_layoutViewColumn6.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn6.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn6.TextVisible = false;
            // 
            // colWorking9
            // 
            resources.ApplyResources(this.colWorking9, "colWorking9");
            this.colWorking9.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colWorking9.FieldName = "colWorking9";
            this.colWorking9.LayoutViewField = this.layoutViewField_layoutViewColumn7;
            this.colWorking9.Name = "colWorking9";
            this.colWorking9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorking9.OptionsFilter.AllowAutoFilter = false;
            this.colWorking9.OptionsFilter.AllowFilter = false;
            this.colWorking9.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWorking9.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn7
            // 
            this.layoutViewField_layoutViewColumn7.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn7.Location = new System.Drawing.Point(0, 216);
            this.layoutViewField_layoutViewColumn7.Name = "layoutViewField_layoutViewColumn7";
            this.layoutViewField_layoutViewColumn7.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn7.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn7.TextVisible = false;
            // 
            // colHoliday1
            // 
            resources.ApplyResources(this.colHoliday1, "colHoliday1");
            this.colHoliday1.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday1.FieldName = "colHoliday1";
            this.colHoliday1.LayoutViewField = this.layoutViewField_layoutViewColumn1_3;
            this.colHoliday1.Name = "colHoliday1";
            this.colHoliday1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday1.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday1.OptionsFilter.AllowFilter = false;
            this.colHoliday1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday1.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn1_3
            // 
            this.layoutViewField_layoutViewColumn1_3.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn1_3.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1_3.Name = "layoutViewField_layoutViewColumn1_3";
            this.layoutViewField_layoutViewColumn1_3.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn1_3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1_3.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn1_3.TextVisible = false;
            // 
            // colHoliday2
            // 
            resources.ApplyResources(this.colHoliday2, "colHoliday2");
            this.colHoliday2.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday2.FieldName = "colHoliday2";
            this.colHoliday2.LayoutViewField = this.layoutViewField_layoutViewColumn2_1;
            this.colHoliday2.Name = "colHoliday2";
            this.colHoliday2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday2.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday2.OptionsFilter.AllowFilter = false;
            this.colHoliday2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday2.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn2_1
            // 
            this.layoutViewField_layoutViewColumn2_1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn2_1.Location = new System.Drawing.Point(0, 27);
            this.layoutViewField_layoutViewColumn2_1.Name = "layoutViewField_layoutViewColumn2_1";
            this.layoutViewField_layoutViewColumn2_1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn2_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn2_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn2_1.TextVisible = false;
            // 
            // colHoliday3
            // 
            resources.ApplyResources(this.colHoliday3, "colHoliday3");
            this.colHoliday3.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday3.FieldName = "colHoliday3";
            this.colHoliday3.LayoutViewField = this.layoutViewField_layoutViewColumn3_1;
            this.colHoliday3.Name = "colHoliday3";
            this.colHoliday3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday3.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday3.OptionsFilter.AllowFilter = false;
            this.colHoliday3.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday3.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn3_1
            // 
            this.layoutViewField_layoutViewColumn3_1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn3_1.Location = new System.Drawing.Point(0, 54);
            this.layoutViewField_layoutViewColumn3_1.Name = "layoutViewField_layoutViewColumn3_1";
            this.layoutViewField_layoutViewColumn3_1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn3_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn3_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn3_1.TextVisible = false;
            // 
            // colHoliday4
            // 
            resources.ApplyResources(this.colHoliday4, "colHoliday4");
            this.colHoliday4.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday4.FieldName = "colHoliday4";
            this.colHoliday4.LayoutViewField = this.layoutViewField_layoutViewColumn4_1;
            this.colHoliday4.Name = "colHoliday4";
            this.colHoliday4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday4.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday4.OptionsFilter.AllowFilter = false;
            this.colHoliday4.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday4.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn4_1
            // 
            this.layoutViewField_layoutViewColumn4_1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn4_1.Location = new System.Drawing.Point(0, 81);
            this.layoutViewField_layoutViewColumn4_1.Name = "layoutViewField_layoutViewColumn4_1";
            this.layoutViewField_layoutViewColumn4_1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn4_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn4_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn4_1.TextVisible = false;
            // 
            // colHoliday5
            // 
            resources.ApplyResources(this.colHoliday5, "colHoliday5");
            this.colHoliday5.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday5.FieldName = "colHoliday5";
            this.colHoliday5.LayoutViewField = this.layoutViewField_layoutViewColumn5_1;
            this.colHoliday5.Name = "colHoliday5";
            this.colHoliday5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday5.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday5.OptionsFilter.AllowFilter = false;
            this.colHoliday5.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday5.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn5_1
            // 
            this.layoutViewField_layoutViewColumn5_1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn5_1.Location = new System.Drawing.Point(0, 108);
            this.layoutViewField_layoutViewColumn5_1.Name = "layoutViewField_layoutViewColumn5_1";
            this.layoutViewField_layoutViewColumn5_1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn5_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn5_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn5_1.TextVisible = false;
            // 
            // colHoliday6
            // 
            resources.ApplyResources(this.colHoliday6, "colHoliday6");
            this.colHoliday6.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday6.FieldName = "colHoliday6";
            this.colHoliday6.LayoutViewField = this.layoutViewField_layoutViewColumn6_1;
            this.colHoliday6.Name = "colHoliday6";
            this.colHoliday6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday6.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday6.OptionsFilter.AllowFilter = false;
            this.colHoliday6.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday6.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn6_1
            // 
            this.layoutViewField_layoutViewColumn6_1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn6_1.Location = new System.Drawing.Point(0, 135);
            this.layoutViewField_layoutViewColumn6_1.Name = "layoutViewField_layoutViewColumn6_1";
            this.layoutViewField_layoutViewColumn6_1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn6_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn6_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn6_1.TextVisible = false;
            // 
            // colHoliday7
            // 
            resources.ApplyResources(this.colHoliday7, "colHoliday7");
            this.colHoliday7.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday7.FieldName = "colHoliday7";
            this.colHoliday7.LayoutViewField = this.layoutViewField_layoutViewColumn7_1;
            this.colHoliday7.Name = "colHoliday7";
            this.colHoliday7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday7.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday7.OptionsFilter.AllowFilter = false;
            this.colHoliday7.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday7.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn7_1
            // 
            this.layoutViewField_layoutViewColumn7_1.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn7_1.Location = new System.Drawing.Point(0, 162);
            this.layoutViewField_layoutViewColumn7_1.Name = "layoutViewField_layoutViewColumn7_1";
            this.layoutViewField_layoutViewColumn7_1.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn7_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn7_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn7_1.TextVisible = false;
            // 
            // colHoliday8
            // 
            resources.ApplyResources(this.colHoliday8, "colHoliday8");
            this.colHoliday8.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday8.FieldName = "colHoliday8";
            this.colHoliday8.LayoutViewField = this.layoutViewField_layoutViewColumn8;
            this.colHoliday8.Name = "colHoliday8";
            this.colHoliday8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday8.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday8.OptionsFilter.AllowFilter = false;
            this.colHoliday8.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday8.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn8
            // 
            this.layoutViewField_layoutViewColumn8.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn8.Location = new System.Drawing.Point(0, 189);
            this.layoutViewField_layoutViewColumn8.Name = "layoutViewField_layoutViewColumn8";
            this.layoutViewField_layoutViewColumn8.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn8.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn8.TextVisible = false;
            // 
            // colHoliday9
            // 
            resources.ApplyResources(this.colHoliday9, "colHoliday9");
            this.colHoliday9.ColumnEdit = this.repositoryItemButtonEditRemoveCalendar;
            this.colHoliday9.FieldName = "colHoliday9";
            this.colHoliday9.LayoutViewField = this.layoutViewField_layoutViewColumn9;
            this.colHoliday9.Name = "colHoliday9";
            this.colHoliday9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHoliday9.OptionsFilter.AllowAutoFilter = false;
            this.colHoliday9.OptionsFilter.AllowFilter = false;
            this.colHoliday9.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colHoliday9.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // layoutViewField_layoutViewColumn9
            // 
            this.layoutViewField_layoutViewColumn9.EditorPreferredWidth = 156;
            this.layoutViewField_layoutViewColumn9.Location = new System.Drawing.Point(0, 216);
            this.layoutViewField_layoutViewColumn9.Name = "layoutViewField_layoutViewColumn9";
            this.layoutViewField_layoutViewColumn9.Size = new System.Drawing.Size(167, 27);
            this.layoutViewField_layoutViewColumn9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn9.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn9.TextVisible = false;
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "Image";
            this.colImage.LayoutViewField = this.layoutViewField_layoutViewColumn1_4;
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.AllowFocus = false;
            this.colImage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colImage.OptionsFilter.AllowAutoFilter = false;
            this.colImage.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ReadOnly = true;
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // layoutViewField_layoutViewColumn1_4
            // 
            this.layoutViewField_layoutViewColumn1_4.EditorPreferredWidth = 37;
            this.layoutViewField_layoutViewColumn1_4.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_layoutViewColumn1_4.MaxSize = new System.Drawing.Size(48, 48);
            this.layoutViewField_layoutViewColumn1_4.MinSize = new System.Drawing.Size(48, 48);
            this.layoutViewField_layoutViewColumn1_4.Name = "layoutViewField_layoutViewColumn1_4";
            this.layoutViewField_layoutViewColumn1_4.Size = new System.Drawing.Size(48, 48);
            this.layoutViewField_layoutViewColumn1_4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_layoutViewColumn1_4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1_4.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn1_4.TextVisible = false;
            // 
            // cardCalendar
            // 
            resources.ApplyResources(this.cardCalendar, "cardCalendar");
            this.cardCalendar.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.cardCalendar.GroupBordersVisible = false;
            this.cardCalendar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colName,
            this.GroupHolidayCalendars,
            this.GroupWorkingCalendars,
            this.layoutViewField_layoutViewColumn1_4});
            this.cardCalendar.Name = "layoutViewTemplateCard";
            this.cardCalendar.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            // 
            // GroupHolidayCalendars
            // 
            resources.ApplyResources(this.GroupHolidayCalendars, "GroupHolidayCalendars");
            this.GroupHolidayCalendars.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_layoutViewColumn1_3,
            this.layoutViewField_layoutViewColumn2_1,
            this.layoutViewField_layoutViewColumn3_1,
            this.layoutViewField_layoutViewColumn4_1,
            this.layoutViewField_layoutViewColumn5_1,
            this.layoutViewField_layoutViewColumn6_1,
            this.layoutViewField_layoutViewColumn7_1,
            this.layoutViewField_layoutViewColumn9,
            this.layoutViewField_layoutViewColumn8});
            this.GroupHolidayCalendars.Location = new System.Drawing.Point(0, 315);
            this.GroupHolidayCalendars.Name = "GroupHolidayCalendars";
            this.GroupHolidayCalendars.Size = new System.Drawing.Size(173, 267);
            // 
            // GroupWorkingCalendars
            // 
            resources.ApplyResources(this.GroupWorkingCalendars, "GroupWorkingCalendars");
            this.GroupWorkingCalendars.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_layoutViewColumn7,
            this.layoutViewField_layoutViewColumn6,
            this.layoutViewField_layoutViewColumn5,
            this.layoutViewField_layoutViewColumn4,
            this.layoutViewField_layoutViewColumn3,
            this.layoutViewField_layoutViewColumn2,
            this.layoutViewField_layoutViewColumn1_1,
            this.layoutViewField_layoutViewColumn1,
            this.layoutViewField_layoutViewColumn1_2});
            this.GroupWorkingCalendars.Location = new System.Drawing.Point(0, 48);
            this.GroupWorkingCalendars.Name = "GroupWorkingCalendars";
            this.GroupWorkingCalendars.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.GroupWorkingCalendars.Size = new System.Drawing.Size(173, 267);
            // 
            // CalendarAssigning
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridCalendars);
            this.Name = "CalendarAssigning";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalendars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditRemoveCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn2_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn3_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn4_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn5_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn6_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn7_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupHolidayCalendars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupWorkingCalendars)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Columns.LayoutViewColumn[] workingColumns;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn[] holidayColumns;
        private DevExpress.XtraGrid.GridControl gridCalendars;
        private DevExpress.XtraGrid.Views.Layout.LayoutView cardView;
        private System.Windows.Forms.BindingSource bindingSourceItems;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colName;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditRemoveCalendar;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking3;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking4;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking5;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking6;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking7;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking8;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colWorking9;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday3;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday4;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday5;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday6;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday7;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday8;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colHoliday9;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colName;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1_2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn3;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn4;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn5;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn6;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn7;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1_3;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn2_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn3_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn4_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn5_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn6_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn7_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn8;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn9;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1_4;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard cardCalendar;
        private DevExpress.XtraLayout.LayoutControlGroup GroupHolidayCalendars;
        private DevExpress.XtraLayout.LayoutControlGroup GroupWorkingCalendars;
	}
}
