using System.Windows.Forms;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.Production.Results
{
    public partial class CustomReportsSetup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private MineSchedGridControl mineSchedGridControl1;
        private MineSchedGridView mineSchedGridView1;
        private BindingSource bindingSourceCustomReports;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private CustomReportEditor customReportEditor1;
        private CommonListControls commonListControls1;
        private DevExpress.XtraGrid.Columns.GridColumn colCSVFilename;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditActive;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomReportsSetup));
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.mineSchedGridControl1 = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.bindingSourceCustomReports = new System.Windows.Forms.BindingSource(this.components);
            this.mineSchedGridView1 = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCSVFilename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.commonListControls1 = new MineSched.UI.DX.CommonListControls();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customReportEditor1 = new MineSched.UI.Production.Results.CustomReportEditor();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCustomReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.mineSchedGridControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.commonListControls1);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.customReportEditor1);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 169;
            // 
            // mineSchedGridControl1
            // 
            this.mineSchedGridControl1.DataSource = this.bindingSourceCustomReports;
            resources.ApplyResources(this.mineSchedGridControl1, "mineSchedGridControl1");
            this.mineSchedGridControl1.MainView = this.mineSchedGridView1;
            this.mineSchedGridControl1.Name = "mineSchedGridControl1";
            this.mineSchedGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemCheckEditActive});
            this.mineSchedGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mineSchedGridView1});
            this.mineSchedGridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mineSchedGridControl1_MouseDown);
            // 
            // bindingSourceCustomReports
            // 
            this.bindingSourceCustomReports.DataSource = typeof(MineSched.Model.CustomReportDefinition);
            this.bindingSourceCustomReports.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSourceCustomReports_ListChanged);
            // 
            // mineSchedGridView1
            // 
            this.mineSchedGridView1.ActiveColumnStyleAppearance = appearanceObjectEx1;
            this.mineSchedGridView1.AllowReadonlyColumnCellStyle = false;
            this.mineSchedGridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.Empty.BackColor")));
            this.mineSchedGridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.Empty.BackColor2")));
            this.mineSchedGridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mineSchedGridView1.Appearance.Empty.GradientMode")));
            this.mineSchedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.FocusedRow.BackColor")));
            this.mineSchedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.HideSelectionRow.BackColor")));
            this.mineSchedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mineSchedGridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mineSchedGridView1.Appearance.SelectedRow.BackColor")));
            this.mineSchedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(appearanceObjectEx2, "appearanceObjectEx2");
            appearanceObjectEx2.Options.UseForeColor = true;
            this.mineSchedGridView1.CellValueDefaultAppearance = appearanceObjectEx2;
            this.mineSchedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colCSVFilename,
            this.colImage});
            this.mineSchedGridView1.CommonControls = this.commonListControls1;
            this.mineSchedGridView1.DisableMouseWheelInEditors = true;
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
            this.mineSchedGridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.mineSchedGridView1.GridControl = this.mineSchedGridControl1;
            resources.ApplyResources(appearanceObjectEx3, "appearanceObjectEx3");
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.mineSchedGridView1.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.mineSchedGridView1.IndicatorWidth = 30;
            this.mineSchedGridView1.Name = "mineSchedGridView1";
            this.mineSchedGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.mineSchedGridView1.OptionsCustomization.AllowColumnMoving = false;
            this.mineSchedGridView1.OptionsCustomization.AllowFilter = false;
            this.mineSchedGridView1.OptionsCustomization.AllowGroup = false;
            this.mineSchedGridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.mineSchedGridView1.OptionsCustomization.AllowSort = false;
            this.mineSchedGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.mineSchedGridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.mineSchedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mineSchedGridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mineSchedGridView1.OptionsSelection.MultiSelect = true;
            this.mineSchedGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mineSchedGridView1.OptionsView.ShowGroupPanel = false;
            this.mineSchedGridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.mineSchedGridView1.OptionsView.ShowIndicator = false;
            this.mineSchedGridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.mineSchedGridView1.RowHeight = 48;
            this.mineSchedGridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.mineSchedGridView1_InitNewRow);
            this.mineSchedGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mineSchedGridView1_FocusedRowChanged);
            this.mineSchedGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.mineSchedGridView1_CustomUnboundColumnData);
            this.mineSchedGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mineSchedGridView1_CustomColumnDisplayText);
            this.mineSchedGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mineSchedGridView1_KeyDown);
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.ColumnEdit = this.repositoryItemCheckEditActive;
            this.colActive.FieldName = "Active";
            this.colActive.MinWidth = 18;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            // 
            // repositoryItemCheckEditActive
            // 
            resources.ApplyResources(this.repositoryItemCheckEditActive, "repositoryItemCheckEditActive");
            this.repositoryItemCheckEditActive.Name = "repositoryItemCheckEditActive";
            // 
            // colCSVFilename
            // 
            resources.ApplyResources(this.colCSVFilename, "colCSVFilename");
            this.colCSVFilename.FieldName = "CSVFilename";
            this.colCSVFilename.Name = "colCSVFilename";
            this.colCSVFilename.OptionsColumn.AllowEdit = false;
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "Image";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // commonListControls1
            // 
            this.commonListControls1.AddButtonCaption = "Insert";
            this.commonListControls1.AllowEnableAdd = true;
            this.commonListControls1.AllowEnableDown = true;
            this.commonListControls1.AllowEnableRemove = true;
            this.commonListControls1.AllowEnableUp = true;
            resources.ApplyResources(this.commonListControls1, "commonListControls1");
            this.commonListControls1.Caption = "Reports";
            this.commonListControls1.ContextMenuStrip = this.contextMenuStrip1;
            this.commonListControls1.Name = "commonListControls1";
            this.commonListControls1.RemoveButtonCaption = "Delete";
            this.commonListControls1.ActionCopy += new System.EventHandler(this.commonListControls1_ActionCopy);
            this.commonListControls1.ActionRemoving += new System.ComponentModel.CancelEventHandler(this.commonListControls1_ActionRemoving);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.copyToolStripMenuItem1,
            this.pasteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::MineSched.UI.Properties.Resources.page_add;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::MineSched.UI.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Image = global::MineSched.UI.Properties.Resources.page_copy;
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            resources.ApplyResources(this.copyToolStripMenuItem1, "copyToolStripMenuItem1");
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::MineSched.UI.Properties.Resources.page_paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // customReportEditor1
            // 
            resources.ApplyResources(this.customReportEditor1, "customReportEditor1");
            this.customReportEditor1.Name = "customReportEditor1";
            this.customReportEditor1.Title = "";
            // 
            // CustomReportsSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "CustomReportsSetup";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCustomReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



    }
}
