/*
 * Shows scheduled development results, one row per detailed record, as a grid bound to the
 * scenario's cached DevelopmentDetailed table. Connecting to a scenario subscribes to the cached
 * results' PropertyChanged and, if that table has no rows, asks SchedulingHelper to load it before
 * the base connect runs. A later "DevelopmentDetailed" change calls UpdateReport, and
 * DoUpdateReport rebinds DataSource to the cached table. GetColumnFormats adjusts the base grid
 * formatting for the Block column.
 */
namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;

    using global::MineSched.UI.Core.DX;
    using global::MineSched.Util.Localization;

    using ColumnFormat = global::MineSched.UI.Core.DX.ReportFormattingHelper.ColumnFormat;

    public class DevelopmentDetailedReportPart : CSVReportBasePart
    {
        private System.ComponentModel.IContainer components;

        public DevelopmentDetailedReportPart()
        {
            // InitializeComponent runs first, so the localized Caption is assigned after the
            // designer resources have been applied.
            InitializeComponent();

            this.Caption =
                Localizer.Format(() => MineSched.UI.Properties.Resources.Dashboard_DevelopmentDetailed_Report);
        }

        /// <summary>
        /// Fixed key for this part; the summary part returns a different one.
        /// </summary>
        public override string PersistName
        {
            get
            {
                return "development_detailed";
            }
        }

        /// <summary>
        /// The handler is attached before the load, so a DevelopmentDetailed change raised during
        /// the load is handled. An empty table (Rows.Count == 0) is the only trigger for loading; a
        /// table that already has rows is reused as cached.
        /// </summary>
        protected override void OnConnectScenario()
        {
            this.CurrentScenario.CachedResults.PropertyChanged += this.Results_PropertyChanged;
            if (this.CurrentScenario.CachedResults.DevelopmentDetailed.Rows.Count == 0)
            {
                global::MineSched.Logic.Scheduling.SchedulingHelper.LoadScheduledDevelopmentDetailed(
                    this.CurrentScenario);
            }
            base.OnConnectScenario();
        }

        protected override void OnDisconnectScenario()
        {
            // Detaching keeps the scenario's cached results from holding a reference to this part
            // and calling into it after disconnect.
            this.CurrentScenario.CachedResults.PropertyChanged -= this.Results_PropertyChanged;
            base.OnDisconnectScenario();
        }

        private void Results_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Matching is by exact property-name string, and changes to any other cached result
            // are ignored.
            if (e.PropertyName == "DevelopmentDetailed")
            {
                this.UpdateReport();
            }
        }

        protected override void DoUpdateReport()
        {
            this.DevelopmentDetailed = this.CurrentScenario.CachedResults.DevelopmentDetailed;
        }

        /// <summary>
        /// Starts from the base formats. For columns named in colNames that the base marked
        /// RealDPFromRange, it picks Integer when ContainsIntDataValues is true for that field, and
        /// Real3DP otherwise.
        /// </summary>
        protected override IDictionary<GridColumn, ColumnFormat> GetColumnFormats()
        {
            IDictionary<GridColumn, ColumnFormat> formats = base.GetColumnFormats();

            string[] colNames = { "Block" };

            foreach (GridColumn c in
                ((ColumnView)this.gridViewDataTable).Columns.OfType<GridColumn>()
                    .Where(c => colNames.Contains(c.FieldName)))
            {
                if (formats[c] == ColumnFormat.RealDPFromRange)
                {
                    // Example: if ContainsIntDataValues("Block") is true, Block shows as Integer;
                    // if it is false, Block shows with three decimals.
                    formats[c] = this.DevelopmentDetailed.ContainsIntDataValues(c.FieldName)
                                     ? ColumnFormat.Integer
                                     : ColumnFormat.Real3DP;
                }
            }

            return formats;
        }

        #region Properties
        /// <summary>
        /// Development detailed datasource.
        /// </summary>
        public DataTable DevelopmentDetailed
        {
            get
            {
                // This property only aliases the base DataSource, so both the getter and the
                // setter act on whatever table is currently bound.
                return this.DataSource;
            }

            set
            {
                this.DataSource = value;
            }
        }
        #endregion Properties

        protected override void Dispose(bool disposing)
        {
            // The components are disposed only on an explicit dispose and only if they exist; the
            // base cleanup runs in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit bracket the customisation component's setup, and ResumeLayout(false)
        /// ends the suspended layout without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DevelopmentSummaryReportPart));
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DevelopmentSummaryReportPart";
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
