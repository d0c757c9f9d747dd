namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    partial class WorkingCalendarsEditor
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingCalendarsEditor));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridControl2 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.workingTimeDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewWorkingTimes = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.colEndTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditStart = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colEnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditEnd = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colFrequencyUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFrequencyUnit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFrequency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditRatio = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.listControlsWorkingTimes = new MineSched.UI.DX.CommonListControls();
            this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.repositoryItemRangeTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar();
            this.dateEditModifier1 = new MineSched.UI.DX.DateEditModifier(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingTimeDefinitionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWorkingTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFrequencyUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRangeTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditModifier1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.workingTimeDefinitionBindingSource;
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.MainView = this.gridViewWorkingTimes;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTimeEdit1,
            this.repositoryItemTrackBar1,
            this.repositoryItemRangeTrackBar1,
            this.repositoryItemTextEditRatio,
            this.repositoryItemDateEditStart,
            this.repositoryItemDateEditEnd,
            this.repositoryItemLookUpEditFrequencyUnit});
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWorkingTimes});
            // 
            // workingTimeDefinitionBindingSource
            // 
            this.workingTimeDefinitionBindingSource.DataSource = typeof(MineSched.Model.WorkingTimeDefinition);
            this.workingTimeDefinitionBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.workingTimeDefinitionBindingSource_ListChanged);
            // 
            // gridViewWorkingTimes
            // 
            this.gridViewWorkingTimes.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewWorkingTimes.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewWorkingTimes.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewWorkingTimes.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewWorkingTimes.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewWorkingTimes.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewWorkingTimes.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewWorkingTimes.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewWorkingTimes.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewWorkingTimes.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewWorkingTimes.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewWorkingTimes.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewWorkingTimes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStartTime,
            this.colEndTime,
            this.colStart,
            this.colEnd,
            this.colFrequencyUnit,
            this.colFrequency});
            this.gridViewWorkingTimes.CommonControls = this.listControlsWorkingTimes;
            this.gridViewWorkingTimes.GridControl = this.gridControl2;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewWorkingTimes.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewWorkingTimes.IndicatorWidth = 32;
            this.gridViewWorkingTimes.Name = "gridViewWorkingTimes";
            this.gridViewWorkingTimes.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewWorkingTimes.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewWorkingTimes.OptionsCustomization.AllowFilter = false;
            this.gridViewWorkingTimes.OptionsCustomization.AllowGroup = false;
            this.gridViewWorkingTimes.OptionsCustomization.AllowSort = false;
            this.gridViewWorkingTimes.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewWorkingTimes.OptionsSelection.MultiSelect = true;
            this.gridViewWorkingTimes.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewWorkingTimes.OptionsView.ShowGroupPanel = false;
            // 
            // colStartTime
            // 
            resources.ApplyResources(this.colStartTime, "colStartTime");
            this.colStartTime.ColumnEdit = this.repositoryItemTimeEdit1;
            this.colStartTime.FieldName = "StartTime";
            this.colStartTime.Name = "colStartTime";
            // 
            // repositoryItemTimeEdit1
            // 
            resources.ApplyResources(this.repositoryItemTimeEdit1, "repositoryItemTimeEdit1");
            this.repositoryItemTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemTimeEdit1.Mask.EditMask = resources.GetString("repositoryItemTimeEdit1.Mask.EditMask");
            this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";
            // 
            // colEndTime
            // 
            resources.ApplyResources(this.colEndTime, "colEndTime");
            this.colEndTime.ColumnEdit = this.repositoryItemTimeEdit1;
            this.colEndTime.FieldName = "EndTime";
            this.colEndTime.Name = "colEndTime";
            // 
            // colStart
            // 
            resources.ApplyResources(this.colStart, "colStart");
            this.colStart.ColumnEdit = this.repositoryItemDateEditStart;
            this.colStart.FieldName = "Start";
            this.colStart.Name = "colStart";
            this.dateEditModifier1.SetAllowTime(this.repositoryItemDateEditStart, true);
            // 
            // repositoryItemDateEditStart
            // 
            resources.ApplyResources(this.repositoryItemDateEditStart, "repositoryItemDateEditStart");
            this.repositoryItemDateEditStart.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditStart.Buttons"))), resources.GetString("repositoryItemDateEditStart.Buttons1"), ((int)(resources.GetObject("repositoryItemDateEditStart.Buttons2"))), ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons3"))), ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons4"))), ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDateEditStart.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDateEditStart.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemDateEditStart.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemDateEditStart.Buttons9"))))});
            this.repositoryItemDateEditStart.Name = "repositoryItemDateEditStart";
            this.dateEditModifier1.SetUseDefaultDate(this.repositoryItemDateEditStart, true);
            this.repositoryItemDateEditStart.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditStart.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemDateEditEnd_Closed);
            // 
            // colEnd
            // 
            resources.ApplyResources(this.colEnd, "colEnd");
            this.colEnd.ColumnEdit = this.repositoryItemDateEditEnd;
            this.colEnd.FieldName = "End";
            this.colEnd.Name = "colEnd";
            this.dateEditModifier1.SetAllowTime(this.repositoryItemDateEditEnd, true);
            // 
            // repositoryItemDateEditEnd
            // 
            resources.ApplyResources(this.repositoryItemDateEditEnd, "repositoryItemDateEditEnd");
            this.repositoryItemDateEditEnd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditEnd.Buttons"))), resources.GetString("repositoryItemDateEditEnd.Buttons1"), ((int)(resources.GetObject("repositoryItemDateEditEnd.Buttons2"))), ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons3"))), ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons4"))), ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDateEditEnd.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDateEditEnd.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemDateEditEnd.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemDateEditEnd.Buttons9"))))});
            this.repositoryItemDateEditEnd.Name = "repositoryItemDateEditEnd";
            this.dateEditModifier1.SetUseDefaultDate(this.repositoryItemDateEditEnd, true);
            this.repositoryItemDateEditEnd.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditEnd.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemDateEditEnd_Closed);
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
            // listControlsWorkingTimes
            // 
            resources.ApplyResources(this.listControlsWorkingTimes, "listControlsWorkingTimes");
            this.listControlsWorkingTimes.Caption = "Working Times";
            this.listControlsWorkingTimes.Name = "listControlsWorkingTimes";
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
            // 
            // repositoryItemRangeTrackBar1
            // 
            this.repositoryItemRangeTrackBar1.Name = "repositoryItemRangeTrackBar1";
            // 
            // dateEditModifier1
            // 
            this.dateEditModifier1.DefaultEditValue += new System.EventHandler<DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs>(this.dateEditModifier1_DefaultEditValue);
            // 
            // WorkingCalendarsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl2);
            this.Controls.Add(this.listControlsWorkingTimes);
            this.Name = "WorkingCalendarsEditor";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingTimeDefinitionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWorkingTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFrequencyUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRangeTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditModifier1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DX.Grids.MineSchedGridControl gridControl2;
        private System.Windows.Forms.BindingSource workingTimeDefinitionBindingSource;
        private DX.Grids.MineSchedGridView gridViewWorkingTimes;
        private DevExpress.XtraGrid.Columns.GridColumn colStartTime;
        private DevExpress.XtraGrid.Columns.GridColumn colEndTime;
        private DevExpress.XtraGrid.Columns.GridColumn colStart;
        private DevExpress.XtraGrid.Columns.GridColumn colEnd;
        private DevExpress.XtraGrid.Columns.GridColumn colFrequencyUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar repositoryItemRangeTrackBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;
        private DevExpress.XtraGrid.Columns.GridColumn colFrequency;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditRatio;
        private DX.CommonListControls listControlsWorkingTimes;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditStart;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditEnd;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFrequencyUnit;
        private DX.DateEditModifier dateEditModifier1;

    }
}
