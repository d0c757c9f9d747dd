namespace MineSched.UI.SetupSchedule.Haulage {
    partial class TrucksSummary {
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.bindingSourceTrucks = new System.Windows.Forms.BindingSource();
            this.gridTruckTypes = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridViewTrucks = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMassPerLoad = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailabilityPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUtilizationPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEfficiencyPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelayAtStartOfHaul = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelayAtEndOfHaul = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.repositoryItemTextEditPercent = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTrucks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTruckTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTrucks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceTrucks
            // 
            this.bindingSourceTrucks.DataSource = typeof(MineSched.Model.TruckDefinition);
            // 
            // gridTruckTypes
            // 
            this.gridTruckTypes.DataSource = this.bindingSourceTrucks;
            this.gridTruckTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTruckTypes.Location = new System.Drawing.Point(0, 24);
            this.gridTruckTypes.MainView = this.gridViewTrucks;
            this.gridTruckTypes.Name = "gridTruckTypes";
            this.gridTruckTypes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditPercent});
            this.gridTruckTypes.Size = new System.Drawing.Size(719, 417);
            this.gridTruckTypes.TabIndex = 0;
            this.gridTruckTypes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTrucks});
            // 
            // gridViewTrucks
            // 
            this.gridViewTrucks.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridViewTrucks.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewTrucks.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewTrucks.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewTrucks.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewTrucks.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewTrucks.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewTrucks.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewTrucks.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewTrucks.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewTrucks.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewTrucks.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewTrucks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colMassPerLoad,
            this.colAvailabilityPercent,
            this.colUtilizationPercent,
            this.colEfficiencyPercent,
            this.colDelayAtStartOfHaul,
            this.colDelayAtEndOfHaul,
            this.colComments});
            this.gridViewTrucks.CommonControls = this.commonListControls1;
            this.gridViewTrucks.DisableMouseWheelInEditors = true;
            this.gridViewTrucks.GridControl = this.gridTruckTypes;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewTrucks.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewTrucks.IndicatorWidth = 30;
            this.gridViewTrucks.Name = "gridViewTrucks";
            this.gridViewTrucks.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewTrucks.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTrucks.OptionsCustomization.AllowFilter = false;
            this.gridViewTrucks.OptionsCustomization.AllowGroup = false;
            this.gridViewTrucks.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewTrucks.OptionsCustomization.AllowSort = false;
            this.gridViewTrucks.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewTrucks.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewTrucks.OptionsSelection.MultiSelect = true;
            this.gridViewTrucks.OptionsView.ColumnAutoWidth = false;
            this.gridViewTrucks.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewTrucks.OptionsView.ShowGroupPanel = false;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 90;
            // 
            // colMassPerLoad
            // 
            this.colMassPerLoad.Caption = "Tonnes per load";
            this.colMassPerLoad.FieldName = "MassPerLoad";
            this.colMassPerLoad.Name = "colMassPerLoad";
            this.colMassPerLoad.Visible = true;
            this.colMassPerLoad.VisibleIndex = 1;
            this.colMassPerLoad.Width = 89;
            // 
            // colAvailabilityPercent
            // 
            this.colAvailabilityPercent.Caption = "Availability";
            this.colAvailabilityPercent.DisplayFormat.FormatString = "{0} %";
            this.colAvailabilityPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAvailabilityPercent.FieldName = "AvailabilityPercent";
            this.colAvailabilityPercent.Name = "colAvailabilityPercent";
            this.colAvailabilityPercent.Visible = true;
            this.colAvailabilityPercent.VisibleIndex = 2;
            this.colAvailabilityPercent.Width = 69;
            // 
            // colUtilizationPercent
            // 
            this.colUtilizationPercent.Caption = "Utilisation";
            this.colUtilizationPercent.DisplayFormat.FormatString = "{0} %";
            this.colUtilizationPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colUtilizationPercent.FieldName = "UtilizationPercent";
            this.colUtilizationPercent.Name = "colUtilizationPercent";
            this.colUtilizationPercent.Visible = true;
            this.colUtilizationPercent.VisibleIndex = 3;
            this.colUtilizationPercent.Width = 65;
            // 
            // colEfficiencyPercent
            // 
            this.colEfficiencyPercent.Caption = "Efficiency";
            this.colEfficiencyPercent.DisplayFormat.FormatString = "{0} %";
            this.colEfficiencyPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEfficiencyPercent.FieldName = "EfficiencyPercent";
            this.colEfficiencyPercent.Name = "colEfficiencyPercent";
            this.colEfficiencyPercent.Visible = true;
            this.colEfficiencyPercent.VisibleIndex = 4;
            this.colEfficiencyPercent.Width = 61;
            // 
            // colDelayAtStartOfHaul
            // 
            this.colDelayAtStartOfHaul.Caption = "Spotting & loading";
            this.colDelayAtStartOfHaul.FieldName = "DelayAtStartOfHaulMinutes";
            this.colDelayAtStartOfHaul.Name = "colDelayAtStartOfHaul";
            this.colDelayAtStartOfHaul.Visible = true;
            this.colDelayAtStartOfHaul.VisibleIndex = 5;
            this.colDelayAtStartOfHaul.Width = 99;
            // 
            // colDelayAtEndOfHaul
            // 
            this.colDelayAtEndOfHaul.Caption = "Turning & dumping";
            this.colDelayAtEndOfHaul.FieldName = "DelayAtEndOfHaulMinutes";
            this.colDelayAtEndOfHaul.Name = "colDelayAtEndOfHaul";
            this.colDelayAtEndOfHaul.Visible = true;
            this.colDelayAtEndOfHaul.VisibleIndex = 6;
            this.colDelayAtEndOfHaul.Width = 99;
            // 
            // colComments
            // 
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            this.commonListControls1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commonListControls1.Caption = "Truck Types";
            this.commonListControls1.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonListControls1.Location = new System.Drawing.Point(0, 0);
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.Size = new System.Drawing.Size(719, 24);
            this.commonListControls1.TabIndex = 1;
            this.commonListControls1.ActionRemove += new System.EventHandler(this.commonListControls1_ActionRemove);
            // 
            // repositoryItemTextEditPercent
            // 
            this.repositoryItemTextEditPercent.AutoHeight = false;
            this.repositoryItemTextEditPercent.DisplayFormat.FormatString = "p";
            this.repositoryItemTextEditPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEditPercent.Name = "repositoryItemTextEditPercent";
            // 
            // TrucksSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridTruckTypes);
            this.Controls.Add(this.commonListControls1);
            this.Name = "TrucksSummary";
            this.Size = new System.Drawing.Size(719, 441);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTrucks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTruckTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTrucks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPercent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceTrucks;
        private MineSched.UI.DX.Grids.MineSchedGridControl gridTruckTypes;
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewTrucks;
        private MineSched.UI.DX.CommonListControls commonListControls1;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colMassPerLoad;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailabilityPercent;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colUtilizationPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colEfficiencyPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colDelayAtStartOfHaul;
        private DevExpress.XtraGrid.Columns.GridColumn colDelayAtEndOfHaul;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
    }
}
