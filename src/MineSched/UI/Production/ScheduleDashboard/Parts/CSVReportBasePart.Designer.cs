namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    partial class CSVReportBasePart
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSVReportBasePart));
            this.csvBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControlDataTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewDataTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csvBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // csvBindingSource
            // 
            this.csvBindingSource.DataSource = typeof(System.Data.DataTable);
            // 
            // gridControlDataTable
            // 
            this.gridControlDataTable.DataSource = this.csvBindingSource;
            resources.ApplyResources(this.gridControlDataTable, "gridControlDataTable");
            this.gridControlDataTable.MainView = this.gridViewDataTable;
            this.gridControlDataTable.Name = "gridControlDataTable";
            this.gridControlDataTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDataTable});
            // 
            // gridViewDataTable
            // 
            this.gridViewDataTable.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.ColumnFilterButton.BackColor")));
            this.gridViewDataTable.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.ColumnFilterButton.BorderColor")));
            this.gridViewDataTable.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.ColumnFilterButton.ForeColor")));
            this.gridViewDataTable.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewDataTable.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewDataTable.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gridViewDataTable.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.Empty.BackColor")));
            this.gridViewDataTable.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.Empty.BackColor2")));
            this.gridViewDataTable.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.EvenRow.BackColor")));
            this.gridViewDataTable.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.EvenRow.BorderColor")));
            this.gridViewDataTable.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.EvenRow.ForeColor")));
            this.gridViewDataTable.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FilterCloseButton.BackColor")));
            this.gridViewDataTable.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewDataTable.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewDataTable.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FilterPanel.BackColor")));
            this.gridViewDataTable.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FilterPanel.BackColor2")));
            this.gridViewDataTable.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FilterPanel.ForeColor")));
            this.gridViewDataTable.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FixedLine.BackColor")));
            this.gridViewDataTable.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FocusedCell.BackColor")));
            this.gridViewDataTable.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FocusedCell.ForeColor")));
            this.gridViewDataTable.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FocusedRow.BackColor")));
            this.gridViewDataTable.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FocusedRow.BorderColor")));
            this.gridViewDataTable.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FocusedRow.ForeColor")));
            this.gridViewDataTable.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FooterPanel.BackColor")));
            this.gridViewDataTable.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FooterPanel.BorderColor")));
            this.gridViewDataTable.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.FooterPanel.ForeColor")));
            this.gridViewDataTable.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupButton.BackColor")));
            this.gridViewDataTable.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupButton.BorderColor")));
            this.gridViewDataTable.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupFooter.BackColor")));
            this.gridViewDataTable.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupFooter.BorderColor")));
            this.gridViewDataTable.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupFooter.ForeColor")));
            this.gridViewDataTable.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupPanel.BackColor")));
            this.gridViewDataTable.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupPanel.BackColor2")));
            this.gridViewDataTable.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupPanel.ForeColor")));
            this.gridViewDataTable.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupRow.BackColor")));
            this.gridViewDataTable.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupRow.BorderColor")));
            this.gridViewDataTable.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.GroupRow.ForeColor")));
            this.gridViewDataTable.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.HeaderPanel.BackColor")));
            this.gridViewDataTable.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.HeaderPanel.BorderColor")));
            this.gridViewDataTable.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewDataTable.Appearance.HeaderPanel.Font")));
            this.gridViewDataTable.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.HeaderPanel.ForeColor")));
            this.gridViewDataTable.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewDataTable.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.HideSelectionRow.BackColor")));
            this.gridViewDataTable.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.HideSelectionRow.BorderColor")));
            this.gridViewDataTable.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewDataTable.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.HorzLine.BackColor")));
            this.gridViewDataTable.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.OddRow.BackColor")));
            this.gridViewDataTable.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.OddRow.BorderColor")));
            this.gridViewDataTable.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.OddRow.ForeColor")));
            this.gridViewDataTable.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewDataTable.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewDataTable.Appearance.Preview.Font")));
            this.gridViewDataTable.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.Preview.ForeColor")));
            this.gridViewDataTable.Appearance.Preview.Options.UseFont = true;
            this.gridViewDataTable.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.Row.BackColor")));
            this.gridViewDataTable.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("gridViewDataTable.Appearance.Row.Font")));
            this.gridViewDataTable.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.Row.ForeColor")));
            this.gridViewDataTable.Appearance.Row.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.Row.Options.UseFont = true;
            this.gridViewDataTable.Appearance.Row.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.RowSeparator.BackColor")));
            this.gridViewDataTable.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.RowSeparator.BackColor2")));
            this.gridViewDataTable.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.SelectedRow.BackColor")));
            this.gridViewDataTable.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.SelectedRow.ForeColor")));
            this.gridViewDataTable.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewDataTable.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.TopNewRow.BackColor")));
            this.gridViewDataTable.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gridViewDataTable.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDataTable.Appearance.VertLine.BackColor")));
            this.gridViewDataTable.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewDataTable.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewDataTable.GridControl = this.gridControlDataTable;
            this.gridViewDataTable.Name = "gridViewDataTable";
            this.gridViewDataTable.OptionsBehavior.Editable = false;
            this.gridViewDataTable.OptionsLayout.StoreAllOptions = true;
            this.gridViewDataTable.OptionsMenu.EnableFooterMenu = false;
            this.gridViewDataTable.OptionsView.ColumnAutoWidth = false;
            this.gridViewDataTable.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewDataTable.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewDataTable.PaintStyleName = "Web";
            this.gridViewDataTable.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridView1_CustomSummaryCalculate);
            this.gridViewDataTable.CustomSummaryExists += new DevExpress.Data.CustomSummaryExistEventHandler(this.gridView1_CustomSummaryExists);
            // 
            // CSVReportBasePart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanCustomise = false;
            this.Controls.Add(this.gridControlDataTable);
            this.Name = "CSVReportBasePart";
            this.Title = "Block Sequence";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csvBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDataTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource csvBindingSource;
        protected DevExpress.XtraGrid.GridControl gridControlDataTable;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridViewDataTable;
    }
}
