/*
 * Holds two report controls and a label, all docked to fill the view, and shows at most one of
 * them. RefreshView picks the report by the definition's type, fills it from the provider and
 * applies layouts. UpdateVisibleComponents then shows that report only if it has rows, and the
 * label otherwise. The layout save, layout read and copy methods all act on the report last
 * picked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.DataPresentation.Location;

namespace MineSched.UI.DX.DataPresentation
{
    /// <summary>
    /// Shows a report definition's data in the report made for its kind (headings or locations),
    /// keeping the grid layout with the definition; a label stands in while there is nothing to
    /// show.
    /// </summary>
    public class ReportDefinitionView : ScenarioAwareControl
    {
        /// <summary>
        /// Null before the first refresh or when the definition has no matching report; the public
        /// methods then do nothing or return null.
        /// </summary>
        private DataProviderReport currentReport;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelNoReportData;
        private HeadingsDetailReport headingsDetailReport;
        private LocationDetailReport locationDetailReport;

        public ReportDefinitionView()
        {
            InitializeComponent();
            UpdateVisibleComponents();
        }

        /// <summary>
        /// The text of the label shown when there is no report data.
        /// </summary>
        [DefaultValue("NoReportDataLabelText")]
        [Description("The text to be shown on the helper label when no report data is available.")]
        public string NoReportDataLabelText
        {
            get { return labelNoReportData.Text; }
            set { labelNoReportData.Text = value; }
        }

        /// <summary>
        /// Both reports get the reference, since either may be shown later.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            headingsDetailReport.ScenarioReference = ScenarioReference;
            locationDetailReport.ScenarioReference = ScenarioReference;
        }

        /// <summary>
        /// Shows the definition in its report, filled from the provider.
        /// </summary>
        public void RefreshView(SummaryDataProvider provider, ReportDefinition definition)
        {
            // A null definition or one of any other type leaves no current report, so the label is
            // shown.
            currentReport = definition is HeadingsDetailReportDefinition ? headingsDetailReport
                : definition is LocationDetailReportDefinition ? (DataProviderReport)locationDetailReport
                : null;
            if (currentReport != null)
            {
                currentReport.ReportDefinition = definition;
                currentReport.UpdateDetailReportData(provider);
                // The default layout is applied first and the stored layout is loaded over it; in
                // the reverse order the default would overwrite the saved layout.
                currentReport.ApplyDefaultGridLayout(definition);
                currentReport.LoadGridLayoutFromCurrentDefinition();
            }
            UpdateVisibleComponents();
        }

        /// <summary>
        /// Keeps the grid layout of the report shown in its definition.
        /// </summary>
        public void SaveCurrentReportDefinitionLayout()
        {
            if (currentReport != null)
            {
                currentReport.SaveGridLayoutToCurrentDefinition();
            }
        }

        /// <summary>
        /// The grid layout of the report shown, or null when none is shown.
        /// </summary>
        public XElement GetCurrentReportDefinitionLayout()
        {
            // Null both when no report is shown and when the shown report has no definition.
            return currentReport != null && currentReport.ReportDefinition != null ? currentReport.ReportDefinition.Layout : null;
        }

        public void CopyCurrentReportData()
        {
            if (currentReport != null)
            {
                currentReport.CopyToClipboard();
            }
        }

        private void UpdateVisibleComponents()
        {
            // A report whose table has zero rows counts as no data, so the label is shown even
            // though a report was picked.
            bool hasData = currentReport != null && currentReport.ReportDataTable != null && currentReport.ReportDataTable.Rows.Count > 0;
            // ReferenceEquals tells which of the two reports is current; the other one stays
            // hidden.
            headingsDetailReport.Visible = hasData && ReferenceEquals(currentReport, headingsDetailReport);
            locationDetailReport.Visible = hasData && ReferenceEquals(currentReport, locationDetailReport);
            labelNoReportData.Visible = !hasData;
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
            this.labelNoReportData = new LabelControl();
            this.headingsDetailReport = new HeadingsDetailReport();
            this.locationDetailReport = new LocationDetailReport();
            this.SuspendLayout();
            // 
            // labelNoReportData
            // 
            this.labelNoReportData.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelNoReportData.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelNoReportData.Dock = DockStyle.Fill;
            this.labelNoReportData.Name = "labelNoReportData";
            this.labelNoReportData.Text = "NoReportDataLabelText";
            // 
            // headingsDetailReport
            // 
            this.headingsDetailReport.Dock = DockStyle.Fill;
            this.headingsDetailReport.Name = "headingsDetailReport";
            // 
            // locationDetailReport
            // 
            this.locationDetailReport.Dock = DockStyle.Fill;
            this.locationDetailReport.Name = "locationDetailReport";
            // 
            // ReportDefinitionView
            // 
            this.Controls.Add(this.headingsDetailReport);
            this.Controls.Add(this.locationDetailReport);
            this.Controls.Add(this.labelNoReportData);
            this.Name = "ReportDefinitionView";
            this.Size = new System.Drawing.Size(371, 125);
            this.ResumeLayout(false);
        }
    }
}
