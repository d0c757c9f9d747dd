using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MineSched.Logic;
using MineSched.Model;
using MineSched.UI.Production.Results;

namespace MineSched.UI.Production.ScheduleDashboard
{
    /// <summary>
    /// Defines a new custom report for the dashboard with the custom report editor. The report is
    /// the dashboard's own: it is not added to the scenario's custom reports.
    /// </summary>
    public class EditReportForm : XtraForm
    {
        private readonly CustomReportDefinition report = new CustomReportDefinition();

        private System.ComponentModel.IContainer components = null;
        private CustomReportEditor customReportEditor;
        private PanelControl panelButtons;
        private SimpleButton butOK;
        private SimpleButton butCancel;

        public EditReportForm(IScenarioReference scenarioReference)
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.minesched_icon;
            report.CSVFilename = "report";
            customReportEditor.ScenarioReference = scenarioReference;
            customReportEditor.DataSource = report;
        }

        public CustomReportDefinition Report
        {
            get { return report; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The editor lets go of the scenario before it is disposed.
                customReportEditor.DataSource = null;
                customReportEditor.ScenarioReference = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.customReportEditor = new CustomReportEditor();
            this.panelButtons = new PanelControl();
            this.butOK = new SimpleButton();
            this.butCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // customReportEditor
            // 
            this.customReportEditor.Dock = DockStyle.Fill;
            this.customReportEditor.Name = "customReportEditor";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.butOK);
            this.panelButtons.Controls.Add(this.butCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(800, 40);
            // 
            // butOK
            // 
            this.butOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(616, 8);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 24);
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(708, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 24);
            this.butCancel.Text = "Cancel";
            // 
            // EditReportForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.customReportEditor);
            this.Controls.Add(this.panelButtons);
            this.Name = "EditReportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Custom Report";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
