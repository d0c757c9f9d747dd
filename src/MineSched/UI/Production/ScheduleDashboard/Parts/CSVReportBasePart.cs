/*
 * Shows a report DataTable in a DevExpress grid and computes its footer and group totals by
 * rebuilding material from the rows instead of adding up cells. UpdateReport snapshots the grid
 * layout, lets a subclass refill DataSource in DoUpdateReport, rebuilds columns and summary items,
 * then restores the layout. During summary calculation each row's Mass, Volume, Length and quality
 * columns become a MaterialContainer. These are cumulated into a MaterialByPeriod per group row
 * handle and cached. The requested field is then read back from that total. The grid layout
 * round-trips as XML through GridSettings, GridSettingsString and PersistData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using MineSched.Logic;
using MineSched.Logic.Outputs;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Results.Material;
using MineSched.Results.Types;
using MineSched.Util;

using MineSched.UI.ImportExport;
using MineSched.UI.Printing;
using MineSched.UI.DX.Grids;
using MineSched.UI.Core.DX;
using System.Xml.Linq;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    public partial class CSVReportBasePart : DashboardPart, IPrintableUIElementProvider
    {
        /// <summary>
        /// Maps each quality definition to the DataColumn whose name equals its Code in
        /// lookupTable; rebuilt by GetColumnLookups whenever the table changes.
        /// </summary>
        readonly Dictionary<MaterialQualityDefinition, DataColumn> qualityToDataColumn = new Dictionary<MaterialQualityDefinition, DataColumn>();
        private DataTable _list;
        private BeginEndUpdater updater;
        private BeginEndUpdater summaryUpdater;
        private DataColumn massColumn;
        private DataColumn volumeColumn;
        private DataColumn lengthColumn;
        /// <summary>
        /// Running total shared between the Start, Calculate and Finalize summary events of the
        /// group currently being summarised.
        /// </summary>
        private MaterialByPeriod combinedMaterial;
        /// <summary>
        /// Cumulated material per group row handle, so every summary column of one group reuses the
        /// total built by the first column's pass. Cleared when a summaryUpdater block begins.
        /// </summary>
        private readonly Dictionary<int, MaterialByPeriod> summaryCache = new Dictionary<int, MaterialByPeriod>();
        /// <summary>
        /// The table the cached column references belong to; used to skip rebuilding them when the
        /// same table is passed again.
        /// </summary>
        private DataTable lookupTable;
        private Period[] periods;

        public CSVReportBasePart()
        {
            // Blocks opened through summaryUpdater clear the summary cache when they begin and ask
            // the grid to recompute summaries when they end.
            updater = new BeginEndUpdater(BeginUpdate, EndUpdate);
            summaryUpdater = new BeginEndUpdater(ClearSummaryCache, UpdateSummary);
            InitializeComponent();
            this.Image = Properties.Resources.report;
            GridHelper.SetColumnRemovalBehaviour(gridViewDataTable, false);
            gridViewDataTable.EndGrouping += gridViewDataTable_EndGrouping;
            gridViewDataTable.ColumnFilterChanged += gridViewDataTable_ColumnFilterChanged;
        }

        /// <summary>
        /// Filtering or regrouping changes the group row handles, so the totals cached under the
        /// old handles are dropped and recalculated by opening and closing an empty summary block.
        /// </summary>
        void gridViewDataTable_ColumnFilterChanged(object sender, EventArgs e)
        {
            //WorkAround- For some reason the Summaries are not updating when we Order or Filter items. So Fired this event.
            using (summaryUpdater.UpdateBlock())
            {
            }
        }

        void gridViewDataTable_EndGrouping(object sender, EventArgs e)
        {
            //WorkAround- For some reason the Summaries are not updating when we Order or Filter items. So Fired this event.
            using (summaryUpdater.UpdateBlock())
            {
            }
        }

        public XElement GridSettings
        {
            // Wraps the grid's layout XML in a "gridsettings" element so the setter can recognise
            // its own output.
            get { return new XElement("gridsettings", GridLayoutHelper.GetLayoutXML(gridViewDataTable)); }
            set
            {
                // A null value or an element with any other name is replaced by an element named
                // "null" before it is applied. After that, subclasses get a chance to adjust the
                // grid through UpdateGridElements.
                GridLayoutHelper.SetLayoutXML(gridViewDataTable, value != null && value.Name == "gridsettings" ? value : new XElement("null"));
                UpdateGridElements();
            }
        }
        public string GridSettingsString
        {
            get { return this.GridSettings.ToString(); }
            set
            {
                XElement xe = null;
                try
                {
                    // Text that fails to parse leaves xe null, which the GridSettings setter
                    // handles like any unrecognised element.
                    xe = XElement.Parse(value);
                }
                catch (Exception) { } 
                this.GridSettings = xe;
            }
        }

        public override bool CanCopy
        {
            // Depends only on whether the current table has rows; the value stored through the
            // setter does not affect the getter.
            get
            {
                return DataSource != null && DataSource.Rows.Count > 0;
            }
            set
            {
                base.CanCopy = value;
            }
        }

        #region IPrintableUIElementProvider Members

        public Printing.IPrintableUIElement CreatePrintableElement(Printing.PrintingSettings settings)
        {
            return new Printing.PrintableReport(this.gridControlDataTable, Caption, settings)
            {
                AllowResize = settings.FitReportsToPage,
                StartNewPage = true,
            };
        }

        #endregion

        protected override void OnConnectScenario()
        {
            UpdateReport();
        }

        protected override void OnDisconnectScenario()
        {
            DataSource = new DataTable();
        }

        public IDisposable UpdateBlock()
        {
            return updater.UpdateBlock();
        }

        protected void BeginUpdate()
        {
            gridViewDataTable.BeginUpdate();
        }

        protected void EndUpdate()
        {
            gridViewDataTable.EndUpdate();
        }

        /// <summary>
        /// The layout is captured before the columns are rebuilt, because PopulateColumns in
        /// ResetReportColumns recreates them; applying the saved settings afterwards brings back
        /// the user's column order, grouping and filters. The outer summary block holds off summary
        /// updates until the whole rebuild is done.
        /// </summary>
        protected void UpdateReport()
        {
            using (summaryUpdater.UpdateBlock())
            {
                var settings = GridSettings;
                DoUpdateReport();
                ResetReportColumns();
                using (UpdateBlock())
                {
                    // Reapplied inside a grid BeginUpdate/EndUpdate block so the layout change is
                    // applied as one batch.
                    GridSettings = settings;
                }
            }
        }

        /// <summary>
        /// Subclasses fill the report here, normally by assigning DataSource.
        /// </summary>
        protected virtual void DoUpdateReport()
        {
        }

        protected virtual void ResetReportColumns()
        {
            using (summaryUpdater.UpdateBlock())
            {
                // Grouping is cleared before the columns are regenerated from the bound table; the
                // saved layout restores it later.
                gridViewDataTable.ClearGrouping();
                gridControlDataTable.ForceInitialize();
                gridControlDataTable.RefreshDataSource();
                gridViewDataTable.PopulateColumns();
                gridViewDataTable.RefreshData();

                ReportFormattingHelper.ApplyStandardGridReportFormatting(gridViewDataTable, DataSource, GetColumnFormats());
                // Summary items are attached last, once the columns exist and their display
                // formats have been set.
                InitialiseColumnSummaries(this.gridViewDataTable, CurrentSchedule);
            }
        }

        protected virtual IDictionary<GridColumn, ReportFormattingHelper.ColumnFormat> GetColumnFormats()
        {
            return ReportFormattingHelper.GetStandardColumnFormats(gridViewDataTable, DataSource);
        }

        public DataTable DataSource
        {
            get { return _list; }
            set
            {
                // Assigning the same instance again does nothing, so column lookups and periods
                // are only refreshed for a new table.
                if (ReferenceEquals(_list, value)) return;
                _list = value;
                csvBindingSource.DataSource = value;
                GetColumnLookups(value);
                // Periods come from CurrentSchedule, so a schedule must be available whenever
                // DataSource is assigned.
                CalculatePeriods();
            }
        }

        protected Period[] Periods
        {
            // Before any DataSource assignment this returns an empty array rather than null.
            get { return periods ?? new Period[0]; }
        }

        private void CalculatePeriods()
        {
            periods = CurrentSchedule.PeriodDefinitions.GetPeriods(CurrentSchedule.SchedulingStartDate).ToArray();
        }

        public override void CopyToClipboard()
        {
            // Only visible grid columns are copied, mapped back to the table's columns by field
            // name.
            var columns = gridViewDataTable.Columns.OfType<GridColumn>().Where(col => col.Visible).Select(col => DataSource.Columns[col.FieldName]);
            var data = new DataObject();
            ClipboardHelper.SetCSV(data, DataSource, columns);
            Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Mass, Volume, Length and user-calculation columns get untagged custom summaries. Columns
        /// whose field name equals a quality Code are tagged with that quality. Any other column
        /// gets no summary. Each summary is added both as the column footer item and as a group
        /// summary.
        /// </summary>
        private static void InitialiseColumnSummaries(GridView grid, ScheduleDefinition schedule)
        {
            grid.GroupSummary.Clear();

            foreach (GridColumn col in grid.Columns)
            {
                if (col.FieldName == "Volume" || col.FieldName == "Mass" || col.FieldName == "Length" || schedule.UserCalculationsLookup.ContainsKey(col.FieldName))
                {
                    col.Tag = null;
                    col.SummaryItem.Tag = null;
                    col.SummaryItem.FieldName = col.FieldName;
                    col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                    // Reuses the column's format string, so a column formatted "N2" shows its
                    // total as "{0:N2}".
                    col.SummaryItem.DisplayFormat = "{0:" + col.DisplayFormat.FormatString + "}";
                    var item = grid.GroupSummary.Add(DevExpress.Data.SummaryItemType.Custom, col.FieldName, col, col.SummaryItem.DisplayFormat);
                    item.Tag = null;
                }
                else
                {
                    foreach (MaterialQualityDefinition quality in schedule.MaterialQualityDefinitions)
                    {
                        // Quality columns are matched by Code here, as GetColumnLookups matches
                        // data columns by Code.
                        if (quality.Code == col.FieldName)
                        {
                            col.Tag = quality;
                            col.SummaryItem.Tag = quality;
                            col.SummaryItem.FieldName = col.FieldName;
                            col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                            col.SummaryItem.DisplayFormat = "{0:" + col.DisplayFormat.FormatString + "}";
                            var item = grid.GroupSummary.Add(DevExpress.Data.SummaryItemType.Custom, col.FieldName, col, col.SummaryItem.DisplayFormat);
                            item.Tag = quality;
                            break;
                        }
                    }
                }
            }

            // Group footers are forced on so the group summaries added above are always displayed.
            grid.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
            grid.OptionsView.ShowFooter = true;
        }

        private void ClearSummaryCache()
        {
            summaryCache.Clear();
        }

        private void UpdateSummary()
        {
            var table = DataSource;

            try
            {
                // Skips the grid refresh while summaryUpdater still reports an update in progress,
                // and when there is no scenario or the table is missing or has no columns.
                // Exceptions from the grid's summary update are swallowed.
                if (!summaryUpdater.IsUpdating && CurrentScenario != null && table != null && table.Columns.Count > 0)
                {
                    gridViewDataTable.UpdateSummary();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A null table clears the cached Mass, Volume and Length columns and leaves the quality
        /// map empty. A quality is mapped only when the table has a column named by its Code.
        /// </summary>
        private void GetColumnLookups(DataTable table)
        {
            if (!ReferenceEquals(lookupTable, table))
            {
                lookupTable = table;
                massColumn = table != null && table.Columns.Contains("Mass") ? table.Columns["Mass"] : null;
                volumeColumn = table != null && table.Columns.Contains("Volume") ? table.Columns["Volume"] : null;
                lengthColumn = table != null && table.Columns.Contains("Length") ? table.Columns["Length"] : null;

                qualityToDataColumn.Clear();
                foreach (MaterialQualityDefinition quality in CurrentSchedule.MaterialQualityDefinitions)
                {
                    if (table != null && table.Columns.Contains(quality.Code))
                    {
                        qualityToDataColumn[quality] = table.Columns[quality.Code];
                    }
                }
            }
        }
        private void gridView1_CustomSummaryExists(object sender, DevExpress.Data.CustomSummaryExistEventArgs e)
        {
            var summaryItem = e.Item as GridColumnSummaryItem;
            // Only summary items tagged with a quality definition are confirmed here; the others
            // are left to the grid's default decision.
            if (summaryItem != null && summaryItem.Tag is MaterialQualityDefinition)
            {
                e.Exists = true;
            }
        }

        private void gridView1_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            var summaryItem = e.Item as GridSummaryItem;
            if (summaryItem != null)
            {
                // Start resumes from the cached total for this group handle if there is one,
                // otherwise starts an empty total.
                if (e.SummaryProcess	== CustomSummaryProcess.Start)
                {
                    if (summaryCache.ContainsKey(e.GroupRowHandle))
                    {
                        combinedMaterial = summaryCache[e.GroupRowHandle];
                    }
                    else
                    {
                        combinedMaterial = new MaterialByPeriod();
                    }
                }

                // Rows are added only for groups not yet cached, and only when the summarised
                // field is not DBNull for that row; a cached group skips straight through to
                // Finalize.
                if (e.SummaryProcess == CustomSummaryProcess.Calculate && !summaryCache.ContainsKey(e.GroupRowHandle))
                {
                    var row = gridViewDataTable.GetDataRow(e.RowHandle);
                    if (row != null && e.FieldValue != DBNull.Value)
                    {
                        // GetColumnLookups only does work when the row belongs to a different
                        // table than the one the lookups were built for.
                        GetColumnLookups(row.Table);
                        combinedMaterial.CumulateFrom(ConvertToMaterial(row));
                    }
                }

                if (e.SummaryProcess == CustomSummaryProcess.Finalize)
                {
                    if (summaryCache.ContainsKey(e.GroupRowHandle))
                    {
                        combinedMaterial = summaryCache[e.GroupRowHandle];
                    }
                    else
                    {
                        // The first column to finish a group stores its total; later columns for
                        // the same handle read it back instead of recumulating.
                        summaryCache[e.GroupRowHandle] = combinedMaterial;
                    }

                    e.TotalValueReady = true;

                    var fieldValue = GetFieldValue(CurrentSchedule, combinedMaterial, summaryItem.FieldName);
                    // A NaN result, such as a grade computed over zero mass, is reported as 0.
                    e.TotalValue = fieldValue.EnsureNotNaN(0);
                }
            }
        }

        /// <summary>
        /// Mass, Volume and Length are matched without regard to case. Quality and user-calculation
        /// names are looked up in the schedule's dictionaries. A user calculation builds a
        /// ResultsValueCalculator over the report's periods and applies the function it returns to
        /// the cumulated material.
        /// </summary>
        private double? GetFieldValue(ScheduleDefinition schedule, MaterialByPeriod materialContainer, string field)
        {
            if (string.Equals(field, "mass", StringComparison.InvariantCultureIgnoreCase))  return materialContainer.Mass;
            if (string.Equals(field, "volume", StringComparison.InvariantCultureIgnoreCase)) return materialContainer.Volume;
            if (string.Equals(field, "length", StringComparison.InvariantCultureIgnoreCase)) return materialContainer.Length;

            if (schedule.MaterialQualityDefinitionsLookup.ContainsKey(field)) return materialContainer[schedule.MaterialQualityDefinitionsLookup[field]].Value;
            
            if (schedule.UserCalculationsLookup.ContainsKey(field))
            {
                var calculator = new ResultsValueCalculator(schedule, this.Periods);
                var function = calculator.GetFunctionForQuality(field);
                return function(materialContainer);
            }
            return null;
        }

        private double ToDouble(object value, double defaultValue)
        {
            if (value == null || value is DBNull || DBNull.Value.Equals(value))
            {
                return defaultValue;
            }

            return Convert.ToDouble(value);
        }

        /// <summary>
        /// Missing columns and empty cells both count as 0. For example, a row with Mass 100 and no
        /// Volume column yields Mass 100 and Volume 0, and every quality without a mapped column
        /// gets quantity 0.
        /// </summary>
        private MaterialContainer ConvertToMaterial(DataRow row)
        {
            var material = new MaterialContainer();
            material.Mass = massColumn != null ? ToDouble(row[massColumn], 0) : 0;
            material.Volume = volumeColumn != null ? ToDouble(row[volumeColumn], 0) : 0;
            material.Length = lengthColumn != null ? ToDouble(row[lengthColumn], 0) : 0;

            foreach (var quality in CurrentSchedule.MaterialQualityDefinitions)
            {
                material.SetQuantity(quality, qualityToDataColumn.ContainsKey(quality) ? ToDouble(row[qualityToDataColumn[quality]], 0) : 0);
            }
            return material;
        }

        /// <summary>
        /// Hook for subclasses, called after grid settings have been applied.
        /// </summary>
        protected virtual void UpdateGridElements()
        {}

        public override string PersistData
        {
            // The grid layout is persisted as its XML string, the same form GridSettingsString
            // accepts.
            get { return this.GridSettingsString; }
        }

    }
}
