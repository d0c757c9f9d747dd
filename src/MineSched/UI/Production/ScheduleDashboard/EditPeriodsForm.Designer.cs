#region Using Directives
using MineSched.WinForms.TimeSlider;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using MineSched.UI.DX;
#endregion

namespace MineSched.UI.Production.ScheduleDashboard {
partial class EditPeriodsForm {
    private System.ComponentModel.IContainer components;
    
    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPeriodsForm));
      DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
      DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
      DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.butCancel = new DevExpress.XtraEditors.SimpleButton();
      this.butOk = new DevExpress.XtraEditors.SimpleButton();
      this.timeSliderControl1 = new TimeSliderControl();
      this.schedulingPeriodDefinitionBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.periodGrid = new MineSched.UI.DX.Grids.MineSchedGridControl();
      this.periodGridView = new MineSched.UI.DX.Grids.MineSchedAdvBandedGridView();
      this.periodLengthBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
      this.colTimeUnit = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.lookupEditTimeUnit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.colMultiple = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.repositoryItemSpinEdit1 = new MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit();
      this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
      this.colMultiplySign = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.colPeriodCount = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.colEqualsign = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.colComputedStartDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.colComputedEndDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
      this.layoutControl1 = new MineSched.UI.DX.MineSchedLayoutControl();
      this.dateEditScheduleStart = new DevExpress.XtraEditors.DateEdit();
      this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      this.runtimeResourceComponent1 = new MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent(this.components);
      this.flowLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.timeSliderControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.schedulingPeriodDefinitionBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.periodGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.periodGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupEditTimeUnit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
      this.layoutControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dateEditScheduleStart.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateEditScheduleStart.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).BeginInit();
      this.SuspendLayout();
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Controls.Add(this.butCancel);
      this.flowLayoutPanel1.Controls.Add(this.butOk);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // butCancel
      // 
      this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.butCancel, "butCancel");
      this.butCancel.Name = "butCancel";
      // 
      // butOk
      // 
      this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.butOk, "butOk");
      this.butOk.Name = "butOk";
      // 
      // timeSliderControl1
      // 
      resources.ApplyResources(this.timeSliderControl1, "timeSliderControl1");
      this.timeSliderControl1.EnableRescheduleRangeSlider = false;
      this.timeSliderControl1.EnableResultsRangeSlider = false;
      this.timeSliderControl1.Name = "timeSliderControl1";
      this.timeSliderControl1.ShowSelectedPeriod = false;
      this.timeSliderControl1.ShowSelectedPeriodDefinition = true;
      this.timeSliderControl1.TickWidth = 0F;
      this.timeSliderControl1.SelectedDayChanged += new System.EventHandler(this.timeSliderControl1_SelectedDayChanged);
      // 
      // schedulingPeriodDefinitionBindingSource
      // 
      this.schedulingPeriodDefinitionBindingSource.DataSource = typeof(MineSched.Model.SchedulingPeriodDefinition);
      this.schedulingPeriodDefinitionBindingSource.CurrentItemChanged += new System.EventHandler(this.schedulingPeriodDefinitionBindingSource_CurrentItemChanged);
      // 
      // periodGrid
      // 
      this.periodGrid.DataSource = this.schedulingPeriodDefinitionBindingSource;
      resources.ApplyResources(this.periodGrid, "periodGrid");
      this.periodGrid.MainView = this.periodGridView;
      this.periodGrid.Name = "periodGrid";
      this.periodGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookupEditTimeUnit,
            this.repositoryItemSpinEdit1});
      this.periodGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.periodGridView});
      // 
      // periodGridView
      // 
      this.periodGridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
      this.periodGridView.Appearance.Empty.BackColor = System.Drawing.Color.White;
      this.periodGridView.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
      this.periodGridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
      this.periodGridView.Appearance.Empty.Options.UseBackColor = true;
      this.periodGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
      this.periodGridView.Appearance.FocusedRow.Options.UseBackColor = true;
      this.periodGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
      this.periodGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.periodGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
      this.periodGridView.Appearance.SelectedRow.Options.UseBackColor = true;
      this.periodGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.periodLengthBand,
            this.gridBand2});
      appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
      appearanceObjectEx2.Options.UseForeColor = true;
      this.periodGridView.CellValueDefaultAppearance = appearanceObjectEx2;
      this.periodGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colPeriodCount,
            this.colTimeUnit,
            this.colMultiple,
            this.colComputedStartDate,
            this.colComputedEndDate,
            this.colMultiplySign,
            this.colEqualsign});
      this.periodGridView.CommonControls = this.commonListControls1;
      this.periodGridView.GridControl = this.periodGrid;
      appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
      appearanceObjectEx3.Options.UseBackColor = true;
      appearanceObjectEx3.Options.UseForeColor = true;
      this.periodGridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
      this.periodGridView.IndicatorWidth = 32;
      this.periodGridView.Name = "periodGridView";
      this.periodGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
      this.periodGridView.OptionsCustomization.AllowColumnMoving = false;
      this.periodGridView.OptionsCustomization.AllowFilter = false;
      this.periodGridView.OptionsCustomization.AllowGroup = false;
      this.periodGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.periodGridView.OptionsCustomization.AllowSort = false;
      this.periodGridView.OptionsNavigation.AutoFocusNewRow = true;
      this.periodGridView.OptionsSelection.MultiSelect = true;
      this.periodGridView.OptionsView.ColumnAutoWidth = true;
      this.periodGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.periodGridView.OptionsView.ShowGroupPanel = false;
      this.periodGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.mineSchedBandedGridView1_CustomUnboundColumnData);
      this.periodGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mineSchedBandedGridView1_FocusedRowChanged);
      this.periodGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mineSchedBandedGridView1_CellValueChanged);
      // 
      // periodLengthBand
      // 
      this.periodLengthBand.AppearanceHeader.Options.UseTextOptions = true;
      this.periodLengthBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.periodLengthBand, "periodLengthBand");
      this.periodLengthBand.Columns.Add(this.colTimeUnit);
      this.periodLengthBand.Columns.Add(this.colMultiple);
      // 
      // colTimeUnit
      // 
      resources.ApplyResources(this.colTimeUnit, "colTimeUnit");
      this.colTimeUnit.ColumnEdit = this.lookupEditTimeUnit;
      this.colTimeUnit.FieldName = "TimeUnit";
      this.colTimeUnit.Name = "colTimeUnit";
      // 
      // lookupEditTimeUnit
      // 
      resources.ApplyResources(this.lookupEditTimeUnit, "lookupEditTimeUnit");
      this.lookupEditTimeUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupEditTimeUnit.Buttons")))),
            });
      this.lookupEditTimeUnit.Name = "lookupEditTimeUnit";
      // 
      // colMultiple
      // 
      resources.ApplyResources(this.colMultiple, "colMultiple");
      this.colMultiple.ColumnEdit = this.repositoryItemSpinEdit1;
      this.colMultiple.FieldName = "TimeUnitCount";
      this.colMultiple.Name = "colMultiple";
      // 
      // repositoryItemSpinEdit1
      // 
      resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
      this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons"))), resources.GetString("repositoryItemSpinEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemSpinEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemSpinEdit1.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemSpinEdit1.Buttons7"), null, null, ((bool)(resources.GetObject("repositoryItemSpinEdit1.Buttons8"))))});
      this.repositoryItemSpinEdit1.Mask.EditMask = resources.GetString("repositoryItemSpinEdit1.Mask.EditMask");
      this.repositoryItemSpinEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemSpinEdit1.Mask.MaskType")));
      this.repositoryItemSpinEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemSpinEdit1.Mask.ShowPlaceHolders")));
      this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
      // 
      // gridBand2
      // 
      resources.ApplyResources(this.gridBand2, "gridBand2");
      this.gridBand2.Columns.Add(this.colMultiplySign);
      this.gridBand2.Columns.Add(this.colPeriodCount);
      this.gridBand2.Columns.Add(this.colEqualsign);
      this.gridBand2.Columns.Add(this.colComputedStartDate);
      this.gridBand2.Columns.Add(this.colComputedEndDate);
      this.gridBand2.OptionsBand.ShowCaption = false;
      // 
      // colMultiplySign
      // 
      resources.ApplyResources(this.colMultiplySign, "colMultiplySign");
      this.colMultiplySign.FieldName = "MultiplySign";
      this.colMultiplySign.Name = "colMultiplySign";
      this.colMultiplySign.OptionsColumn.AllowEdit = false;
      this.colMultiplySign.OptionsColumn.AllowFocus = false;
      this.colMultiplySign.OptionsColumn.AllowSize = false;
      this.colMultiplySign.OptionsColumn.FixedWidth = true;
      this.colMultiplySign.UnboundType = DevExpress.Data.UnboundColumnType.String;
      // 
      // colPeriodCount
      // 
      resources.ApplyResources(this.colPeriodCount, "colPeriodCount");
      this.colPeriodCount.ColumnEdit = this.repositoryItemSpinEdit1;
      this.colPeriodCount.FieldName = "PeriodCount";
      this.colPeriodCount.Name = "colPeriodCount";
      // 
      // colEqualsign
      // 
      resources.ApplyResources(this.colEqualsign, "colEqualsign");
      this.colEqualsign.FieldName = "EqualSign";
      this.colEqualsign.Name = "colEqualsign";
      this.colEqualsign.OptionsColumn.AllowEdit = false;
      this.colEqualsign.OptionsColumn.AllowFocus = false;
      this.colEqualsign.OptionsColumn.AllowSize = false;
      this.colEqualsign.OptionsColumn.FixedWidth = true;
      this.colEqualsign.UnboundType = DevExpress.Data.UnboundColumnType.String;
      // 
      // colComputedStartDate
      // 
      this.colComputedStartDate.AppearanceCell.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.colComputedStartDate.AppearanceCell.Options.UseBackColor = true;
      resources.ApplyResources(this.colComputedStartDate, "colComputedStartDate");
      this.colComputedStartDate.FieldName = "ComputedStartDate";
      this.colComputedStartDate.Name = "colComputedStartDate";
      this.colComputedStartDate.OptionsColumn.AllowEdit = false;
      this.colComputedStartDate.OptionsColumn.AllowFocus = false;
      // 
      // colComputedEndDate
      // 
      this.colComputedEndDate.AppearanceCell.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.colComputedEndDate.AppearanceCell.Options.UseBackColor = true;
      resources.ApplyResources(this.colComputedEndDate, "colComputedEndDate");
      this.colComputedEndDate.FieldName = "ComputedEndDate";
      this.colComputedEndDate.Name = "colComputedEndDate";
      this.colComputedEndDate.OptionsColumn.AllowEdit = false;
      this.colComputedEndDate.OptionsColumn.AllowFocus = false;
      // 
      // commonListControls1
      // 
      this.commonListControls1.AddButtonCaption = "Insert";
      resources.ApplyResources(this.commonListControls1, "commonListControls1");
      this.commonListControls1.Caption = "Period definitions";
      this.commonListControls1.Name = "commonListControls1";
      this.commonListControls1.RemoveButtonCaption = "Delete";
      // 
      // layoutControl1
      // 
      this.layoutControl1.AllowCustomizationMenu = false;
      this.layoutControl1.Controls.Add(this.dateEditScheduleStart);
      resources.ApplyResources(this.layoutControl1, "layoutControl1");
      this.layoutControl1.Name = "layoutControl1";
      this.layoutControl1.Root = this.layoutControlGroup1;
      // 
      // dateEditScheduleStart
      // 
      this.dateEditScheduleStart.EditValue = null;
      resources.ApplyResources(this.dateEditScheduleStart, "dateEditScheduleStart");
      this.dateEditScheduleStart.MaximumSize = new System.Drawing.Size(194, 22);
      this.dateEditScheduleStart.Name = "dateEditScheduleStart";
      this.dateEditScheduleStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditScheduleStart.Properties.Buttons"))), resources.GetString("dateEditScheduleStart.Properties.Buttons1"), ((int)(resources.GetObject("dateEditScheduleStart.Properties.Buttons2"))), ((bool)(resources.GetObject("dateEditScheduleStart.Properties.Buttons3"))), ((bool)(resources.GetObject("dateEditScheduleStart.Properties.Buttons4"))), ((bool)(resources.GetObject("dateEditScheduleStart.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("dateEditScheduleStart.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("dateEditScheduleStart.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("dateEditScheduleStart.Properties.Buttons8"), null, null, ((bool)(resources.GetObject("dateEditScheduleStart.Properties.Buttons9"))))});
      this.dateEditScheduleStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dateEditScheduleStart.StyleController = this.layoutControl1;
      this.dateEditScheduleStart.EditValueChanged += new System.EventHandler(this.dateEditScheduleStart_EditValueChanged);
      // 
      // layoutControlGroup1
      // 
      resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
      this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
      this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup1.Name = "layoutControlGroup1";
      this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup1.Size = new System.Drawing.Size(759, 29);
      this.layoutControlGroup1.TextVisible = false;
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.dateEditScheduleStart;
      resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem1.MinSize = new System.Drawing.Size(130, 24);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new System.Drawing.Size(757, 27);
      this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.layoutControlItem1.TextSize = new System.Drawing.Size(102, 13);
      // 
      // runtimeResourceComponent1
      // 
      this.runtimeResourceComponent1.ParentControl = this;
      this.runtimeResourceComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
      // 
      // EditPeriodsForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.periodGrid);
      this.Controls.Add(this.commonListControls1);
      this.Controls.Add(this.timeSliderControl1);
      this.Controls.Add(this.flowLayoutPanel1);
      this.Controls.Add(this.layoutControl1);
      this.Name = "EditPeriodsForm";
      this.SizeChanged += new System.EventHandler(this.EditPeriodsForm_SizeChanged);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditPeriodsForm_FormClosing);
      this.flowLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.timeSliderControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.schedulingPeriodDefinitionBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.periodGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.periodGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupEditTimeUnit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
      this.layoutControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dateEditScheduleStart.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateEditScheduleStart.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.runtimeResourceComponent1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private DevExpress.XtraEditors.SimpleButton butCancel;
    private DevExpress.XtraEditors.SimpleButton butOk;
    private TimeSliderControl timeSliderControl1;
    private System.Windows.Forms.BindingSource schedulingPeriodDefinitionBindingSource;
    private MineSched.UI.DX.Grids.MineSchedGridControl periodGrid;
    private MineSched.UI.DX.CommonListControls commonListControls1;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEditTimeUnit;
    private MineSched.UI.DX.Grids.MineSchedAdvBandedGridView periodGridView;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand periodLengthBand;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTimeUnit;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMultiple;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPeriodCount;
    private DevExpress.XtraEditors.DateEdit dateEditScheduleStart;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colComputedStartDate;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colComputedEndDate;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMultiplySign;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEqualsign;
    private MineSched.UI.DX.MineSchedLayoutControl layoutControl1;
    private MineSched.UI.DX.Editors.RepositoryItemMineSchedSpinEdit repositoryItemSpinEdit1;
    private MineSched.WinForms.RunTimeCustomisation.RuntimeResourceComponent runtimeResourceComponent1;
}
}
