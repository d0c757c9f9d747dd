/*
 * Shows the scenario's cached table of summary production resources as a CSV report part.
 * Connecting to a scenario subscribes to the cached results' change notifications and loads the
 * table through the scheduling helper only if it is empty. Disconnecting detaches the handler. A
 * change to the ProductionSummaryResources property refreshes the report through UpdateReport, and
 * DoUpdateReport sets DataSource to the cached table. Of the base column formats, only Quantity is
 * adjusted, from a range-derived decimal format to whole-number or one-decimal display.
 */
using DevExpress.XtraGrid.Views.Layout;
using MineSched.Logic.Scheduling;
using MineSched.Util.Localization;
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    public class ProductionSummaryResourcesReportPart : CSVReportBasePart
    {
        private System.ComponentModel.IContainer components;

        public ProductionSummaryResourcesReportPart()
            : base()
        {
            InitializeComponent();
            Caption = Localizer.Format(() => Properties.Resources.Dashboard_ProductionSummaryResources_Report);
        }

        public override string PersistName
        {
            get
            {
                return "production_summary";
            }
        }

        protected override void OnConnectScenario()
        {
            // The handler is attached before loading so that a notification raised during the load
            // is handled. It must be detached on disconnect, or the cached results keep this part
            // alive.
            CurrentScenario.CachedResults.PropertyChanged += Results_PropertyChanged;

            // A table that already has rows is reused, so the helper runs only while the table is
            // empty.
            if (CurrentScenario.CachedResults.ProductionSummaryResources.Rows.Count == 0)
            {
                SchedulingHelper.LoadScheduledProductionSummaryResources(CurrentScenario);
            }

            base.OnConnectScenario();
        }

        protected override void OnDisconnectScenario()
        {
            CurrentScenario.CachedResults.PropertyChanged -= Results_PropertyChanged;
            base.OnDisconnectScenario();
        }

        private void Results_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other cached-result property names do not trigger a refresh.
            if (e.PropertyName == "ProductionSummaryResources")
            {
                UpdateReport();
            }
        }

        protected override void DoUpdateReport()
        {
            // Assigning through the property sets DataSource on the base part.
            ProductionSummaryResources = CurrentScenario.CachedResults.ProductionSummaryResources;
        }

        protected override System.Collections.Generic.IDictionary<DevExpress.XtraGrid.Columns.GridColumn, Core.DX.ReportFormattingHelper.ColumnFormat> GetColumnFormats()
        {
            var colFormats = base.GetColumnFormats();

            // loop through columns and modify formatting in certain circumstances
            var colNames = new[] { "Quantity" };
            // Quantity is the only field checked here; all other columns keep the format returned
            // by the base.
            foreach (var col in gridViewDataTable.Columns.OfType<DevExpress.XtraGrid.Columns.GridColumn>().Where(c => colNames.Contains(c.FieldName)))
            {
                // Example: a Quantity column formatted RealDPFromRange becomes Integer if
                // ContainsIntDataValues reports integer values for it in this table, and Real1DP
                // otherwise. A column with any other format is left unchanged.
                if (colFormats[col] == Core.DX.ReportFormattingHelper.ColumnFormat.RealDPFromRange)
                {
                    colFormats[col] = (Core.DX.ReportFormattingHelper.ContainsIntDataValues(this.ProductionSummaryResources, col.FieldName))
                        ? Core.DX.ReportFormattingHelper.ColumnFormat.Integer
                        : Core.DX.ReportFormattingHelper.ColumnFormat.Real1DP;
                }
            }

            return colFormats;
        }

        public DataTable ProductionSummaryResources
        {
            get
            {
                return DataSource;
            }
            set
            {
                // This property is only another name for the base DataSource and holds no state of
                // its own.
                DataSource = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionSummaryResourcesReportPart));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // ProductionSummaryResourcesReportPart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ProductionSummaryResourcesReportPart";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
