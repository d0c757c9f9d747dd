namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class HolidayCalendarsEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayCalendarsEditor));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridControl2 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceHolidayItem = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewHolidayItems = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colDurationInDays = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditDecimal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colWhen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemWhenDayOfWeek = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditStart = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colEnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditEnd = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colFrequency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditRatio = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colFrequencyNumerator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFrequencyDenominator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFrequencyUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFrequencyUnit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.commonListControlsItems = new MineSched.UI.DX.CommonListControls();
            this.repositoryItemWhenDayOfMonth = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemWhenDayOfYear = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.dateEditModifier1 = new MineSched.UI.DX.DateEditModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHolidayItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHolidayItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfWeek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFrequencyUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfYear.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.bindingSourceHolidayItem;
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.MainView = this.gridViewHolidayItems;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditRatio,
            this.repositoryItemTextEditDecimal,
            this.repositoryItemDateEditStart,
            this.repositoryItemDateEditEnd,
            this.repositoryItemLookUpEditFrequencyUnit,
            this.repositoryItemWhenDayOfMonth,
            this.repositoryItemWhenDayOfYear,
            this.repositoryItemWhenDayOfWeek});
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHolidayItems});
            // 
            // bindingSourceHolidayItem
            // 
            this.bindingSourceHolidayItem.DataSource = typeof(MineSched.Model.HolidayItem);
            this.bindingSourceHolidayItem.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSourceHolidayItem_ListChanged);
            // 
            // gridViewHolidayItems
            // 
            this.gridViewHolidayItems.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewHolidayItems.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewHolidayItems.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewHolidayItems.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewHolidayItems.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewHolidayItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewHolidayItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewHolidayItems.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewHolidayItems.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewHolidayItems.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewHolidayItems.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewHolidayItems.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewHolidayItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDurationInDays,
            this.colWhen,
            this.colStart,
            this.colEnd,
            this.colFrequency,
            this.colFrequencyNumerator,
            this.colFrequencyDenominator,
            this.colFrequencyUnit});
            this.gridViewHolidayItems.CommonControls = this.commonListControlsItems;
            this.gridViewHolidayItems.GridControl = this.gridControl2;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewHolidayItems.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewHolidayItems.IndicatorWidth = 32;
            this.gridViewHolidayItems.Name = "gridViewHolidayItems";
            this.gridViewHolidayItems.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewHolidayItems.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewHolidayItems.OptionsCustomization.AllowFilter = false;
            this.gridViewHolidayItems.OptionsCustomization.AllowGroup = false;
            this.gridViewHolidayItems.OptionsCustomization.AllowSort = false;
            this.gridViewHolidayItems.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewHolidayItems.OptionsSelection.MultiSelect = true;
            this.gridViewHolidayItems.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewHolidayItems.OptionsView.ShowGroupPanel = false;
            this.gridViewHolidayItems.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewHolidayItems_CustomUnboundColumnData);
            this.gridViewHolidayItems.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewHolidayItems_CellValueChanged);
            this.gridViewHolidayItems.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewHolidayItems_CustomColumnDisplayText);
            this.gridViewHolidayItems.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewHolidayItems_CustomRowCellEditForEditing);
            // 
            // colDurationInDays
            // 
            resources.ApplyResources(this.colDurationInDays, "colDurationInDays");
            this.colDurationInDays.ColumnEdit = this.repositoryItemTextEditDecimal;
            this.colDurationInDays.FieldName = "DurationInDays";
            this.colDurationInDays.Name = "colDurationInDays";
            // 
            // repositoryItemTextEditDecimal
            // 
            resources.ApplyResources(this.repositoryItemTextEditDecimal, "repositoryItemTextEditDecimal");
            this.repositoryItemTextEditDecimal.Mask.EditMask = resources.GetString("repositoryItemTextEditDecimal.Mask.EditMask");
            this.repositoryItemTextEditDecimal.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditDecimal.Mask.MaskType")));
            this.repositoryItemTextEditDecimal.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditDecimal.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditDecimal.Name = "repositoryItemTextEditDecimal";
            // 
            // colWhen
            // 
            resources.ApplyResources(this.colWhen, "colWhen");
            this.colWhen.ColumnEdit = this.repositoryItemWhenDayOfWeek;
            this.colWhen.FieldName = "When";
            this.colWhen.Name = "colWhen";
            this.colWhen.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemWhenDayOfWeek
            // 
            resources.ApplyResources(this.repositoryItemWhenDayOfWeek, "repositoryItemWhenDayOfWeek");
            this.repositoryItemWhenDayOfWeek.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWhenDayOfWeek.Buttons"))))});
            this.repositoryItemWhenDayOfWeek.Name = "repositoryItemWhenDayOfWeek";
            // 
            // colStart
            // 
            resources.ApplyResources(this.colStart, "colStart");
            this.colStart.ColumnEdit = this.repositoryItemDateEditStart;
            this.colStart.FieldName = "Start";
            this.colStart.Name = "colStart";
            // 
            // repositoryItemDateEditStart
            // 
            this.dateEditModifier1.SetAllowTime(this.repositoryItemDateEditStart, true);
            resources.ApplyResources(this.repositoryItemDateEditStart, "repositoryItemDateEditStart");
            this.repositoryItemDateEditStart.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditStart.Buttons"))), resources.GetString("repositoryItemDateEditStart.Buttons1"), ((int)(resources.GetObject("repositoryItemDateEditStart.Buttons2"))), ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons3"))), ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons4"))), ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDateEditStart.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDateEditStart.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemDateEditStart.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons9"))))});
            this.repositoryItemDateEditStart.Name = "repositoryItemDateEditStart";
            this.dateEditModifier1.SetUseDefaultDate(this.repositoryItemDateEditStart, true);
            this.repositoryItemDateEditStart.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditStart.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemDateEditStart_Closed);
            // 
            // colEnd
            // 
            resources.ApplyResources(this.colEnd, "colEnd");
            this.colEnd.ColumnEdit = this.repositoryItemDateEditEnd;
            this.colEnd.FieldName = "End";
            this.colEnd.Name = "colEnd";
            // 
            // repositoryItemDateEditEnd
            // 
            this.dateEditModifier1.SetAllowTime(this.repositoryItemDateEditEnd, true);
            resources.ApplyResources(this.repositoryItemDateEditEnd, "repositoryItemDateEditEnd");
            this.repositoryItemDateEditEnd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditEnd.Buttons"))), resources.GetString("repositoryItemDateEditEnd.Buttons1"), ((int)(resources.GetObject("repositoryItemDateEditEnd.Buttons2"))), ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons3"))), ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons4"))), ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDateEditEnd.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDateEditEnd.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemDateEditEnd.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons9"))))});
            this.repositoryItemDateEditEnd.Name = "repositoryItemDateEditEnd";
            this.dateEditModifier1.SetUseDefaultDate(this.repositoryItemDateEditEnd, true);
            this.repositoryItemDateEditEnd.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditEnd.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemDateEditEnd_Closed);
            // 
            // colFrequency
            // 
            resources.ApplyResources(this.colFrequency, "colFrequency");
            this.colFrequency.ColumnEdit = this.repositoryItemTextEditRatio;
            this.colFrequency.FieldName = "Frequency";
            this.colFrequency.Name = "colFrequency";
            // 
            // repositoryItemTextEditRatio
            // 
            resources.ApplyResources(this.repositoryItemTextEditRatio, "repositoryItemTextEditRatio");
            this.repositoryItemTextEditRatio.Mask.EditMask = resources.GetString("repositoryItemTextEditRatio.Mask.EditMask");
            this.repositoryItemTextEditRatio.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditRatio.Mask.MaskType")));
            this.repositoryItemTextEditRatio.Name = "repositoryItemTextEditRatio";
            // 
            // colFrequencyNumerator
            // 
            resources.ApplyResources(this.colFrequencyNumerator, "colFrequencyNumerator");
            this.colFrequencyNumerator.FieldName = "FrequencyNumerator";
            this.colFrequencyNumerator.Name = "colFrequencyNumerator";
            // 
            // colFrequencyDenominator
            // 
            resources.ApplyResources(this.colFrequencyDenominator, "colFrequencyDenominator");
            this.colFrequencyDenominator.FieldName = "FrequencyDenominator";
            this.colFrequencyDenominator.Name = "colFrequencyDenominator";
            // 
            // colFrequencyUnit
            // 
            resources.ApplyResources(this.colFrequencyUnit, "colFrequencyUnit");
            this.colFrequencyUnit.ColumnEdit = this.repositoryItemLookUpEditFrequencyUnit;
            this.colFrequencyUnit.FieldName = "FrequencyUnit";
            this.colFrequencyUnit.Name = "colFrequencyUnit";
            // 
            // repositoryItemLookUpEditFrequencyUnit
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFrequencyUnit, "repositoryItemLookUpEditFrequencyUnit");
            this.repositoryItemLookUpEditFrequencyUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFrequencyUnit.Buttons"))))});
            this.repositoryItemLookUpEditFrequencyUnit.Name = "repositoryItemLookUpEditFrequencyUnit";
            this.repositoryItemLookUpEditFrequencyUnit.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditFrequencyUnit_EditValueChanged);
            // 
            // commonListControlsItems
            // 
            resources.ApplyResources(this.commonListControlsItems, "commonListControlsItems");
            this.commonListControlsItems.Caption = "Holidays";
            this.commonListControlsItems.Name = "commonListControlsItems";
            // 
            // repositoryItemWhenDayOfMonth
            // 
            resources.ApplyResources(this.repositoryItemWhenDayOfMonth, "repositoryItemWhenDayOfMonth");
            this.repositoryItemWhenDayOfMonth.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWhenDayOfMonth.Buttons"))))});
            this.repositoryItemWhenDayOfMonth.Items.AddRange(new object[] {
            resources.GetString("repositoryItemWhenDayOfMonth.Items"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items1"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items2"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items3"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items4"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items5"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items6"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items7"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items8"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items9"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items10"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items11"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items12"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items13"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items14"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items15"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items16"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items17"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items18"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items19"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items20"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items21"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items22"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items23"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items24"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items25"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items26"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items27"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items28"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items29"),
            resources.GetString("repositoryItemWhenDayOfMonth.Items30")});
            this.repositoryItemWhenDayOfMonth.Name = "repositoryItemWhenDayOfMonth";
            // 
            // repositoryItemWhenDayOfYear
            // 
            this.dateEditModifier1.SetAllowTime(this.repositoryItemWhenDayOfYear, true);
            resources.ApplyResources(this.repositoryItemWhenDayOfYear, "repositoryItemWhenDayOfYear");
            this.repositoryItemWhenDayOfYear.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons"))), resources.GetString("repositoryItemWhenDayOfYear.Buttons1"), ((int)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons2"))), ((bool)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons3"))), ((bool)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons4"))), ((bool)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemWhenDayOfYear.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemWhenDayOfYear.Buttons9"))))});
            this.repositoryItemWhenDayOfYear.Name = "repositoryItemWhenDayOfYear";
            this.dateEditModifier1.SetUseDefaultDate(this.repositoryItemWhenDayOfYear, true);
            this.repositoryItemWhenDayOfYear.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // dateEditModifier1
            // 
            this.dateEditModifier1.DefaultEditValue += new System.EventHandler<DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs>(this.dateEditModifier1_DefaultEditValue);
            // 
            // HolidayCalendarsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl2);
            this.Controls.Add(this.commonListControlsItems);
            this.Name = "HolidayCalendarsEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHolidayItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHolidayItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDecimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfWeek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFrequencyUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfYear.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWhenDayOfYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditModifier1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MineSched.UI.DX.Grids.MineSchedGridControl gridControl2;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewHolidayItems;
        private MineSched.UI.DX.CommonListControls commonListControlsItems;
        private System.Windows.Forms.BindingSource bindingSourceHolidayItem;
        private DevExpress.XtraGrid.Columns.GridColumn colDurationInDays;
        private DevExpress.XtraGrid.Columns.GridColumn colWhen;
        private DevExpress.XtraGrid.Columns.GridColumn colStart;
        private DevExpress.XtraGrid.Columns.GridColumn colEnd;
        private DevExpress.XtraGrid.Columns.GridColumn colFrequency;
        private DevExpress.XtraGrid.Columns.GridColumn colFrequencyNumerator;
        private DevExpress.XtraGrid.Columns.GridColumn colFrequencyDenominator;
        private DevExpress.XtraGrid.Columns.GridColumn colFrequencyUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditRatio;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditDecimal;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditStart;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditEnd;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFrequencyUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemWhenDayOfYear;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemWhenDayOfMonth;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemWhenDayOfWeek;
        private MineSched.UI.DX.DateEditModifier dateEditModifier1;
    }
}
