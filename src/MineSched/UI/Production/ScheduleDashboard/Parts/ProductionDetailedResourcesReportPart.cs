/*
 * Shows the scenario's cached table of detailed production resources as a CSV report part.
 * Connecting to a scenario subscribes to change notifications from the cached results, and loads
 * the table through the scheduling helper only when it has no rows. Disconnecting removes that
 * subscription. A change to the ProductionDetailedResources property calls UpdateReport, and
 * DoUpdateReport points the part's DataSource at the cached table. The column formats from the
 * base are adjusted so that quantity and location columns using range-derived decimals become
 * whole-number or one-decimal formats.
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
    public class ProductionDetailedResourcesReportPart : CSVReportBasePart
    {
        private System.ComponentModel.IContainer components;

        public ProductionDetailedResourcesReportPart()
            : base()
        {
            InitializeComponent();            
            Caption = Localizer.Format(() => Properties.Resources.Dashboard_ProductionDetailedResources_Report);
        }

        public override string PersistName
        {
            get
            {
                return "production_detailed";
            }
        }

        protected override void OnConnectScenario()
        {
            // The handler is attached before the load runs, so a notification raised during
            // loading reaches it. OnDisconnectScenario must detach it, or the cached results keep
            // a reference to this part.
            CurrentScenario.CachedResults.PropertyChanged += Results_PropertyChanged;

            // An empty table counts as not yet loaded, so reconnecting to a scenario whose table
            // already has rows reuses those rows.
            if (CurrentScenario.CachedResults.ProductionDetailedResources.Rows.Count == 0)
            {
                SchedulingHelper.LoadScheduledProductionDetailedResources(CurrentScenario);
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
            // Changes to other cached-result properties are ignored.
            if (e.PropertyName == "ProductionDetailedResources")
            {
                UpdateReport();
            }
        }

        protected override void DoUpdateReport()
        {
            // The property setter assigns DataSource, which hands the table to the base part.
            ProductionDetailedResources = CurrentScenario.CachedResults.ProductionDetailedResources;
        }

        protected override System.Collections.Generic.IDictionary<DevExpress.XtraGrid.Columns.GridColumn, Core.DX.ReportFormattingHelper.ColumnFormat> GetColumnFormats()
        {
            var colFormats = base.GetColumnFormats();

            // loop through columns and modify formatting in certain circumstances
            var colNames = new[] { "Quantity", "Polygon", "Block", "Northing", "Easting", "Elevation" };
            // Only columns whose FieldName is in the list are changed; every other column keeps
            // its base format.
            foreach (var col in gridViewDataTable.Columns.OfType<DevExpress.XtraGrid.Columns.GridColumn>().Where(c => colNames.Contains(c.FieldName)))
            {
                // Only columns the base set to RealDPFromRange are switched. For example, Quantity
                // becomes Integer when ContainsIntDataValues is true for that column of the table,
                // and Real1DP otherwise.
                if (colFormats[col] == Core.DX.ReportFormattingHelper.ColumnFormat.RealDPFromRange)
                {
                    colFormats[col] = (Core.DX.ReportFormattingHelper.ContainsIntDataValues(this.ProductionDetailedResources, col.FieldName))
                        ? Core.DX.ReportFormattingHelper.ColumnFormat.Integer
                        : Core.DX.ReportFormattingHelper.ColumnFormat.Real1DP;
                }
            }

            return colFormats;
        }

        public DataTable ProductionDetailedResources
        {
            get
            {
                return DataSource;
            }
            set
            {
                // This property is only another name for the base DataSource and keeps no state of
                // its own.
                DataSource = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionDetailedResourcesReportPart));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // ProductionDetailedResourcesReportPart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ProductionDetailedResourcesReportPart";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
