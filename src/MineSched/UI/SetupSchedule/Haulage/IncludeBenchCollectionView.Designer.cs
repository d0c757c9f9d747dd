namespace MineSched.UI.SetupSchedule.Haulage
{
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using MineSched.UI.DX.Grids;

    partial class IncludeBenchCollectionView
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource benchHaulLineBindingSource;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton simpleButton_OK;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private MineSchedGridControl gridControl;
        private MineSchedGridView gridView;
        private GridColumn colIsSelected;
        private GridColumn colHaulLineCollection;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

        private GridColumn colVelocityFull;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemVelocityEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemClearVelocityEdit;
        private GridColumn colVelocityEmpty;
    
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncludeBenchCollectionView));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.benchHaulLineBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridView = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colIsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHaulLineCollection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVelocityFull = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemVelocityEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colVelocityEmpty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemClearVelocityEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_OK = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.benchHaulLineBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemVelocityEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemClearVelocityEdit)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

            this.benchHaulLineBindingSource.DataSource = typeof(MineSched.UI.SetupSchedule.Haulage.HaulLineCollectionSelectedDto);
            this.gridControl.DataSource = this.benchHaulLineBindingSource;
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemCheckEdit1,
                this.repositoryItemVelocityEdit,
                this.repositoryItemClearVelocityEdit
            });
            this.gridControl.ViewCollection.AddRange(new BaseView[] {
                this.gridView});

            this.gridView.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.gridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Empty.BackColor")));
            this.gridView.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Empty.BackColor2")));
            this.gridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.Empty.GradientMode")));
            this.gridView.Appearance.Empty.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx5");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridView.CellValueDefaultAppearance = appearanceObjectEx2;

            this.gridView.Columns.AddRange(new GridColumn[] {
                this.colIsSelected,
                this.colHaulLineCollection,
                this.colVelocityFull,
                this.colVelocityEmpty});
            this.gridView.CommonControls = null;
            this.gridView.DisableMouseWheelInEditors = true;
            this.gridView.GridControl = this.gridControl;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx6");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridView.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridView.IndicatorWidth = 30;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_CustomRowCellEdit);

            resources.ApplyResources(this.colIsSelected, "colIsSelected");
            this.colIsSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsSelected.FieldName = "IsSelected";
            this.colIsSelected.Name = "colIsSelected";
            this.colIsSelected.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colIsSelected.OptionsColumn.AllowSize = false;
            this.colIsSelected.OptionsColumn.ShowCaption = false;
            this.colIsSelected.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.colHaulLineCollection.FieldName = "HaulLineCollection.Name";
            this.colHaulLineCollection.Name = "colHaulLineCollection";
            this.colHaulLineCollection.OptionsColumn.AllowEdit = false;
            this.colHaulLineCollection.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colHaulLineCollection.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colHaulLineCollection, "colHaulLineCollection");

            resources.ApplyResources(this.colVelocityFull, "colVelocityFull");
            this.colVelocityFull.ColumnEdit = this.repositoryItemVelocityEdit;
            this.colVelocityFull.FieldName = "VelocityFull";
            this.colVelocityFull.MaxWidth = 110;
            this.colVelocityFull.MinWidth = 110;
            this.colVelocityFull.Name = "colVelocityFull";

            resources.ApplyResources(this.repositoryItemVelocityEdit, "repositoryItemVelocityEdit");
            this.repositoryItemVelocityEdit.Mask.EditMask = resources.GetString("repositoryItemVelocityEdit.Mask.EditMask");
            this.repositoryItemVelocityEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemVelocityEdit.Mask.MaskType")));
            this.repositoryItemVelocityEdit.Name = "repositoryItemVelocityEdit";

            resources.ApplyResources(this.colVelocityEmpty, "colVelocityEmpty");
            this.colVelocityEmpty.ColumnEdit = this.repositoryItemVelocityEdit;
            this.colVelocityEmpty.FieldName = "VelocityEmpty";
            this.colVelocityEmpty.MaxWidth = 110;
            this.colVelocityEmpty.MinWidth = 110;
            this.colVelocityEmpty.Name = "colVelocityEmpty";

            resources.ApplyResources(this.repositoryItemClearVelocityEdit, "repositoryItemClearVelocityEdit");
            this.repositoryItemClearVelocityEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons"))), resources.GetString("repositoryItemClearVelocityEdit.Buttons1"), ((int)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons2"))), ((bool)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons3"))), ((bool)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons4"))), ((bool)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemClearVelocityEdit.Buttons8"), resources.GetObject("repositoryItemClearVelocityEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons10"))), ((bool)(resources.GetObject("repositoryItemClearVelocityEdit.Buttons11"))))});
            this.repositoryItemClearVelocityEdit.Name = "repositoryItemClearVelocityEdit";
            this.repositoryItemClearVelocityEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemClearVelocityEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemClearVelocityEdit_ButtonClick);
            this.repositoryItemClearVelocityEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.RepositoryItemClearVelocityEdit_CustomDisplayText);

            this.flowLayoutPanel2.Controls.Add(this.simpleButton2);
            this.flowLayoutPanel2.Controls.Add(this.simpleButton_OK);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";

            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.simpleButton_OK, "simpleButton_OK");
            this.simpleButton_OK.Name = "simpleButton_OK";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.flowLayoutPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IncludeBenchCollectionView";
            ((System.ComponentModel.ISupportInitialize)(this.benchHaulLineBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemVelocityEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemClearVelocityEdit)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
