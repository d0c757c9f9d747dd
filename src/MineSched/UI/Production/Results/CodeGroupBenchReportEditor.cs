/*
 * The grid shows one wrapper row for each column of the connected code group. Each time that
 * group's column list adds, removes or moves an item, the wrappers are rebuilt into a new list.
 * Connecting subscribes before the first fill. Disconnecting unsubscribes before resetting the
 * source to the item type, so a released group no longer drives the grid. Sorting is turned off so
 * the rows keep the columns' order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MineSched.Model;
using MineSched.UI.DX.Grids;
using MineSched.UI.DX;

namespace MineSched.UI.Production.Results
{
    /// <summary>
    /// Edits the columns of a code group laid out as a bench report: one row a column, with its
    /// quality, materials, locations, material movement, factor, gap and title.
    /// </summary>
    public class CodeGroupBenchReportEditor : BaseCodeGroupEditor
    {
        private System.ComponentModel.IContainer components = null;
        private MineSchedGridControl gridControl1;
        private MineSchedGridView gridView1;
        private BindingSource columnsBindingSource;

        public CodeGroupBenchReportEditor()
        {
            InitializeComponent();
        }

        protected override void OnConnectCodeGroup()
        {
            // Subscribed before the first fill so no change after connecting is missed.
            CodeGroup.Columns.ListChanged += Columns_ListChanged;
            UpdateColumns();
        }

        protected override void OnDisconnectCodeGroup()
        {
            // Unsubscribing first keeps the old group from rebuilding this grid after it is
            // released.
            CodeGroup.Columns.ListChanged -= Columns_ListChanged;
            columnsBindingSource.DataSource = typeof(BenchReportColumnDefinition);
        }

        private void Columns_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only adding, removing or reordering columns changes the rows; a value edited through
            // a row is already in the column it wraps.
            if (e.ListChangedType != ListChangedType.ItemChanged)
            {
                UpdateColumns();
            }
        }

        private void UpdateColumns()
        {
            // Each rebuild makes fresh wrappers in a new list. For example, removing the second of
            // three columns yields a two-row list over the first and third.
            columnsBindingSource.DataSource = new BindingList<BenchReportColumnDefinition>(
                CodeGroup.Columns.Select(c => new BenchReportColumnDefinition(c)).ToList());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new MineSchedGridControl();
            this.columnsBindingSource = new BindingSource(this.components);
            this.gridView1 = new MineSchedGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.columnsBindingSource;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // columnsBindingSource
            // 
            this.columnsBindingSource.DataSource = typeof(BenchReportColumnDefinition);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            GridBindingHelper.NewColumn("Code", "Quality", 0),
            GridBindingHelper.NewColumn("Materials", "Materials", 1),
            GridBindingHelper.NewColumn("ProductionStockpileAndFillLocationFilter", "Locations", 2),
            GridBindingHelper.NewColumn("MaterialMovement", "Material movement", 3),
            GridBindingHelper.NewColumn("Factor", "Factor", 4),
            GridBindingHelper.NewColumn("GapAfter", "Gap after", 5),
            GridBindingHelper.NewColumn("DisplayTitle", "Show title", 6),
            GridBindingHelper.NewColumn("FirstTitleLine", "Title", 7)});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // CodeGroupBenchReportEditor
            // 
            this.Controls.Add(this.gridControl1);
            this.Name = "CodeGroupBenchReportEditor";
            this.Size = new System.Drawing.Size(600, 300);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
