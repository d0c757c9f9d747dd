/*
 * Shows a grid of charts, one per chart definition, with a toolbar that picks between one and four
 * columns and a message label shown when the grid is empty. RefreshCharts drives the main path:
 * UpdateChartObjects creates and caches a chart for each new definition and lays the grid out,
 * UpdateChartSeriesData refills each chart's first series, and UpdateVisibleComponents switches
 * between grid and label and syncs the toolbar checks. The column count, the last laid-out
 * definitions and the last row and column counts are shared state, so changing the column count or
 * resizing re-runs the layout. Bar points are coloured by material through the current schedule's
 * material lookup.
 */
namespace MineSched.UI.DX.DataPresentation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using MineSched.Logic.DataPresentation;
    using MineSched.Maths;
    using MineSched.WinForms.RunTimeCustomisation;
    using System.Xml.Linq;

    using DevExpress.XtraCharts;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using MineSched.Model;

    [ToolboxItem(true)]
    public partial class ChartDefinitionView : ScenarioAwareControl
    {
        string noChartDataLabelText;
        int columnCount;
        bool loaded;
        /// <summary>
        /// Cache of created charts keyed by definition, so a definition seen again reuses its chart
        /// rather than building a new one.
        /// </summary>
        Dictionary<ChartDefinition, ChartControl> chartControls = new Dictionary<ChartDefinition, ChartControl>();
        /// <summary>
        /// Keyed by the chart control, with one monitor made for each chart when that chart is
        /// created.
        /// </summary>
        Dictionary<ChartControl, ChartLabelPrecisionMonitor> chartPrecision = new Dictionary<ChartControl, ChartLabelPrecisionMonitor>();
        private static readonly int DefaultColumnCount = 2;
        /// <summary>
        /// The last column count, row count and definitions are compared on each layout call, and
        /// the grid is rebuilt only when one of them differs.
        /// </summary>
        private int lastColumnCount;
        private int lastRowCount;
        private ChartDefinition[] lastDefinitions = new ChartDefinition[0];

        public ChartDefinitionView()
        {
            InitializeComponent();
            // Setting the property runs a first layout; with no definitions yet this gives a grid
            // of two columns and zero rows.
            this.ColumnCount = DefaultColumnCount;
            this.NoChartDataLabelText = "NoChartDataLabelText";

            // The event is static, so the handler keeps this control reachable until OnPreDispose
            // removes it.
            RuntimeResourceComponent.OnFindCustomisationComponent += RunTimeCustomisationComponent_OnFindCustomisationComponent;
            this.UpdateVisibleComponents();
        }

        internal override void OnPreDispose()
        {
            RuntimeResourceComponent.OnFindCustomisationComponent -= RunTimeCustomisationComponent_OnFindCustomisationComponent;
            base.OnPreDispose();
        }

        /// <summary>
        /// A null sequence leaves everything untouched; otherwise charts must exist before series
        /// data is written, since UpdateChartSeriesData looks each definition up in the cache.
        /// </summary>
        public void RefreshCharts(IEnumerable<ChartDefinition> definitions)
        {
            if (definitions != null)
            {
                this.UpdateChartObjects(definitions);
                this.UpdateChartSeriesData(definitions);
                this.UpdateVisibleComponents();
            }
        }

        /// <summary>
        /// Writes the column count as a single columns element, which LoadXml reads back.
        /// </summary>
        public object[] SaveXml()
        {
            return new object[]
            {
                new XElement("columns", ColumnCount),
            };
        }

        public void LoadXml(XElement x)
        {
            int columnCount = DefaultColumnCount;
            if (x != null && x.Element("columns") != null)
            {
                var valid = int.TryParse(x.Element("columns").Value, out columnCount);
                // A missing or unparsable element falls back to 2 columns; a parsed value of 0 or
                // less is raised to 1 by the setter.
                if (!valid) columnCount = DefaultColumnCount;
            }
            ColumnCount = columnCount;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Resize handling waits for this flag, so resizes during construction and designer
            // setup trigger no layout.
            this.loaded = true;
            base.OnLoad(e);
        }

        void RunTimeCustomisationComponent_OnFindCustomisationComponent(object sender, RuntimeResourceComponent.FindCustomisationComponentEventArgs e)
        {
            var contextMenu = sender as ContextMenuStrip;
            if (contextMenu != null)
            {
                var chart = contextMenu.SourceControl as ChartControl;
                // Only menus opened over one of this view's own charts get this view's
                // customisation component; other senders are left for other handlers.
                if (chart != null && this.chartControls.Values.Contains(chart))
                {
                    e.RuntimeComponent = runTimeCustomisationComponent1;
                }
            }
        }

        private void UpdateChartObjects(IEnumerable<ChartDefinition> definitionsSequence)
        {
            // The sequence is copied to an array so it is enumerated once and can be kept as
            // lastDefinitions.
            var definitions = definitionsSequence != null ? definitionsSequence.ToArray() : new ChartDefinition[0];

            var haveChanged = false;
            if (definitions.Length > 0)
            {
                foreach (var def in definitions)
                {
                    // Null definitions get no chart, and definitions already in the cache keep
                    // their existing chart.
                    if (def != null && !this.chartControls.ContainsKey(def))
                    {
                        var chart = ChartPresentationHelper.CreateChartControl(def);
                        // The one-pixel top margin pairs with the extra pixel per row added to the
                        // table height below.
                        chart.Padding.Bottom = 12;
                        chart.Margin = new Padding(0, 1, 0, 0);
                        chart.BorderOptions.Visible = false;
                        // Each chart shares the single context menu, so menu handlers find the
                        // chart through SourceControl.
                        chart.CustomDrawSeriesPoint += this.Chart_CustomDrawSeriesPointByMaterial;
                        chart.ContextMenuStrip = this.contextMenuStrip1;
                        this.chartControls[def] = chart;
                        this.chartPrecision[chart] = new ChartLabelPrecisionMonitor(chart);

                        haveChanged = true;
                    }
                }
            }

            // Even with no new charts, a different set or order of definitions forces a re-layout.
            haveChanged = haveChanged || !this.lastDefinitions.SequenceEqual(definitions);

            var columnCount = this.ColumnCount;
            // Ceiling division of the cached chart count by the column count: 5 charts in 2
            // columns give 2 + 1 = 3 rows.
            var rowCount = (this.chartControls.Count() / columnCount) + (this.chartControls.Count() % columnCount > 0 ? 1 : 0);

            if (haveChanged || columnCount != this.lastColumnCount || rowCount != this.lastRowCount)
            {
                this.lastDefinitions = definitions;
                this.lastColumnCount = columnCount;
                this.lastRowCount = rowCount;

                //add the charts in
                this.tableLayoutCharts.SuspendLayout();
                this.tableLayoutCharts.Controls.Clear();
                this.tableLayoutCharts.RowStyles.Clear();

                this.tableLayoutCharts.ColumnCount = columnCount;
                this.tableLayoutCharts.ColumnStyles.Clear();
                for (int i = 0; i < this.tableLayoutCharts.ColumnCount; i++)
                {
                    // Columns split the width evenly, e.g. 3 columns at 33.33 percent each.
                    this.tableLayoutCharts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / this.tableLayoutCharts.ColumnCount));
                }

                this.tableLayoutCharts.RowCount = rowCount;
                this.tableLayoutCharts.RowStyles.Clear();
                for (int i = 0; i < this.tableLayoutCharts.RowCount; i++)
                {
                    this.tableLayoutCharts.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / this.tableLayoutCharts.RowCount));
                }

                //now work out sizing for the row+, width is always sized 100% relative to the parent control/column
                var controlIndex = 0;
                // Chart height is the screen working-area height divided by one more than the
                // column count, at least 200: with a 1040-pixel area and 2 columns, 1040 / 3 =
                // 346.
                var height = Math.Max(200, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / (this.tableLayoutCharts.ColumnCount + 1));
                // With 346-pixel charts and 3 rows the table is 347 * 3 = 1041 pixels tall, so the
                // scrollable container scrolls rather than squeezing charts.
                this.tableLayoutCharts.Height = (height + 1) * rowCount; //include 1 pixel border

                if (definitions != null)
                {
                    foreach (var def in definitions)
                    {
                        var chart = this.chartControls[def];
                        chart.Size = new Size(chart.Size.Width, height);
                        chart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right; // fill available width but use preferred height

                        var cols = this.tableLayoutCharts.ColumnCount;
                        // Charts fill row by row: index 5 in 2 columns goes to column 1, row 2.
                        var col = controlIndex % cols;
                        var row = controlIndex++ / cols; //intentional integer division
                        this.tableLayoutCharts.Controls.Add(chart, col, row);
                    }
                }

                this.tableLayoutCharts.ResumeLayout();
            }
        }

        /// <summary>
        /// CustomDrawSeriesPoint event handler that colours each data point bar by the
        /// bar data's material colour.
        /// </summary>
        void Chart_CustomDrawSeriesPointByMaterial(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // The shared gradient-fill helper draws each point, taking its colour from the
            // material lookup below.
            ChartPresentationHelper.Chart_CustomDrawSeriesPointGradientFilled(GetSeriesPointColourByMaterial, sender, e);
        }

        /// <summary>
        /// Given a series Point, return the material colour.
        /// </summary>
        Color GetSeriesPointColourByMaterial(SeriesPoint point)
        {
            // The point argument, which UpdateChartSeriesData sets to the data point name, is used
            // as the material code.
            var materialCode = point.Argument;
            MaterialClassDefinition defn = null;
            if (CurrentSchedule.MaterialClassesLookup.ContainsKey(materialCode))
            {
                // An entry that is not a MaterialClassDefinition yields null here and so ends up
                // transparent.
                defn = CurrentSchedule.MaterialClassesLookup[materialCode] as MaterialClassDefinition;
            }
            else if (materialCode == DataPresentationHelper.UndefinedMaterial.Code)
            {  
                //a point with no defined material uses the undefined material colour
                defn = DataPresentationHelper.UndefinedMaterial;
            }

            // Codes matching neither the schedule nor the undefined material are drawn
            // transparent.
            if (defn == null)
            {
                return Color.Transparent;
            }
            else
            {
                return defn.Color;
            }
        }

        void UpdateChartSeriesData(IEnumerable<ChartDefinition> definitions)
        {
            if (definitions != null)
            {
                foreach (var def in definitions)
                {
                    if (def.DataPoints != null)
                    {
                        // Indexing throws if the definition has no chart, so this relies on
                        // UpdateChartObjects having run first for the same definitions.
                        var chart = this.chartControls[def];

                        //update series points, clear out old data
                        chart.Series[0].Points.Clear();
                        // Label precision is reset on every refresh, since the adjusted decimal
                        // places come from the current definition.
                        chart.Series[0].Label.PointOptions.ValueNumericOptions.Precision = ChartPresentationHelper.GetAdjustedSeriesDecimalPlaces(def);

                        // Only visible points are added, in VisibleIndex order, so hidden points
                        // leave no gap and order does not follow the source list.
                        foreach (var p in def.DataPoints.Where(d => d.Visible).OrderBy(d => d.VisibleIndex))
                        {
                            chart.Series[0].Points.Add(new SeriesPoint(p.Name, p.Value.EnsureNotNaN()));
                        }
                    }
                }
            }
        }

        #region Properties
        [Category("Misc")]
        [DefaultValue("NoChartDataLabelText")]
        [Description("The text to be shown on the helper label when no chart data is available.")]
        [Browsable(true)]
        public string NoChartDataLabelText
        {
            get { return this.noChartDataLabelText; }
            set
            {
                noChartDataLabelText = value;
                // The label text is updated at once so changes made in the designer or at run time
                // show without a refresh.
                this.labelNoChartData.Text = this.noChartDataLabelText;
            }
        }

        [DefaultValue(2)]
        public int ColumnCount
        {
            get { return this.columnCount; }
            set
            {
                // Values below 1 are clamped to 1, which also keeps the row count division from
                // dividing by zero.
                this.columnCount = Math.Max(1, value);
                // Passes the definitions last laid out so the grid is re-laid with the new column
                // count; on the first call from the constructor there are none.
                this.UpdateChartObjects(this.lastDefinitions);
                this.UpdateVisibleComponents();
            }
        }
        #endregion

        private void UpdateVisibleComponents()
        {
            // Calls from a worker thread are queued onto the UI thread with BeginInvoke, so the
            // update runs later rather than before this returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.DoUpdateVisibleComponents()));
            }
            else
            {
                this.DoUpdateVisibleComponents();
            }
        }

        private void DoUpdateVisibleComponents()
        {
            // The decision rests on what the table holds after the last layout, not on the
            // definitions passed in.
            var hasControls = this.tableLayoutCharts.Controls.Count > 0;
            if (hasControls)
            {
                this.labelNoChartData.Visible = false;
                this.labelNoChartData.Dock = DockStyle.None;
                this.xtraScrollableControl1.Visible = true;
            }
            else
            {
                this.xtraScrollableControl1.Visible = false;
                this.labelNoChartData.Dock = DockStyle.Fill;
                this.labelNoChartData.Visible = true;
            }

            // Checks follow the table's actual column count, so at most one button is checked and
            // none is when the count is above 4.
            this.butColumns1.Checked = this.tableLayoutCharts.ColumnCount == 1;
            this.butColumns2.Checked = this.tableLayoutCharts.ColumnCount == 2;
            this.butColumns3.Checked = this.tableLayoutCharts.ColumnCount == 3;
            this.butColumns4.Checked = this.tableLayoutCharts.ColumnCount == 4;
        }

        private void butColumns1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ColumnCount = 1;
        }

        private void butColumns2_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ColumnCount = 2;
        }

        private void butColumns3_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ColumnCount = 3;
        }

        private void butColumns4_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ColumnCount = 4;
        }

        private void copyImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SourceControl is the chart the shared menu was opened over; if it is not a chart,
            // nothing is copied.
            var sourceChart = this.contextMenuStrip1.SourceControl as ChartControl;
            if (sourceChart != null)
            {
                using (var stream = new System.IO.MemoryStream())
                {
                    // The chart is rendered to PNG in memory, then decoded back into an Image for
                    // the system clipboard.
                    sourceChart.ExportToImage(stream, System.Drawing.Imaging.ImageFormat.Png);
                    //the chart.Clipboard copy only works correctly for the first copy executed when the form is first loaded.  Subsequent copies paste nothing.
                    //So instead of using sourceChart.Clipboard.CopyImage();, save to stream and serve up as Image:
                    var img = System.Drawing.Image.FromStream(stream); 
                    System.Windows.Forms.Clipboard.SetImage(img);
                }
            }
        }

        private void ChartDefinitionView_Resize(object sender, EventArgs e)
        {
            // Re-runs the layout with the last definitions; it rebuilds only when the column
            // count, row count or definitions differ from the last layout.
            if (this.loaded)
            {
                this.UpdateChartObjects(this.lastDefinitions);
            }
        }

        /// <summary>
        /// Nudges the scroll container until its height equals the client height minus the toolbar
        /// dock height.
        /// </summary>
        private void FixScroller()
        {
            this.PerformLayout();
            if (this.xtraScrollableControl1.Height != this.ClientSize.Height - this.standaloneBarDockControl1.Height)
            {
                // Grows the container by one pixel per pass and then checks again after the
                // change.
                this.xtraScrollableControl1.Height = this.xtraScrollableControl1.Height + 1;
            }

            if (this.xtraScrollableControl1.Height != this.ClientSize.Height - this.standaloneBarDockControl1.Height)
            {
                // If the heights still differ, another pass is queued with BeginInvoke, so each
                // pass runs after pending layout messages are handled.
                Action action = this.FixScroller;
                this.BeginInvoke(action);
            }
        }
    }
}
