/*
 * Builds a new DashboardReport. The constructor binds the title and period-order editors to a
 * private report and gives the series list that report's Series collection and the caller's
 * scenario reference. Edits go straight into the report. OK and Cancel only set DialogResult, and
 * the caller reads Report after the form closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Logic;
using MineSched.Model;

namespace MineSched.UI.Production.ScheduleDashboard
{
    /// <summary>
    /// Defines a report for the dashboard: its title, whether periods go down the rows or across
    /// the columns, and the series it shows, chosen in the series list used for charts.
    /// </summary>
    public class EditReportForm : XtraForm
    {
        /// <summary>
        /// Created with the form and never replaced, so Report returns the same object the editors
        /// and the series list write into.
        /// </summary>
        private readonly DashboardReport report = new DashboardReport();

        private System.ComponentModel.IContainer components = null;
        private BindingSource bindingSourceReport;
        private PanelControl panelReport;
        private LabelControl labelTitle;
        private TextEdit textEditTitle;
        private RadioGroup radioGroupPeriodOrder;
        private EditSeriesListControl editSeriesListControl;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public EditReportForm(IScenarioReference scenarioReference)
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            // The items carry the enum values themselves, so the bound PeriodOrder value selects
            // its item without conversion.
            radioGroupPeriodOrder.Properties.Items.Add(new RadioGroupItem(CustomReportPeriodOrder.Row, "Periods down the rows"));
            radioGroupPeriodOrder.Properties.Items.Add(new RadioGroupItem(CustomReportPeriodOrder.Column, "Periods across the columns"));
            // The scenario reference goes in before the series, so the list already has it when it
            // receives the collection it edits in place.
            editSeriesListControl.ScenarioReference = scenarioReference;
            bindingSourceReport.DataSource = report;
            editSeriesListControl.SeriesList = report.Series;
        }

        public DashboardReport Report
        {
            get { return report; }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Commits the title typed last before the caller reads the report.
            Validate();
            bindingSourceReport.EndEdit();
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The series list lets go of the scenario before it is disposed.
                editSeriesListControl.ScenarioReference = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceReport = new BindingSource(this.components);
            this.panelReport = new PanelControl();
            this.labelTitle = new LabelControl();
            this.textEditTitle = new TextEdit();
            this.radioGroupPeriodOrder = new RadioGroup();
            this.editSeriesListControl = new EditSeriesListControl();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).BeginInit();
            this.panelReport.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSourceReport
            // 
            this.bindingSourceReport.DataSource = typeof(DashboardReport);
            // 
            // panelReport
            // 
            this.panelReport.Controls.Add(this.labelTitle);
            this.panelReport.Controls.Add(this.textEditTitle);
            this.panelReport.Controls.Add(this.radioGroupPeriodOrder);
            this.panelReport.Dock = DockStyle.Top;
            this.panelReport.Name = "panelReport";
            this.panelReport.Size = new System.Drawing.Size(700, 70);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(8, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Title:";
            // 
            // textEditTitle
            // 
            this.textEditTitle.DataBindings.Add(new Binding("EditValue", this.bindingSourceReport, "Title", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textEditTitle.Location = new System.Drawing.Point(50, 9);
            this.textEditTitle.Name = "textEditTitle";
            this.textEditTitle.Size = new System.Drawing.Size(300, 20);
            // 
            // radioGroupPeriodOrder
            // 
            this.radioGroupPeriodOrder.DataBindings.Add(new Binding("EditValue", this.bindingSourceReport, "PeriodOrder", true, DataSourceUpdateMode.OnPropertyChanged));
            this.radioGroupPeriodOrder.Location = new System.Drawing.Point(50, 36);
            this.radioGroupPeriodOrder.Name = "radioGroupPeriodOrder";
            this.radioGroupPeriodOrder.Size = new System.Drawing.Size(400, 26);
            // 
            // editSeriesListControl
            // 
            this.editSeriesListControl.Dock = DockStyle.Fill;
            this.editSeriesListControl.Name = "editSeriesListControl";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(700, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(516, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(608, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // EditReportForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(700, 480);
            this.Controls.Add(this.editSeriesListControl);
            this.Controls.Add(this.panelReport);
            this.Controls.Add(this.panelButtons);
            this.Name = "EditReportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dashboard Report";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).EndInit();
            this.panelReport.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
