namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using global::MineSched.Model;
    using global::MineSched.Model.Charting;

    /// <summary>
    /// A report of the dashboard made from a set of series, like a chart but shown as a table:
    /// one row a period and one column a series, or the other way round when the report orders
    /// its periods across the columns.
    /// </summary>
    public class CustomReportPart : CSVReportBasePart, IHasSeriesDefinitions
    {
        private DashboardReport report;
        private DataTable values;

        public CustomReportPart()
        {
            this.Name = "CustomReportPart";
            this.CanCustomise = true;
        }

        public event EventHandler SeriesDefinitionsChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DashboardReport Report
        {
            get
            {
                return this.report;
            }

            set
            {
                this.report = value;
                this.Caption = value != null ? value.Title : string.Empty;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<SeriesDefinition> SeriesDefinitions
        {
            get { return this.Report != null ? (IEnumerable<SeriesDefinition>)this.Report.Series : new SeriesDefinition[0]; }
        }

        /// <summary>
        /// The values of the series by period, as the dashboard reads them from the results: the
        /// period number first, then one column a series.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Values
        {
            get
            {
                return this.values;
            }

            set
            {
                this.values = value;
                if (this.CurrentScenario != null)
                {
                    this.UpdateReport();
                }
            }
        }

        public override string PersistName
        {
            get
            {
                return "customreport";
            }
        }

        /// <summary>
        /// The report's index in the scenario's dashboard reports, which the dashboard fills before it
        /// saves its layout and reads back by this index.
        /// </summary>
        public override string PersistData
        {
            get
            {
                return this.CurrentScenario.DashboardSettings.Reports.IndexOf(this.Report).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        protected override void DoUpdateReport()
        {
            if (this.values == null)
            {
                return;
            }
            this.DataSource = this.Report != null && this.Report.PeriodOrder == CustomReportPeriodOrder.Column
                ? Transpose(this.values)
                : this.values;
        }

        /// <summary>
        /// Turns the periods into columns: the first column names the series, then one column a
        /// period titled by its number.
        /// </summary>
        private static DataTable Transpose(DataTable table)
        {
            var result = new DataTable(table.TableName);
            result.Columns.Add(table.Columns.Count > 0 ? table.Columns[0].ColumnName : "Series");
            foreach (DataRow row in table.Rows)
            {
                result.Columns.Add(Convert.ToString(row[0]));
            }
            for (int col = 1; col < table.Columns.Count; ++col)
            {
                var newRow = result.NewRow();
                newRow[0] = table.Columns[col].ColumnName;
                for (int row = 0; row < table.Rows.Count; ++row)
                {
                    newRow[row + 1] = table.Rows[row][col];
                }
                result.Rows.Add(newRow);
            }
            return result;
        }

        /// <summary>
        /// Edits the report's title, period order and series; the dashboard reloads the values
        /// when told the series changed.
        /// </summary>
        public override void Customise()
        {
            using (var form = new EditReportForm(this.ScenarioReference))
            {
                form.Report.AssignFrom(this.Report);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // AssignFrom adds the series to those already there, so the old ones go first.
                    this.Report.Series.Clear();
                    this.Report.AssignFrom(form.Report);
                    this.Caption = this.Report.Title;
                    if (this.SeriesDefinitionsChanged != null)
                    {
                        this.SeriesDefinitionsChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
