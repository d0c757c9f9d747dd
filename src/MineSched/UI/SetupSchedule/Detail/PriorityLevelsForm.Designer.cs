namespace MineSched.UI.SetupSchedule.Detail
{
    partial class PriorityLevelsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.mineSchedGridControl = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.mineSchedGridView = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.commonListControls = new MineSched.UI.DX.CommonListControls();
            this.dialogButtonStrip = new MineSched.UI.DX.DialogButtonStrip();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Controls.Add(this.mineSchedGridControl);
            this.panelControl.Controls.Add(this.commonListControls);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(404, 252);
            this.panelControl.TabIndex = 0;
            // 
            // mineSchedGridControl
            // 
            this.mineSchedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mineSchedGridControl.Location = new System.Drawing.Point(0, 24);
            this.mineSchedGridControl.MainView = this.mineSchedGridView;
            this.mineSchedGridControl.Name = "mineSchedGridControl";
            this.mineSchedGridControl.Size = new System.Drawing.Size(404, 228);
            this.mineSchedGridControl.TabIndex = 2;
            this.mineSchedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedGridView});
            // 
            // mineSchedGridView
            // 
            this.mineSchedGridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.mineSchedGridView.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.mineSchedGridView.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(200, 229, 255);
            this.mineSchedGridView.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.mineSchedGridView.Appearance.Empty.Options.UseBackColor = true;
            this.mineSchedGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.mineSchedGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mineSchedGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mineSchedGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mineSchedGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.mineSchedGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.mineSchedGridView.CellValueDefaultAppearance = appearanceObjectEx2;
            this.mineSchedGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName});
            this.mineSchedGridView.CommonControls = this.commonListControls;
            this.mineSchedGridView.DisableMouseWheelInEditors = true;
            this.mineSchedGridView.GridControl = this.mineSchedGridControl;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.mineSchedGridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.mineSchedGridView.IndicatorWidth = 35;
            this.mineSchedGridView.Name = "mineSchedGridView";
            this.mineSchedGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mineSchedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mineSchedGridView.OptionsCustomization.AllowFilter = false;
            this.mineSchedGridView.OptionsCustomization.AllowGroup = false;
            this.mineSchedGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mineSchedGridView.OptionsCustomization.AllowSort = false;
            this.mineSchedGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.mineSchedGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mineSchedGridView.OptionsSelection.MultiSelect = true;
            this.mineSchedGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mineSchedGridView.OptionsView.ShowGroupPanel = false;
            this.mineSchedGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.MineSchedGridViewFocusedRowChanged);
            this.mineSchedGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.MineSchedGridViewValidatingEditor);
            // 
            // colName
            // 
            this.colName.ColumnEdit = this.repositoryItemTextEdit1;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            this.commonListControls.AllowEnableAdd = true;
            this.commonListControls.AllowEnableDown = true;
            this.commonListControls.AllowEnableRemove = true;
            this.commonListControls.AllowEnableUp = true;
            this.commonListControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commonListControls.Caption = "Priority Levels";
            this.commonListControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonListControls.Location = new System.Drawing.Point(0, 0);
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.commonListControls.ShowCopyButton = false;
            this.commonListControls.Size = new System.Drawing.Size(404, 24);
            this.commonListControls.TabIndex = 1;
            this.commonListControls.ActionAdd += new System.EventHandler(this.CommonListControlsActionAdd);
            this.commonListControls.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.CommonListControlsActionRemoving);
            this.commonListControls.ActionMovingUp += new System.ComponentModel.CancelEventHandler(this.CommonListControlsActionMovingUp);
            this.commonListControls.ActionMovingDown += new System.ComponentModel.CancelEventHandler(this.CommonListControlsActionMovingDown);
            // 
            // dialogButtonStrip
            // 
            this.dialogButtonStrip.Appearance.BackColor = System.Drawing.Color.AliceBlue;
            this.dialogButtonStrip.Appearance.Options.UseBackColor = true;
            this.dialogButtonStrip.AutoSize = true;
            this.dialogButtonStrip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dialogButtonStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonStrip.Location = new System.Drawing.Point(0, 252);
            this.dialogButtonStrip.Name = "dialogButtonStrip";
            this.dialogButtonStrip.Size = new System.Drawing.Size(404, 30);
            this.dialogButtonStrip.TabIndex = 0;
            this.dialogButtonStrip.UseDefaultButtons = false;
            this.dialogButtonStrip.ButtonClicked += new System.EventHandler(this.DialogButtonStripButtonClicked);
            // 
            // PriorityLevelsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 282);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.dialogButtonStrip);
            this.MaximumSize = new System.Drawing.Size(420, 325);
            this.Name = "PriorityLevelsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Priority Levels";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl;
        private MineSched.UI.DX.CommonListControls commonListControls;
        private MineSched.UI.DX.Grids.MineSchedGridControl mineSchedGridControl;
        private MineSched.UI.DX.Grids.MineSchedGridView mineSchedGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private MineSched.UI.DX.DialogButtonStrip dialogButtonStrip;
        private MineSched.UI.DX.StripButton applyButton;
        private MineSched.UI.DX.StripButton okButton;
        private MineSched.UI.DX.StripButton cancelButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    }
}
